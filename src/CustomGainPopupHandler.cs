/*
 * Shows a popup that gives free coins for one of three actions: watching a reward video, liking,
 * or sharing. OnEnterPopup chooses the action, and the Custom_Gain setter fills in the price,
 * texts and icon for it. The get button calls Gain, which credits the wallet and starts CoinBlow.
 * CoinBlow flies the UFO to the coin icon and then sets TargetCoin. Update counts NowCoin up
 * toward TargetCoin while blink pulses the icon, and the popup closes two seconds after the count
 * finishes.
 */
using UnityEngine;
using System.Collections;
using PriveLio;
using PriveLio.Promotion;

public class CustomGainPopupHandler : MonoBehaviour, IHandlerBase, IPopupWnd
{
    /// <summary>
    /// The numeric values index DESC, so the order must stay LIKE, MOVIE, SHARE.
    /// </summary>
    private enum CUSTOM_GAIN
    {
        LIKE = 0,
        MOVIE = 1,
        SHARE = 2,
    }

    public RenderTextureCamera renderTextureCamera;
    // ufo obj
    public GameObject ufo;
    
    // coin spin object
    public GameObject coinObj;

    public tk2dTextMesh restCoin;

    // layer-2 object
    public GameObject meshObj;

    private static VideoAd vadInst;

    public Camera cam;
    
    // refer, BuyItemPopup
    public GameObject curtain;

    public  GameObject bgMesh;
    
    // price to get
    private int price;

    // character of UFO
    public  tk2dSprite sprite;

    // title text handle
    public tk2dTextMesh txtTitle;

    // description words handle
    public tk2dTextMesh txtDesc;

    public tk2dTextMesh txtCost;

    public tk2dTextMesh txtButtonName;

    public tk2dTextMesh txtBubble;
    
    // burst flag
    private bool onClicked;

    private CUSTOM_GAIN custom_gain;
    
    // convert function
    // if price is changed, desc of price is changed by callback
    private int Price
    {
        get { return price; }
        set
        {
            price = value;
            // Every assignment to Price also refreshes the cost label.
            txtCost.text = AccessOption.CommaString(value);
        }
    }

    private CUSTOM_GAIN Custom_Gain
    {
        get { return custom_gain; }
        set
        { 
            custom_gain = value;
            // LIKE and SHARE pay 100 coins and MOVIE pays 50.
            if(value==CUSTOM_GAIN.LIKE)
                Price = 100;
            else if (value == CUSTOM_GAIN.MOVIE)
                Price = 50;
            else
                Price = 100;

            txtDesc.text = COMMON_DESC;
            // Picks the bubble text by the enum value, so DESC must have one entry per enum
            // member.
            txtBubble.text = DESC[(int)value];
            // The button text is the enum name in capitals, for example "MOVIE", and the icon
            // below becomes "freecoin_icon_movie".
            txtButtonName.text = value.ToString().ToUpper();
            sprite.SetSprite(string.Format("freecoin_icon_{0}",value.ToString().ToLower()));
        }
    }

    /// <summary>
    /// CoinBlow and Update share these two fields: NowCoin is the balance on display and TargetCoin
    /// is the balance it counts toward.
    /// </summary>
    private int TargetCoin, NowCoin;

    // INITIAL UFO POS
    private Vector3 UFO_INIT_POS = new Vector3(-1.25f, 0, -0.5f);
    
    /// <summary>
    /// The number of coins NowCoin advances per frame, set in CoinBlow from the price.
    /// </summary>
    private int mul = 1;
    
    public static bool IsSceduled = false;
    // COMMON TEXT STRING
    private static string COMMON_DESC = "WOULD YOU LIKE TO\nGET FREE COIN?";

    // ALTERNATIVE STATEMENT
    private static string[] DESC = new string[]
    {
        "I LIKE\nJEWEL POP\nMANIA!",
        "WATCH VIDEO\nAND GET\nFREE COIN.",
        "ENJOY\nWITH\nFRIENDS!"
    };

    /// <summary>
    /// Static, so the video ad is created only by the first instance in a session; later instances
    /// share it through the static vadInst.
    /// </summary>
    private static bool sessionOne = false;

