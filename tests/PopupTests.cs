/*
 * Drives the game's popups through the shared static scene: each test opens a popup by name,
 * presses buttons with Host.Press, and checks the texts, sprites, coins credited and which popup
 * is left on top. The constructor rebuilds the scene, closes leftover popups, clears saved prefs
 * and unsets VIDEO_AD, so every test starts with no coins and no offer history. Parallel runs are
 * turned off because the scene, PlayerPrefs and the environment variable are process-wide.
 */
using System;
using PriveLio;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The popups, in the scene that the start builds.
public class PopupTests
{
    public PopupTests()
    {
        Host.BuildScene();
        // A test may leave popups open, such as the purchase-done popup in the movie test, so they
        // are closed one at a time until none is on top.
        while (Scene.TopPopup != null)
            Scene.ClosePopup();
        PlayerPrefs.DeleteAll();
        Environment.SetEnvironmentVariable("VIDEO_AD", null);
    }

    private static T Open<T>(string name, object param = null)
    {
        Scene.ShowPopup(name, param);
        // The handler is read before Settle because settling can put another popup on top, as the
        // share offer's message does.
        T handler = Scene.TopPopup.GetComponent<T>();
        Host.Settle();
        return handler;
    }

    [Fact]
    public void FreeCoinsOfferLikeThenShare()
    {
        CustomGainPopupHandler gain = Open<CustomGainPopupHandler>("CustomGainPopup");
        Assert.Equal("LIKE", gain.txtButtonName.text);
        Assert.Equal("freecoin_icon_like", gain.sprite.spriteName);
        // The first offer is LIKE; taking it closes the popup and credits 100 coins.
        Host.Press("btnGet");
        Assert.Null(Scene.TopPopup);
        Assert.Equal(100, Wallet.GetItemCount("coin"));
        Assert.Equal("100", gain.restCoin.text);

        // The result is dropped because the same object comes back, so gain still refers to it.
        Open<CustomGainPopupHandler>("CustomGainPopup");
        Assert.Equal("SHARE", gain.txtButtonName.text);
        // The second offer is SHARE and opens a message over itself; btnOk closes only the
        // message, and btnGet then brings the total to 200.
        Assert.Equal(AccessOption.GetMessageNC(), Scene.TopPopup.GetComponent<MessagePopupHandler>().txtMessage.text);
        Host.Press("btnOk");
        Assert.Same(gain.gameObject, Scene.TopPopup);
        Host.Press("btnGet");
        Assert.Null(Scene.TopPopup);
        Assert.Equal(200, Wallet.GetItemCount("coin"));

        // shared today: no message over it
        Open<CustomGainPopupHandler>("CustomGainPopup");
        Assert.Same(gain.gameObject, Scene.TopPopup);
    }

    [Theory]
    [InlineData("watched", 50)]
    [InlineData("skipped", 0)]
    public void MovieCreditsOnlyWhenWatched(string video, int coins)
    {
        // "watched" makes the video credit 50 coins and "skipped" credits none.
        Environment.SetEnvironmentVariable("VIDEO_AD", video);
        Open<PurchaseDonePopupHandler>("PurchaseDonePopup", new PDParam(ITEM_TYPE.HAMMER, PD_TYPE.PURCHASE));
        // Shown over a purchase-done popup, the gain popup offers MOVIE at a cost of 50 rather
        // than LIKE.
        CustomGainPopupHandler gain = Open<CustomGainPopupHandler>("CustomGainPopup");
        Assert.Equal("MOVIE", gain.txtButtonName.text);
        Assert.Equal("50", gain.txtCost.text);
        Host.Press("btnGet");
        // closed once, after counting the coins up
        Assert.Equal("PurchaseDonePopup", Scene.TopPopup.name);
        Assert.Equal(coins, Wallet.GetItemCount("coin"));
        Assert.Equal(coins.ToString(), gain.restCoin.text);

        // a scene loaded again makes a new popup, which offers the video too
        GameObject popup = new GameObject("CustomGainPopup");
        // A component added to a new object is entered directly, without Scene.ShowPopup.
        popup.AddComponent<CustomGainPopupHandler>().OnEnterPopup(null);
        popup.SetActive(false);
        Assert.Equal("MOVIE", popup.GetComponent<CustomGainPopupHandler>().txtButtonName.text);
    }

    [Theory]
    [InlineData("btnClose")]
    [InlineData("escape")]
    public void FreeCoinsCloseWithoutCredit(string button)
    {
        Open<CustomGainPopupHandler>("CustomGainPopup");
        // Closing by either route credits nothing.
        Host.Press(button);
        Assert.Null(Scene.TopPopup);
        Assert.Equal(0, Wallet.GetItemCount("coin"));
    }

    [Fact]
    public void MessageHandsTheButtonToItsCallback()
    {
        object result = null;
        // With a callback, btnYes goes to the callback as its name and the popup stays open until
        // escape.
        Scene.ShowPopup("MessagePopup", "HELLO", r => result = r);
        Host.Press("btnYes");
        Assert.Equal("btnYes", result);
        Assert.NotNull(Scene.TopPopup);
        Host.Press("escape");
        Assert.Null(Scene.TopPopup);

        // without a callback, the button closes it
        Scene.ShowPopup("MessagePopup", "HELLO");
        Host.Press("btnOk");
        Assert.Null(Scene.TopPopup);
    }

    [Theory]
    [InlineData(PD_TYPE.PURCHASE, "PURCHASE SUCCESS!", "3", "btnOk")]
    [InlineData(PD_TYPE.GAIN, "YOU GOT THE BOOSTER.", "1", "escape")]
    [InlineData(PD_TYPE.UNLOCK, "BOOSTER UNLOCKED!", null, "btnOk")]
    public void PurchaseDoneShowsTheItem(PD_TYPE type, string header, string count, string button)
    {
        // The header follows the type; the count shows 3 for a purchase and 1 for a gain, and is
        // hidden for an unlock, which also gets its own description.
        PurchaseDonePopupHandler done = Open<PurchaseDonePopupHandler>("PurchaseDonePopup", new PDParam(ITEM_TYPE.HAMMER, type));
        Assert.Equal(header, done.txtHeader.text);
        Assert.Equal(count != null, done.txtCount.gameObject.activeSelf);
        if (count != null)
            Assert.Equal(count, done.txtCount.text);
        Assert.Equal("HAMMER", done.itemName.text);
        Assert.Equal(type == PD_TYPE.UNLOCK ? "YOU HAVE UNLOCKED A NEW BOOSTER\nTRY TO USE NEW ITEM!" : "BREAKS ONE JEWEL.", done.itemDesc1.text);
        Assert.Equal("buy_item_hammer", done.icon.spriteName);
        Host.Press(button);
        Assert.Null(Scene.TopPopup);
    }

    [Fact]
    public void SpecMasksTheGradesReached()
    {
        Data.Level level = new Data.Level { record = new Data.Record { Grade = 0 } };
        // With grade 0 and argument 2, GetSpec is {30, 50, 80}; raising the grade to 2 zeroes the
        // first two, giving {0, 0, 80}.
        Assert.Equal(new[] { 30, 50, 80 }, new ReadyPopupParams(level, 2).GetSpec);
        level.record.Grade = 2;
        Assert.Equal(new[] { 0, 0, 80 }, new ReadyPopupParams(level, 2).GetSpec);
    }
}
