/*
 * Exercises the shared pop-ups of a mini-game page and the store pop-up by tapping named objects,
 * then checking visibility, label text and the lines the player prints for platform and sound
 * calls. Each test starts with MenuPage, which resets the run and puts on the game menu, and store
 * tests then call OpenStore. Purchases are faked through Buy, which sets the in-app flag for a
 * store row's IAP id. That flag only shows once the store is opened afterwards, so the order of
 * Buy and OpenStore matters in every store test.
 */
using UnityEngine;
using Xunit;

/// <summary>The shared pop-ups a mini-game page puts on (game menu, photo, info dialog) and the store pop-up.</summary>
public class PopupTests
{
    /// <summary>
    /// The per-item store rows, each found by key with Price, buy, GetFree and Purchased children;
    /// GetAll and NoAds are separate rows, so loops over this array never touch them.
    /// </summary>
    static readonly string[] Items = { "WashingMachine", "ClosetCleanup", "CarWash", "LemonSnack", "BambooTreat", "FloorBuffer", "ElephantShower", "VacuumCleaner", "MilkDrink" };

    // A page loaded as a mini-game page is, with the game menu it puts on.
    static void MenuPage()
    {
        // A fresh run first, then P053 is loaded directly rather than through a scene change, so
        // no fade has to finish before the menu is put on.
        Play.Start();
        Player.LoadScene("P053");
        Player.Wait(0.5f);
        Player.Menu();
        Player.Wait(0.1f);
    }

    // Nothing in the sources opens the store: the player puts it on as its store command does.
    static void OpenStore()
    {
        // Opens the pop-up directly, and the wait lets it build its rows from the purchase state
        // set before the call.
        Player.Store();
        Player.Wait(0.5f);
    }

