using UnityEngine;

/// <summary>
/// Shows the message passed as param; a tap on its button hands the button's name to the callback.
/// </summary>
public class MessagePopupHandler : MonoBehaviour, IHandlerBase, IPopupWnd
{
    // message text holder
    public tk2dTextMesh txtMessage;

    public void DoDataExchange()
    {
    }

    public void OnEnterPopup(System.Object param)
    {
        BMSoundHelper.Play("popup");
        txtMessage.text = (string)param;
    }

    public void OnLeavePopup()
    {
        BMSoundHelper.Play("popdown");
    }

    private void OnClick(tk2dUIItem item)
    {
        BMSoundHelper.Play("button_click");
        Scene.PopupResult(item.gameObject.name);
    }

    private void OnEscape()
    {
        Scene.ClosePopup();
    }
}
