/// <summary>
/// A popup that Scene opens and closes.
/// </summary>
public interface IPopupWnd
{
    void OnEnterPopup(System.Object param);
    void OnLeavePopup();
}
