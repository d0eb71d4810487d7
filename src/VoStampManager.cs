/*
 * Pools VoStamp objects under this singleton: Stamp takes a free stamp, sets its text and cameras,
 * and spawns it. GetNextStamp reuses the first stamp whose isAlive is false, or else creates a
 * child object with VoStamp and TextMeshPro set up for centered, unwrapped text.
 */
using UnityEngine;
using System.Collections.Generic;
using Velsazo;

public class VoStampManager : SingletonManager<VoStampManager>
{
    List<VoStamp> stamps = new List<VoStamp>();

    // worldCam and uiCam are only needed if you are using world-space position
    public void Stamp(string text, Color color, Vector3 position, StampInfo info, Camera worldCam = null, Camera uiCam = null)
    {
        VoStamp stamp = GetNextStamp();
        stamp.text.text = text;
        // Both cameras are set on every call, so a reused stamp does not keep cameras from an
        // earlier use.
        stamp.worldCam = worldCam;
        stamp.uiCam = uiCam;
        stamp.Spawn(position, color, info);
    }

    VoStamp GetNextStamp()
    {
        foreach (VoStamp stamp in stamps)
        {
            if (!stamp.isAlive) return stamp;
        }

        GameObject go = new GameObject("Stamp", typeof(VoStamp), typeof(TMPro.TextMeshPro));
        VoStamp newStamp = go.GetComponent<VoStamp>();
        stamps.Add(newStamp);

        newStamp.text.isOrthographic = true;
        newStamp.text.alignment = TMPro.TextAlignmentOptions.Center;
        newStamp.text.enableWordWrapping = false;

        go.transform.SetParent(transform);

        return newStamp;
    }
}
