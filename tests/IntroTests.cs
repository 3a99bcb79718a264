/*
 * Loads intro pages and the reward page P053 directly with Player.LoadScene after Play.Start, then
 * taps, advances the simulated clock and reads labels, flags and PlayerPrefs. The lock panel
 * counts watched videos under "_getfreepanel_" plus the lock key and unlocks at the template
 * count, and purchases through WJUtils.SetInAppPurchased unlock it too. Player.Reward opens the
 * reward pop-up with a base amount, as a mini-game page does. Every test ends with Play.Clean.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The mini-game intro pages (loaded with Player.LoadScene, as the program reaches them), their unlock panel,
/// and the doubled-reward pop-up as a mini-game page calls it, with or without the home button.</summary>
public class IntroTests
{
    static void Load(string page, bool network = true)
    {
        Play.Start(network);
        Player.LoadScene(page);
        Player.Wait(0.5f);
    }

    static bool Active(string name) { return Player.Find(name).activeInHierarchy; }

    /// <summary>
    /// Assumes the object has a BoxCollider; the collider's enabled flag tells whether the button
    /// still takes taps.
    /// </summary>
    static bool Box(string name) { return Player.Find(name).GetComponent<BoxCollider>().enabled; }

    /// <summary>
    /// Goes through LockLayer's Transform.Find, which also reaches inactive children, since the
    /// GetFree group is hidden.
    /// </summary>
    static string Times() { return Player.Find("LockLayer").transform.Find("GetFree/Watch/Times").GetComponent<UILabel>().text; }

    [Fact]
    public void IntroPagesBounceTheTitleSpeakDropTheElephantAndBlink()
    {
        Play.Start();
        Player.LoadScene("P071_001");
        Player.Wait(1 / 30f);
        // One 1/30 s frame in, the title is below half scale; after 1 s more it is back to full
        // size.
        Assert.InRange(Player.Find("Panel/Tittle").transform.localScale.x, 0f, 0.5f);
        Assert.True(Play.Printed("[sound] effect vo-girl-welcome-to-carwash") && Play.Printed("[sound] effect 001_water"));
        Player.Wait(1);
        Assert.Equal(Vector3.one, Player.Find("Panel/Tittle").transform.localScale);

        Random.InitState(14);
        Player.LoadScene("P071_004");
        Player.Wait(1 / 30f);
        GameObject title = Player.Find("Tittle"), elephant = Player.Find("Others/elephant");
        Assert.True(Play.Printed("[sound] effect vo-girl-can-you-bath-elephant-sarah"));
        Assert.True(elephant.transform.localPosition.y > 500, "the elephant starts above the top anchor");
        Assert.False(title.GetComponent<TweenScale>().enabled);
        Player.Wait(1.1f);
        // The elephant drops to y -80 within 1.1 s, and only then does the title's TweenScale
        // pulse start.
        Assert.Equal(-80f, elephant.transform.localPosition.y, 2);
        Assert.True(title.GetComponent<TweenScale>().enabled, "the title pulses once it has bounced in");
        UITexture eyes = Player.Find("panda_eye_circle_close").GetComponent<UITexture>();
        int frames = 0;
        while (eyes.color.a < 1f && frames++ < 300) Player.Wait(1 / 30f);
        Assert.True(eyes.color.a == 1f, "the panda blinks within 9 s");
        Player.Wait(0.3f);
        Assert.Equal(0f, eyes.color.a);
        Play.Clean();
    }

    [Fact]
    public void IntroPagePopsTheLockPanelWithPricesAndMessageBoxes()
    {
        Load("P071_001");
        Assert.True(Play.Printed("_storeType = CarWash,_lockKey = CarWash"));
        Assert.Equal("Screen_Center", Player.Find("LockLayer").transform.parent.name);
        // Both price labels read "unknown", as no store price is known in this run, and the watch
        // counter starts at 0 of 3.
        Assert.Equal("unknown", Play.Label("Lock/LockPrice"));
        Assert.Equal("unknown", Play.Label("GetAllPrice"));
        Assert.Equal("0/3", Times());
        Assert.False(Active("LockLayer/GetFree"));
        // Lock and GetAll each open the message box, OK removes it within 0.1 s, and the page
        // itself stays.
        foreach (string button in new[] { "LockLayer/Lock", "LockLayer/GetAll" })
        {
            Play.Tap(button);
            Assert.Equal("请连接网络后免费解锁!", Play.Label("MessageBox/Label"));
            Play.Tap("MessageBox/OK");
            Player.Wait(0.1f);
            Assert.Null(Player.Find("MessageBox"));
        }
        Player.Wait(2);
        Assert.Equal("P071_001", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void WatchedVideosUnlockAtTheTemplateCountThenTheMiniGameOpens()
    {
        Play.Start();
        // One watched video is saved before the load, so the counter shows 1/3.
        PlayerPrefs.SetInt("_getfreepanel_CarWash", 1);
        Player.LoadScene("P071_001");
        Player.Wait(0.5f);
        Assert.Equal("1/3", Times());
        // The video the panel's Watch button plays (its GetFree group is hidden on both branches of OnShowGetFree).
        WJUtils.PlayGetFreeRewardVideo("_getfreepanel_CarWash", true, null);
        Player.Wait(0.6f);
        Assert.Equal(2, PlayerPrefs.GetInt("_getfreepanel_CarWash"));
        Assert.Equal("2/3", Times());
        Assert.False(Active("Lock/Ok"));
        Assert.True(Box("LockLayer/Lock"));

        WJUtils.PlayGetFreeRewardVideo("_getfreepanel_CarWash", true, null);
        Player.Wait(0.6f);
        // The third video reaches the template count of 3. VIDEO_CarWash_GetFree becomes 1, the
        // car wash counts as purchased, and every panel button and the home button stop taking
        // taps.
        Assert.Equal(1, PlayerPrefs.GetInt("VIDEO_CarWash_GetFree"));
        Assert.True(Common.IsCarWashPurchased());
        Assert.True(Active("Lock/Ok") && !Active("Lock/LockPrice") && !Active("GetAll/Ok"));
        foreach (string button in new[] { "LockLayer/Lock", "LockLayer/GetAll", "GetFree/Watch", "GetFree/Lock", "HomeButton/Button" })
            Assert.False(Box(button), button + " is switched off");
        Player.Wait(1.3f);
        // The loading scene appears between 1.3 s and 1.5 s after the unlock, and P001 follows 3 s
        // later.
        Assert.Null(Player.Find("LoadingScene"));
        Player.Wait(0.2f);
        Assert.NotNull(Player.Find("LoadingScene"));
        Player.Wait(3);
        Assert.Equal("P001", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void BoughtItemOrGetAllUnlocksItsIntroPage()
    {
        Load("P071_004");
        Assert.True(Play.Printed("_storeType = ElephantShower,_lockKey = ElephantShower"));
        WJUtils.SetInAppPurchased(StoreTemplate.Tem("CarWash").IapId, true);
        Player.Wait(1.1f);
        Assert.False(Active("Lock/Ok"), "another item bought leaves the panel locked");
        WJUtils.SetInAppPurchased(StoreTemplate.Tem("ElephantShower").IapId, true);
        Player.Wait(1);
        Assert.True(Active("Lock/Ok") && !Active("GetAll/Ok") && !Box("LockLayer/Lock"));
        Assert.Equal(0, PlayerPrefs.GetInt("VIDEO_ElephantShower_GetFree"));
        Player.Wait(4);
        Assert.Equal("P004", Play.Scene);

        // A second Play.Start begins a new run. GetAll bought before the load shows both ticks at
        // once and switches off GetAll.
        Play.Start();
        WJUtils.SetInAppPurchased(StoreTemplate.Tem("GetAll").IapId, true);
        Player.LoadScene("P071_001");
        Player.Wait(0.1f);
        Assert.True(Active("GetAll/Ok") && Active("Lock/Ok") && !Box("LockLayer/GetAll"));
        Player.Wait(4);
        Assert.Equal("P001", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void RewardPopupDoubledByVideoAddsTheBaseAmountAndGoesHome()
    {
        Load("P053");
        int coins = GameProgressDate.Instance.GetCoins();
        Player.Reward(40);
        Player.Wait(0.1f);
        Assert.NotNull(Player.Find("ScreenFade"));
        // After the fade the count rises evenly to the amount over one second; only then is the double offered.
        var values = new List<int>();
        for (int i = 0; i < 87; i++)
        {
            Player.Wait(1 / 30f);
            values.Add(int.Parse(Play.Label("ani_frame/num")));
            if (values[i] < 40) Assert.False(Active("aniLayer/ani_double"), "no double offer while counting");
        }
        int start = values.FindIndex(v => v > 0);
        // If the first non-zero value is at index s, 40 is first reached at s + 29. That is thirty
        // frames, or one second at 30 frames per second.
        Assert.Equal(29, values.IndexOf(40) - start);
        // Frame j = k - start + 1 should show j * 40 / 30 in integer maths, within one. So j = 1
        // gives 1, j = 15 gives 20 and j = 30 gives 40.
        for (int k = start; k < start + 30; k++) Assert.InRange(values[k], (k - start + 1) * 40 / 30 - 1, (k - start + 1) * 40 / 30 + 1);
        Assert.Equal(40, values[values.Count - 1]);
        Play.Tap("aniLayer/ani_double");
        Assert.True(Play.Printed("[WJUtils] PlayGetFreeRewardVideo _DoubleScore_"));
        Player.Wait(0.6f);
        Assert.False(Active("aniLayer/ani_double"));
        Assert.False(Box("bottomRight/next"));
        Player.Wait(1.1f);
        // After the video the label doubles to 80, but coins rise only by the base 40.
        Assert.Equal("80", Play.Label("ani_frame/num"));
        Assert.Equal(coins + 40, GameProgressDate.Instance.GetCoins());
        Player.Wait(4);
        Assert.Equal("P051", Play.Scene);
        Play.Clean();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void NextGoesHomeAtOnceWithoutCoins(bool homeButton)
    {
        Load("P053");
        // Destroying HomeButton checks that Next still works on a page without one.
        if (!homeButton) Object.DestroyImmediate(Player.Find("HomeButton"));
        int coins = GameProgressDate.Instance.GetCoins();
        Player.Reward(30);
        Player.Wait(3);
        Play.Tap("bottomRight/next");
        // Without a home button the && skips the Find on the destroyed object, so only ani_double
        // is checked.
        Assert.False(Box("aniLayer/ani_double") || homeButton && Box("HomeButton/Button"));
        Player.Wait(0.6f);
        Assert.NotNull(Player.Find("LoadingScene"));
        Player.Wait(3);
        Assert.Equal("P051", Play.Scene);
        Assert.Equal(coins, GameProgressDate.Instance.GetCoins());
        Play.Clean();
    }

    [Fact]
    public void OfflineDoubleTapShowsTheTipAndKeepsTheAmount()
    {
        Load("P071_001", false);
        Player.Reward(30);
        Player.Wait(3.1f);
        Play.Tap("aniLayer/ani_double");
        // Offline, the double tap shows the tip and requests no video. After 3 s the amount, the
        // coins and the page are all unchanged.
        Assert.Equal("请连接网络后再试!", Play.Label("Tips/Label"));
        Assert.False(Play.Printed("PlayGetFreeRewardVideo _DoubleScore_"));
        Player.Wait(3);
        Assert.Equal("30", Play.Label("ani_frame/num"));
        Assert.Equal(0, GameProgressDate.Instance.GetCoins());
        Assert.Equal("P071_001", Play.Scene);
        Play.Clean();
    }
}
