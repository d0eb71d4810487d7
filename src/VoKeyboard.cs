/*
 * Exposes static on-screen keyboard controls and state. Each member switches on
 * Application.platform, but each switch has only a default branch, so on every platform Open,
 * Close and StartListening do nothing, height and targetHeight read zero, text reads empty and
 * active reads false. Only showTextField and textHeader hold values, kept in static fields that
 * all callers share.
 */
using UnityEngine;

public class VoKeyboard
{
    /// <summary>
    /// Backing store for showTextField: the getter returns it directly, and the setter writes it
    /// from the default branch.
    /// </summary>
    static bool _showTextField = false;
    /// <summary>
    /// Starts empty, so textHeader reads as an empty string until it is set.
    /// </summary>
    static string _textHeader = "";

    public static void StartListening()
    {
        switch (Application.platform)
        {

            default:
                break;
        }
    }
    public static void Open()
    {
        switch (Application.platform)
        {

            default:
                break;
        }
    }
    public static void Close()
    {
        switch (Application.platform)
        {

            default:
                break;
        }
    }

    public static float height
    {
        get
        {
            switch (Application.platform)
            {

                default:
                    return 0.0f;
            }
        }

    }
    public static float targetHeight
    {
        get {
            switch (Application.platform)
            {

                default:
                    return 0.0f;
            }
        }
    }
    public static string text
    {
        get {
            switch (Application.platform)
            {

                default:
                    return "";
            }
        }
        // The default branch stores nothing, so a value written here is dropped and text still
        // reads back as an empty string.
        set {
            switch (Application.platform)
            {

                default:
                    break;
            }
        }
    }
    public static bool active
    {
        get {
            switch (Application.platform)
            {

                default:
                    return false;
            }
        }
    }
    public static bool showTextField
    {
        get
        {
            return _showTextField;
        }
        set
        {
            switch (Application.platform)
            {

                default:
                    _showTextField = value;
                    break;
            }
        }
    }

    public static string textHeader
    {
        get
        {
            return _textHeader;
        }
        set
        {
            switch (Application.platform)
            {

                default:
                    _textHeader = value;
                    break;
            }
        }
    }
}
