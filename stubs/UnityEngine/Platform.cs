// Stand-in for the Unity engine's services (UnityEngine): resources from disk, sound, URLs and the log
// printed, and the device's id.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        // A file under Resources/ beside the program: .png gives a Texture2D, .wav an AudioClip, else null.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(file + ".png"))
                return new Texture2D { name = Path.GetFileName(path) };
            if (File.Exists(file + ".wav"))
                return new AudioClip { name = Path.GetFileName(path) };
            return null;
        }
    }

    public static class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Console.WriteLine("sound: " + clip.name);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL: " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("error: " + message); }
    }

    public static class SystemInfo
    {
        // Stable for the machine.
        public static readonly string deviceUniqueIdentifier =
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }
}