    private void Awake()
    {
        if (!sessionOne)
        {
            // Creates one reward video ad that every later instance reuses through the static
            // field.
            vadInst = VideoAd.Create("adcolony", AdColonyHelper.rewardZoneId);
            vadInst.IsReward = true;

            sessionOne = true;
        }
    }

    public void DoDataExchange()
    {
    }

    private void OnDisable()
    {
    }

    // callback
    public void OnLeavePopup()
    {
        BMSoundHelper.Play("popdown");
    }

    public void OnEnterPopup(System.Object param)
    {
        // Clears the guard so a reopened popup accepts one more click or escape.
        onClicked = false;

        // Hides the layer object while either of the other popups' IsSceduled flags is set.
        if (PlayReadyPopupHandler.IsSceduled || BuyPopupHandler.IsSceduled)
            meshObj.SetActive(false);
        else
            meshObj.SetActive(true);

        ufo.transform.localPosition = UFO_INIT_POS;

        ufo.SetActive(true);
        coinObj.SetActive(true);

        IsSceduled = false;

        // should determine whether is movie ad
        // Video takes priority; otherwise LIKE until the "getlike" pref is set, then SHARE from
        // then on.
        if (vadInst.IsAvailable())
        {
            // The video wins whenever it is ready; otherwise LIKE is offered until Gain stores the
            // "getlike" pref, and SHARE is offered after that.
            Custom_Gain = CUSTOM_GAIN.MOVIE;
        }
        else if (PlayerPrefs.GetInt("getlike", 0) == 0)
        {
            Custom_Gain = CUSTOM_GAIN.LIKE;
        }
        else
        {
            Custom_Gain = CUSTOM_GAIN.SHARE;
        }
        
        // PLAY SOUND
        BMSoundHelper.Play("popup");

        // get my coin
        int restCoinHave = Wallet.GetItemCount("coin");
        
        // A zero target keeps Update idle, because NowCoin already exceeds it, until CoinBlow
        // stores the new balance.
        TargetCoin = 0;
        NowCoin = restCoinHave;

        InvalidateCoin(NowCoin);

        StartCoroutine("PopupFeeds");
    }

    IEnumerator PopupFeeds()
    {
        yield return new WaitForSeconds(0.2f);
        // The message popup only appears in SHARE mode when a share is still available today, and
        // it closes on any result.
        if (Custom_Gain == CUSTOM_GAIN.SHARE &&  AccessOption.TodayShareAvailable())
        {
            Scene.ShowPopup("MessagePopup", AccessOption.GetMessageNC(), delegate(object result) { Scene.ClosePopup(); });
        }
    }

    private void OnClick(tk2dUIItem item)
    {
        BMSoundHelper.Play("button_click");

        // The click sound plays even when a click is ignored, because it comes before this check.
        if (onClicked)
            return;

        string obj = item.gameObject.name;
        onClicked = true;

        if (obj == "btnClose")
        {
            Scene.ClosePopup();
        }
        else if (obj == "btnGet")
        {
            Gain();
        }
    }

    private void Gain()
    {
        Debug.Log("ask gain : " + Custom_Gain);

        if (Custom_Gain == CUSTOM_GAIN.LIKE)
        {
            Application.OpenURL(AccessOption.FACEBOOK_URL);

            // Storing this flag makes later openings offer SHARE instead of LIKE when no video is
            // available.
            PlayerPrefs.SetInt("getlike", 1);
            PlayerPrefs.Save();
            Debug.Log("show like");
            Wallet.Gain("coin", Price);
            Wallet.Save();
            StartCoroutine(CoinBlow());
            return;
        }
        else if(Custom_Gain == CUSTOM_GAIN.MOVIE)
        {
            if (vadInst.IsAvailable())
            {
                // Coins are credited only if the callback reports success; a failed or skipped
                // video closes the popup with nothing earned.
                vadInst.Show((success) =>
                {
                    if (success)
                    {
                        Debug.Log("gain with movie Price : " + Price);
                        Wallet.Gain("coin", Price);
                        Wallet.Save();
                        StartCoroutine(CoinBlow());
                    }
                    else
                    {
                        Scene.ClosePopup();
                    }
                });
            }
            else
            {
                // Covers the ad becoming unavailable after the popup chose MOVIE.
                Scene.ClosePopup();
            }
            Debug.Log("show movie");
        }
        else
        {
            // Shares the "logo" texture from Resources and credits the coins right away.
            Texture2D logo = Resources.Load("logo") as Texture2D;
            AccessOption.Share(logo, SHARE_TYPE.GAIN,0,false);
            Wallet.Gain("coin", Price);
            Wallet.Save();
            StartCoroutine(CoinBlow());
            return;
        }
    }

