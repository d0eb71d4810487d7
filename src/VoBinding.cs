/*
 * Gathers static platform calls behind one class: IsMusicPlaying always reports false,
 * HasCameraPermission always reports true, CopyToClipboard only logs the text, and the other void
 * methods have empty bodies.
 */
using UnityEngine;

public class VoBinding
{
    #region Common
    public static void OpenAffiliate(string url)
    {

    }
    public static bool IsMusicPlaying()
    {
        return false;
    }
    public static void CopyToClipboard(string text)
    {
        Debug.Log($"Copied to clipboard: {text}");
    }

    #endregion

    #region Platform Specific

    #region IOS

    public static void LeaveReview()
    {

    }

    #endregion

    #region Android
    public static void StartRecording() { }
    public static void StopRecording(Rect buttonRect) { }
    public static void SetStatusBar(int state) { }
    public static void ShowShareSheet(string text, string imagePath, float x, float y) { }
    public static bool HasCameraPermission() { return true; }

    #region Localization
    /// <summary>
    /// Returns an empty string rather than null, so callers can read it without a null check.
    /// </summary>
    public static string GetCurrentLocaleData() { return string.Empty; }
    #endregion

    #endregion

    #endregion
}
