// The start: plays the host's part for the game's scripts. It builds the scene once, runs one job, prints
// what a player would see (the open popups' texts and sprite names) and the wallet's coins, and quits.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using PriveLio;

public static class Host
{
    /// <summary>
    /// The scene root, set once by BuildScene; Show reads the Scene component from it, so
    /// BuildScene must run first.
    /// </summary>
    private static GameObject root;

    // a root object with Scene, whose popups are inactive objects with their handlers
    public static void BuildScene()
    {
        // A second call stops here, so the popups are not made twice and the static Scene instance
        // that Awake sets stays the first one.
        if (root != null)
            return;
        root = new GameObject("Scene");
        // ShowPopup finds popups by name, so these names must match the strings Main passes, such
        // as "CustomGainPopup".
        root.AddComponent<Scene>().popups = new GameObject[]
        {
            Popup<CustomGainPopupHandler>("CustomGainPopup"),
            Popup<PurchaseDonePopupHandler>("PurchaseDonePopup"),
            Popup<MessagePopupHandler>("MessagePopup"),
        };
    }

    private static GameObject Popup<T>(string name) where T : Component
    {
        GameObject popup = new GameObject(name);
        popup.AddComponent<T>();
        // It starts inactive, so Show leaves it out and Frame skips its Update until ShowPopup
        // activates it.
        popup.SetActive(false);
        return popup;
    }

    // plays frames until no coroutine runs, 20 seconds at most
    public static void Settle()
    {
        // At a deltaTime of 1/30 s, 600 frames make the 20 seconds; Frame returns false once no
        // coroutine is pending, which ends the loop.
        for (int frame = 0; frame < 600 && Engine.Frame(); frame++)
        {
        }
    }

    // taps a button of the top popup, or presses Escape for "escape"; then plays frames until it settles
    public static void Press(string button)
    {
        // Input.Press only marks the key for the next frame, so Scene.Update sees Escape in
        // Settle's first frame and sends OnEscape to the top popup.
        if (button == "escape")
            Input.Press(KeyCode.Escape);
        else
            Scene.TopPopup.SendMessage("OnClick", new GameObject(button).AddComponent<tk2dUIItem>());
        Settle();
    }

    public static void Show()
    {
        // Open popups come in the order of the popups array, not the stack, so the top one is
        // marked separately.
        GameObject[] open = root.GetComponent<Scene>().popups.Where(p => p.activeSelf).ToArray();
        if (open.Length == 0)
            Console.WriteLine("no popup is open");
        foreach (GameObject popup in open)
        {
            Console.WriteLine("[" + popup.name + (popup == Scene.TopPopup ? ", on top]" : "]"));
            object handler = popup.GetComponent<IPopupWnd>();
            foreach (FieldInfo field in handler.GetType().GetFields())
            {
                object value = field.GetValue(handler);
                // Text meshes give their text and sprites their sprite name; any other field gives
                // null and is skipped.
                string text = value is tk2dTextMesh t ? t.text : value is TextMesh m ? m.text : value is tk2dSprite s ? "sprite " + s.spriteName : null;
                if (text != null && ((Component)value).gameObject.activeSelf)
                    Console.WriteLine("  " + field.Name + ": " + text.Replace("\n", " "));
            }
        }
        Console.WriteLine("coins: " + Wallet.GetItemCount("coin"));
    }

    /// <summary>
    /// Every argument from index first on is a button name or "escape", pressed in turn, with the
    /// screen printed after each.
    /// </summary>
    private static void Popup(string[] args, int first)
    {
        Settle();
        Show();
        foreach (string button in args.Skip(first))
        {
            Console.WriteLine("> " + button);
            Press(button);
            Show();
        }
    }

    public static void Main(string[] args)
    {
        BuildScene();
        try
        {
            switch (args.Length == 0 ? "" : args[0])
            {
                case "gain":
                    Scene.ShowPopup("CustomGainPopup");
                    Popup(args, 1);
                    return;
                case "done":
                    // For "done HAMMER GAIN", Enum.Parse throws on an unknown name and a missing
                    // argument throws as well; both land in the catch below.
                    Scene.ShowPopup("PurchaseDonePopup", new PDParam(Enum.Parse<ITEM_TYPE>(args[1]), Enum.Parse<PD_TYPE>(args[2])));
                    Popup(args, 3);
                    return;
                case "spec":
                    Data.Level level = new Data.Level { record = new Data.Record { Grade = int.Parse(args[2]) } };
                    Console.WriteLine("spec: " + string.Join(" ", new ReadyPopupParams(level, int.Parse(args[1])).GetSpec));
                    return;
                case "notify": Notify.GetNotification(); break;
                case "coupon": Coupon.GetCoupon(); break;
                case "bbs": Bbs.GetNotice(); break;
                case "contact": Contact.Show(); break;
                case "rpc": Console.WriteLine("rpc: " + Rpc.RunRpc(args[1])); break;
                default:
                    Console.WriteLine("jobs: gain [BUTTON|escape ...], done ITEM_TYPE PD_TYPE [BUTTON|escape ...], spec LEVEL GRADE, notify, coupon, bbs, contact, rpc JSON");
                    return;
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        // Reached only after the jobs that break or after a caught exception.
        Show();
    }
}