    private void OnEscape()
    {
        if (onClicked)
            return;

        onClicked = true;
        Scene.ClosePopup();
    }

    // COIN BLOW UP
    IEnumerator CoinBlow()
    {
        // Waits one frame before reading the UFO and coin positions.
        yield return null;

        Vector3 pos1 = ufo.transform.position;
        Vector3 targetPos = coinObj.transform.position;

        float scale = 1.0f;

        // make it big
        while (scale < 1.5f)
        {
            // Grows the scale by half of deltaTime each frame, so going from 1.0 to 1.5 takes
            // about one second.
            scale += Time.deltaTime / 2.0f;
            ufo.transform.localScale = Vector3.one * scale;

            yield return null;
        }

        yield return new WaitForSeconds(0.1f);

        // Each frame covers a tenth of the remaining distance in x and y, so the UFO slows as it
        // nears the icon and stops once it is within 0.1. Its z stays at -5 throughout.
        while (Vector2.Distance(new Vector2(pos1.x, pos1.y), new Vector2(targetPos.x, targetPos.y)) > 0.1f)
        {
            float dx = (targetPos.x - pos1.x) / 10.0f;
            float dy = (targetPos.y - pos1.y) / 10.0f;

            scale -= Time.deltaTime * 2.0f;

            if (scale < 1.2f)
                scale = 1.2f;

            pos1.x += dx;
            pos1.y += dy;

            ufo.transform.position = new Vector3(pos1.x, pos1.y, -5.0f);
            ufo.transform.localScale = Vector3.one * scale;

            yield return null;
        }

        BMSoundHelper.Play("coin2");

        // Read after the wallet was credited, so this is the new balance that Update counts up to.
        TargetCoin = Wallet.GetItemCount("coin");

        StartCoroutine("blink");
        
        // Both prices give a step of 5: 100 / 10 - 5 = 5, and 50 / 10 - 5 = 0, which the check
        // below replaces with 5.
        mul = Price / 10 - 5;
        
        if (mul <= 0)
            mul = 5;

        ufo.transform.localScale = Vector3.one;

        ufo.SetActive(false);

        // Waits for Update to bring NowCoin up to the target before the two-second pause and
        // closing.
        while (TargetCoin != NowCoin)
        {
            yield return null;
        }

        yield return new WaitForSeconds(2.0f);

        Scene.ClosePopup();
    }

    // renew rest coin
    private void InvalidateCoin(int value)
    {
        restCoin.text = value.ToString();
    }
    
    // count coin
    private void Update()
    {
        // For example, a gain of 100 coins with a step of 5 takes 20 frames, and the clamp stops
        // the count from passing the target.
        if (NowCoin < TargetCoin)
        {
            NowCoin += mul;
            
            if (NowCoin > TargetCoin)
                NowCoin = TargetCoin;

            InvalidateCoin(NowCoin);
        }
    }

    // HANDSOME BLINK EFFECT OF COIN ICON
    IEnumerator blink()
    {
        // Each cycle fades the icon out and then back in over 0.2 seconds each, and the loop is
        // only checked after a full cycle. tick is therefore false at the end only when the loop
        // never ran, and the final FadeIn covers that case.
        bool tick = false;
        while (NowCoin < TargetCoin)
        {
            coinObj.FadeOut(0.2f);
            tick = false;
            yield return new WaitForSeconds(0.2f);
            coinObj.FadeIn(0.2f);
            tick = true;
            yield return new WaitForSeconds(0.2f);

        }
        if (!tick)
            coinObj.FadeIn(0.2f);
    }
}
