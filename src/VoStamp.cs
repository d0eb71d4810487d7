/*
 * Shows a short-lived floating text label: StampInfo carries its look and timing, and VoStamp
 * plays one label at a time. Spawn marks the stamp alive, activates it, places it, applies font,
 * size, color and sorting from the StampInfo, then starts Float. Float lifts the label by moveDist
 * while growing it over growTime, then fades it over fadeTime. At the end it clears isAlive and
 * deactivates the object, which lets the manager hand it out again.
 */
using System.Collections;
using UnityEngine;
using TMPro;
using System.Collections.Generic;
using Velsazo;

[System.Serializable]
public class StampInfo
{
    public TMP_FontAsset font;
    public Material fontMaterial;
    public float fontSize = 36;
    public float growTime = 0.25f;
    public float fadeTime = 1f;
    public float moveDist = 100f;
    [SortingLayer]
    public string sortingLayer;
    public int sortOrder = 1000;

    /// <summary>
    /// Returns a new StampInfo with the same field values; font and fontMaterial still point at the
    /// same assets.
    /// </summary>
    public StampInfo Copy()
    {
        return new StampInfo()
        {
            font = this.font,
            fontMaterial = this.fontMaterial,
            fontSize = this.fontSize,
            growTime = this.growTime,
            fadeTime = this.fadeTime,
            moveDist = this.moveDist,
            sortingLayer = this.sortingLayer,
            sortOrder = this.sortOrder
        };
    }
}

public class VoStamp : MonoBehaviour
{
    public bool isAlive;
    public Camera worldCam;
    public Camera uiCam;

    TextMeshPro _text;
    public TextMeshPro text
    {
        get
        {
            if (_text == null)
                _text = GetComponent<TextMeshPro>();
            return _text;
        }
    }

    public void Spawn(Vector3 pos, Color color, StampInfo info)
    {
        isAlive = true;
        gameObject.SetActive(true);

        transform.position = TranslatePos(pos);

        text.font = info.font;
        text.sortingOrder = info.sortOrder;
        text.sortingLayerID = SortingLayer.NameToID(info.sortingLayer);
        text.fontSize = info.fontSize;
        text.color = color;
        if (info.fontMaterial != null)
        {
            text.fontSharedMaterial = info.fontMaterial;
        }

        // Float gets the untranslated position so it can map it again on every frame.
        StartCoroutine(Float(pos, color, info));
    }

    IEnumerator Float(Vector3 pos, Color color, StampInfo info)
    {
        float t = 0;
        while (t < info.growTime)
        {
            // Mapped again each frame, so if a camera moves during the grow phase the label keeps
            // following the world point.
            Vector3 start = TranslatePos(pos);
            t += Time.deltaTime;
            // With growTime 0.25 and a 0.05 s frame, the first ratio is 0.2 before easing; Clamp01
            // caps an overshooting last frame at 1, so the label ends at full scale and full lift.
            float p = VoHelp.SmoothOut(Mathf.Clamp01(t / info.growTime));
            transform.position = Vector3.Lerp(start, start + Vector3.up * info.moveDist, p);
            transform.localScale = Vector3.one * p;
            yield return null;
        }
        t = 0;
        while (t < info.fadeTime)
        {
            t += Time.deltaTime;
            float p = Mathf.Clamp01(t / info.fadeTime);
            // Passes 1 - p to Alpha; with fadeTime 1 and t at 0.25 that is 0.75.
            text.color = color.Alpha(1 - p);
            yield return null;
        }
        isAlive = false;
        gameObject.SetActive(false);
    }

    Vector3 TranslatePos(Vector3 pos)
    {
        // Without a UI camera the position is used as given. Otherwise worldCam must also be set:
        // the point goes through screen space into the UI camera, with one added to its depth
        // before the conversion.
        if (uiCam == null) return pos;
        Vector3 screenPoint = worldCam.WorldToScreenPoint(pos);
        return uiCam.ScreenToWorldPoint(screenPoint + Vector3.forward);
    }
}
