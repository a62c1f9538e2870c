using UnityEngine;
using System.Globalization;

/// <summary>
/// Shared texts, links, level specs and the daily share.
/// </summary>
public static class AccessOption
{
    public static string FACEBOOK_URL = "http://facebook.example/game";

    // indexed by (int)ITEM_TYPE; the last entry is empty
    public static string[] ITEM_NAME = new string[]
    {
        "MOVE", "RAINBOW", "JEWEL BOMB",
        "REMOVE COLUMN", "REMOVE ROW", "HIDDEN TIME",
        "HAMMER", "BOMB", string.Empty
    };

    public static string[] DESC = new string[]
    {
        "GIVES YOU 5 MORE MOVES.", "MATCHES WITH ANY COLOR.", "BLOWS UP THE JEWELS AROUND IT.",
        "CLEARS A WHOLE COLUMN.", "CLEARS A WHOLE ROW.", "GIVES YOU MORE TIME.",
        "BREAKS ONE JEWEL.", "BLOWS UP A 3X3 AREA.", string.Empty
    };

    // coins a level pays for each star grade, a row a level, looked up one-based
    private static int[][] SPEC = new int[][]
    {
        new int[] { 10, 20, 30 },
        new int[] { 20, 30, 50 },
        new int[] { 30, 50, 80 },
        new int[] { 40, 60, 100 },
        new int[] { 50, 80, 120 },
    };

    // indexed by (int)SHARE_TYPE
    private static string[] SHARE_TEXT = new string[]
    {
        "I GOT FREE COINS! COME AND PLAY WITH ME!"
    };

    private static string Today
    {
        get { return System.DateTime.Today.ToString("yyyyMMdd"); }
    }

    // thousands separated, 1,234
    public static string CommaString(int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    public static bool TodayShareAvailable()
    {
        return PlayerPrefs.GetString("sharedate") != Today;
    }

    public static void Share(Texture2D image, SHARE_TYPE type, int value, bool withValue)
    {
        string text = SHARE_TEXT[(int)type];
        if (withValue)
            text += " " + CommaString(value);

        NativeInterface.Share(text, image);

        PlayerPrefs.SetString("sharedate", Today);
        PlayerPrefs.Save();
    }

    // invites the daily share
    public static string GetMessageNC()
    {
        return "SHARE WITH YOUR FRIENDS\nONCE A DAY AND\nGET FREE COINS!";
    }

    public static int[] GetSpecArray(int level)
    {
        return SPEC[level - 1];
    }

    // value for the grades already reached, 1 for the others
    public static int[] GetMaskedSpec(int value, int grade)
    {
        int[] mask = new int[SPEC[0].Length];
        for (int i = 0; i < mask.Length; i++)
            mask[i] = i < grade ? value : 1;
        return mask;
    }

    public static int[] SpecMul(int[] a, int[] b)
    {
        int[] result = new int[a.Length];
        for (int i = 0; i < a.Length; i++)
            result[i] = a[i] * b[i];
        return result;
    }
}
