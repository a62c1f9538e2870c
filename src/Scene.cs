using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root of the scene: opens its popups by name and keeps them stacked, each with its callback.
/// </summary>
public class Scene : MonoBehaviour
{
    // popups of the scene, inactive until shown
    public GameObject[] popups;

    private static Scene instance;

    // open popups and their callbacks, the top last
    private static List<KeyValuePair<GameObject, System.Action<object>>> stack = new List<KeyValuePair<GameObject, System.Action<object>>>();

    public static GameObject TopPopup
    {
        get { return stack.Count == 0 ? null : stack[stack.Count - 1].Key; }
    }

    private void Awake()
    {
        instance = this;
    }

    public static void ShowPopup(string name, System.Object param = null, System.Action<object> callback = null)
    {
        GameObject popup = System.Array.Find(instance.popups, p => p.name == name);
        popup.SetActive(true);
        stack.Add(new KeyValuePair<GameObject, System.Action<object>>(popup, callback));
        popup.GetComponent<IPopupWnd>().OnEnterPopup(param);
    }

    public static void ClosePopup()
    {
        GameObject popup = TopPopup;
        if (popup == null)
            return;

        stack.RemoveAt(stack.Count - 1);
        popup.GetComponent<IPopupWnd>().OnLeavePopup();
        popup.SetActive(false);
    }

    // the top popup hands its result to the callback given with it; without one, it is closed
    public static void PopupResult(System.Object result)
    {
        System.Action<object> callback = stack[stack.Count - 1].Value;
        if (callback == null)
            ClosePopup();
        else
            callback(result);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && TopPopup != null)
            TopPopup.SendMessage("OnEscape");
    }
}
