using UnityEngine;
using PriveLio;

/// <summary>
/// Item and outcome passed to PurchaseDonePopupHandler.OnEnterPopup.
/// </summary>
public struct PDParam
{
    public ITEM_TYPE item_type;
    public PD_TYPE pd_type;
    
    public PDParam(ITEM_TYPE _item_type, PD_TYPE _pd_type)
    {
        item_type = _item_type;
        pd_type = _pd_type;
    }
}

/// <summary>
/// Confirms a booster purchase, gift or unlock and closes on any button or escape.
/// </summary>
public class PurchaseDonePopupHandler : MonoBehaviour, IHandlerBase, IPopupWnd
{
    public Camera cam;

    // refer Buy Item Popup
    public GameObject curtain;

    public GameObject meshObj;

    // sprite handle of item
    public tk2dSprite icon;
    
    // header text of the popup
    public tk2dTextMesh txtHeader;
    
    // number to be added with the item
    public TextMesh txtCount;

    // item name holder
    public tk2dTextMesh itemName;

    // desc word holder
    public tk2dTextMesh itemDesc1;
    public tk2dTextMesh itemDesc2;

    // spin-spin
    public GameObject spinObj;

    // when off, count should be removed
    public GameObject itemCountBg;

    public GameObject bgMesh;

    // SAME IMAGE WITH ITEM.CS
    /// <summary>
    /// Indexed by (int)ITEM_TYPE, so the order must follow that enum; the last entry is empty.
    /// </summary>
    public static string[] SPRITE_NAME = new string[]{
        // MOVE, RAINBOW, JEWELBOMB
        "move", "rainbow", "jewelbomb",

        // REMOVE COL, REMOVE ROW, HIDDEN TIME
        "line", "time", "move",

        // HAMMER, BOMB, NONE
        "hammer", "bomb",string.Empty
    };
    
    // incoming param
    private ITEM_TYPE type;
    
    private PD_TYPE pd_type;
    
    // spinner rotation degree
    private float rot;
    
    public void DoDataExchange()
    {

    }
    
    // convert function of pd_type
    private PD_TYPE Pd_Type
    {
        get { return pd_type; }
        // Reads type, so type must be set before this setter runs.
        set
        {
            pd_type = value;

            // type : purchase
            if (value == PD_TYPE.PURCHASE)
            {
                // purchase done header
                txtHeader.text = "PURCHASE SUCCESS!";

                // show item count
                txtCount.gameObject.SetActive(true);

                // show item count background too
                itemCountBg.SetActive(true);

                // set item count
                // always x 3 because we only can purchase 3 items
                txtCount.text = "3";

                // set item description from AccessOption
                itemDesc1.text = AccessOption.DESC[(int)type];
            }
            
            // gain
            else if (value == PD_TYPE.GAIN)
            {
                // header text header
                txtHeader.text = "YOU GOT THE BOOSTER.";

                // show item count
                txtCount.gameObject.SetActive(true);

                // show item count background
                itemCountBg.SetActive(true);

                // set count with 1 always because you can't get more than 1
                txtCount.text = "1";

                // item description is same with purchased one
                itemDesc1.text = AccessOption.DESC[(int)type];
            }
            
            // unlocked
            else
            {
                // play sound
                BMSoundHelper.Play("giftbox_reward");

                // change header
                txtHeader.text = "BOOSTER UNLOCKED!";

                // hide item count
                txtCount.gameObject.SetActive(false);

                // hide background count
                itemCountBg.SetActive(false);

                // set another desc for unlocked 
                itemDesc1.text = "YOU HAVE UNLOCKED A NEW BOOSTER\nTRY TO USE NEW ITEM!";
            }
        }
    }
    
    // callback receiver
    public void OnEnterPopup(System.Object param)
    {
        // The param must be a boxed PDParam; any other object throws on the cast.
        BMSoundHelper.Play("popup");
        
        // cast incoming param
        PDParam pd = (PDParam)param;

        // set item type
        type = pd.item_type;

        // set type by convert function
        Pd_Type = pd.pd_type;
        
        // determine item texts
        itemName.text = AccessOption.ITEM_NAME[(int) type];

        // set sprite with item sprite name
        icon.SetSprite(string.Format("buy_item_{0}", SPRITE_NAME[(int)type]));
    }

    // popdown sound
    public void OnLeavePopup()
    {
        BMSoundHelper.Play("popdown");
    }

    private void Start()
    {
    }

    // just simple rotation
    private void Update()
    {
        // Rotates the spinner at 30 degrees per second.
        rot += Time.deltaTime * 30.0f;
        spinObj.transform.localEulerAngles = new Vector3(0.0f, 0.0f, rot);

    }

    private void OnClick(tk2dUIItem item)
    {
        // play effect
        BMSoundHelper.Play("button_click");

        // Every button closes the popup; the button name is not used.
        Scene.ClosePopup();

    }

    private void OnEscape()
    {
        Scene.ClosePopup();
    }
}
