// Stand-in for the phone's native side: the build's bundle values, the web view and the share sheet.
using UnityEngine;

public static class NativeInterface
{
    private const string BundleIdentifier = "com.example.game";
    private const string BundleVersion = "1.0.0";

    public static string GetBundleIdentifier() { return BundleIdentifier; }
    public static string GetBundleVersion() { return BundleVersion; }
    public static void ShowWebPage(string url) { Application.OpenURL(url); }

    public static void Share(string text, Texture2D image)
    {
        Debug.Log("share: " + text + " [" + image.name + "]");
    }
}
