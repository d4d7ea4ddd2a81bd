/*
 * Declares two static read-only properties that always return fixed constant values.
 */
using UnityEngine;

public class CameraPathPreviewSupport
{

    public static bool previewSupported { get { return true; } }
    public static string previewSupportedText { get { return string.Empty; } }

}