    static bool Shown(string name)
    {
        // A name that finds nothing counts as hidden, and activeInHierarchy is false when any
        // parent is inactive, so a closed pop-up hides every row under it.
        GameObject go = Player.Find(name);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Passing false clears the flag again, which the GetAll test uses to undo the first half
    /// before its second half.
    /// </summary>
    static void Buy(string key, bool bought = true) { WJUtils.SetInAppPurchased(StoreTemplate.Tem(key).IapId, bought); }

    [Fact]
    public void GameMenuOpensOverItsMaskAndRunsItsButtons()
    {
        MenuPage();
        Play.Tap("but_menu_open");
        Player.Wait(0.4f);
        Assert.True(Shown("Buttons"));
        // The mask is put on at 0.3 alpha, compared to three decimal places.
        Assert.Equal(0.3f, Player.Find("GameMenu/Mask").GetComponent<UISprite>().alpha, 3);
        // Player.Tap returns a reason rather than null when a tap is refused, so a non-null result
        // shows the home button under the mask can't be reached.
        Assert.NotNull(Player.Tap("HomeButton/Button"));
        Play.Tap("Mask");
        Player.Wait(0.4f);
        Assert.False(Shown("Buttons"));
        Assert.False(Shown("Mask"));

        // With the menu reopened, each of the three buttons is checked only by the line it prints.
        Play.Tap("but_menu_open");
        Play.Tap("but_mgame");
        Play.Tap("but_gamecenter");
        Assert.True(Play.Printed("[WJUtils] ShowMoreGameDialog"));
        Assert.True(Play.Printed("[sound] effect common_popup") && Play.Printed("[sound] effect common_close"));
        Assert.True(Play.Printed("[WJUtils] GameCenterShowLeaderBoard"));
        // Even with the network on, the store button shows the MessageBox here, and its label is
        // compared literally.
        Play.Tap("but_store");
        Assert.Equal("请连接网络后免费解锁!", Play.Label("MessageBox/Label"));
        Play.Tap("OK");
        Play.Tap("but_menu_open");
        // Home ends on P051 once the 3 s wait lets the scene change finish.
        Play.Tap("but_home");
        Player.Wait(3);
        Assert.Equal("P051", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void PhotoShowsTheWatermarkedCaptureAndItsButtonsShareIt()
    {
        MenuPage();
        Assert.True(WJUtils.IsAdsVisible());
        Play.Tap("but_menu_open");
        Play.Tap("but_take_photo");
        // Ads are hidden as soon as the photo button is tapped, before the capture is shown.
        Assert.False(WJUtils.IsAdsVisible());
        Player.Wait(0.1f);
        Assert.True(Play.Printed("[WJUtils] CaptureScreen") && Play.Printed("[WJUtils] AppendWatermarkTemplate"));
        Assert.True(Shown("Snapshot/Panel"));
        Assert.NotNull(Player.Find("Panel/Photo").GetComponent<UITexture>().mainTexture);
        Assert.False(Shown("Event Mask"));

        Play.Tap("ButtonShare");
        Play.Tap("ButtonEmail");
        Play.Tap("ButtonPhotos");
        // Takes the third space-separated field of the first SaveLastScreenshot line as the saved
        // file, so the line "[WJUtils] SaveLastScreenshot a.png" gives "a.png"; with no such line
        // Find returns null and the test throws here.
        string saved = Player.Output.Find(l => l.StartsWith("[WJUtils] SaveLastScreenshot ")).Split(' ')[2];
        Assert.True(Play.Printed("[WJUtils] SharePhoto " + saved));
        // The mail line must end with the same saved file after a '|' separator.
        Assert.Contains(Player.Output, l => l.StartsWith("[WJUtils] SendEMail |") && l.EndsWith("|" + saved));
        Assert.True(Play.Printed("[WJUtils] SaveLastScreenshotToSystemAlbum pandalucare"));
        Play.Tap("Panel/ButtonClose");
        Assert.False(Shown("Snapshot/Panel"));
        // Closing the snapshot panel brings the ads back.
        Assert.True(WJUtils.IsAdsVisible());
        Play.Clean();
    }

    [Fact]
    public void InfoDialogOpensItsLinksAndCloses()
    {
        MenuPage();
        Play.Tap("but_menu_open");
        Play.Tap("but_info");
        Player.Wait(0.4f);
        Play.Tap("ButtonFacebook");
        Play.Tap("ButtonEmail");
        Play.Tap("ButtonRate");
        Assert.True(Play.Printed("[WJUtils] OpenURL http://www.facebook.com/ExampleStudioGame"));
        // The contact mail's last field is " V" followed by the app's version name.
        Assert.Contains(Player.Output, l => l.StartsWith("[WJUtils] SendEMail contact@") && l.EndsWith(" V" + WJUtils.GetThisAppVerName()));
        Assert.True(Play.Printed("[WJUtils] PromptForRating "));
        Play.Tap("ButtonClose");
        Player.Wait(0.3f);
        Assert.False(Shown("ButtonFacebook"));
        Play.Clean();
    }

    [Fact]
    public void StorePopUpShowsPricesHidesAdsAndCloses()
    {
        MenuPage();
        OpenStore();
        // Opening the store hides the ads, and closing it at the end shows them again.
        Assert.False(WJUtils.IsAdsVisible());
        // With no price fetched, GetAll and every item row read "unknown", and every buy label
        // holds the same fixed text.
        Assert.Equal("unknown", Play.Label("GetAll/buy/Price"));
        foreach (string key in Items)
        {
            Assert.Equal("unknown", Play.Label(key + "/Price"));
            Assert.Equal("购买", Play.Label(key + "/buy/buyLabel"));
        }
        Play.Tap("Close");
        Player.Wait(0.3f);
        Assert.False(Shown("Store"));
        Assert.True(WJUtils.IsAdsVisible());
        Play.Clean();
    }

    [Fact]
    public void BoughtItemShowsPurchasedInsteadOfBuyAndPrice()
    {
        MenuPage();
        Buy("CarWash");
        OpenStore();
        Assert.True(Shown("CarWash/Purchased"));
        // A bought row hides all three of buy, Price and GetFree, while an unbought row keeps all
        // three.
        Assert.False(Shown("CarWash/buy") || Shown("CarWash/Price") || Shown("CarWash/GetFree"));
        Assert.False(Shown("WashingMachine/Purchased"));
        Assert.True(Shown("WashingMachine/buy") && Shown("WashingMachine/Price") && Shown("WashingMachine/GetFree"));
        // One bought item does not mark the GetAll row.
        Assert.False(Shown("GetAll/Purchased"));
        Play.Clean();
    }

    [Fact]
    public void GetAllRowIsBoughtWithEveryItemOrGetAllAndNoAdsRowWithAdsRemoved()
    {
        MenuPage();
        foreach (string key in Items) Buy(key);
        WJUtils.SetAdsRemoved(true);
        OpenStore();
        Assert.True(Shown("GetAll/Purchased") && Shown("NoAds/Purchased"));
        Assert.False(Shown("GetAll/buy") || Shown("NoAds/buy"));
        // The store is closed between halves so the next OpenStore rebuilds its rows from the new
        // flags.
        Play.Tap("Close");
        Player.Wait(0.3f);

        foreach (string key in Items) Buy(key, false);
        WJUtils.SetAdsRemoved(false);
        // GetAll bought alone marks every item row as purchased but leaves NoAds unbought.
        Buy("GetAll");
        OpenStore();
        Assert.True(Shown("GetAll/Purchased"));
        foreach (string key in Items) Assert.True(Shown(key + "/Purchased"), key);
        Assert.False(Shown("NoAds/Purchased"));
        Play.Clean();
    }

    [Fact]
    public void VideoButtonCountsWatchedVideosAndUnlocksTheItemAtGetFreeTimes()
    {
        MenuPage();
        OpenStore();
        // GetAll and NoAds have no video button.
        Assert.False(Shown("GetAll/GetFree") || Shown("NoAds/GetFree"));
        int total = VideoGetFreeTemplate.Tem("WashingMachine").GetFreeTimes;
        // Each tap plays one video; with GetFreeTimes 3 the label reads 1/3, 2/3, then 3/3, and
        // only after the last tap does the row show Purchased.
        for (int i = 1; i <= total; i++)
        {
            Assert.False(Shown("WashingMachine/Purchased"));
            Play.Tap("WashingMachine/GetFree");
            Player.Wait(0.6f);
            Assert.Equal(i + "/" + total, Play.Label("WashingMachine/GetFree/Times"));
        }
        Assert.True(Shown("WashingMachine/Purchased"));
        Assert.True(Common.IsWashingMachinePurchased());
        Assert.Equal("0/" + total, Play.Label("ClosetCleanup/GetFree/Times"));

        // Turns the network off mid-run, so the next video tap shows Tips and counts nothing.
        System.Environment.SetEnvironmentVariable("NETWORK", "off");
        Play.Tap("ClosetCleanup/GetFree");
        Player.Wait(0.6f);
        Assert.True(Shown("Tips"));
        Assert.Equal("0/" + total, Play.Label("ClosetCleanup/GetFree/Times"));
        Play.Clean();
    }

    [Fact]
    public void BuyAsksTheUnpaidStoreAndRestoreRestoresNothing()
    {
        MenuPage();
        OpenStore();
        Play.Tap("NoAds/buy");
        // The store hides Restore; shown as a build with it would, it asks the store too.
        Player.Find("Restore").SetActive(true);
        Play.Tap("Restore");
        Player.Wait(0.2f);
        // The buy tap prints the NoAds IAP id, and the restore tap prints its own call.
        Assert.True(Play.Printed("[WJUtils] InAppPurchase " + StoreTemplate.Tem("NoAds").IapId));
        Assert.True(Play.Printed("[WJUtils] InAppRestore"));
        // Neither call records a purchase, so the row still offers buy and the store stays open.
        Assert.False(Common.IsAdsRemoved());
        Assert.True(Shown("NoAds/buy") && !Shown("NoAds/Purchased"));
        Assert.True(Shown("Store"));
        Play.Clean();
    }

    [Fact]
    public void MenuDropsItsStoreButtonOnceEverythingIsBought()
    {
        MenuPage();
        // Every item but MilkDrink is bought first.
        foreach (string key in Items) if (key != "MilkDrink") Buy(key);
        // Presets the saved value behind MilkDrink's GetFree row; the test expects a single
        // GetFree tap on top of it to finish the last item.
        PlayerPrefs.SetInt("_getfreepanel_MilkDrink", 2);
        Assert.True(Player.Find("but_store").activeSelf);
        OpenStore();
        Play.Tap("MilkDrink/GetFree");
        Player.Wait(0.6f);
        // The menu drops its store button as soon as the last item is unlocked, and the store
        // closes itself within the next 2.3 s.
        Assert.False(Player.Find("but_store").activeSelf);
        Player.Wait(2.3f);
        Assert.False(Shown("Store"));

        // A newly put-on menu also starts without the store button.
        Player.Menu();
        Player.Wait(0.1f);
        Assert.False(Player.Find("but_store").activeSelf);
        Play.Clean();
    }

    [Fact]
    public void StoreCloseOnP051RefreshesTheIconsAndBringsBackTheGiftBox()
    {
        // Network off, on the home room page.
        Play.Start(false);
        Player.LoadScene("P051");
        Player.Wait(0.5f);
        IconItem icon = Player.Find("icon_p005").GetComponent<IconItem>();
        Assert.Equal(IconItem.State.Locked, icon.CurState);
        OpenStore();
        // The gift box is hidden while the store is open.
        Assert.False(Shown("Screen_TopRight/box"));
        Buy("WashingMachine");
        Play.Tap("Close");
        // At once, not at the page's next pass 0.1 s later.
        Assert.Equal(IconItem.State.Normal, icon.CurState);
        Player.Wait(0.3f);
        // The box comes back within 0.3 s after the store closes.
        Assert.True(Shown("Screen_TopRight/box"));
        Play.Clean();
    }
}
