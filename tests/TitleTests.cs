/*
 * Drives the title screen, the check-in page and the scene changes between pages, then checks
 * scenes, prefs and the lines the player prints. Restart seeds the check-in prefs before the first
 * scene loads, so a test can choose whether start shows the check-in page P040 or goes straight to
 * the home room. Go changes scenes the way a page does, and Ads weights the ad requests printed so
 * far into one number. Two tests reach into ApplicationScene and PBaseScene statics or private
 * fields to set up or read state the player can't reach by tapping.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TitleTests
{
    /// <summary>A new run whose check-in (and its "shown today" flag) was saved daysAgo days before today.</summary>
    static void Restart(int daysAgo)
    {
        // Does what Play.Start does, with the check-in prefs written after the reset and before
        // the first scene reads them.
        Environment.SetEnvironmentVariable("NETWORK", "on");
        Player.Echo = false;
        Player.Reset();
        DateTime d = DateTime.Today.AddDays(-daysAgo);
        // Writes year/month/day without padding plus "_1", so month 3 and day 7 are written as 3
        // and 7.
        PlayerPrefs.SetString(GameProgressDate.KEY_SIGN_INFO, d.Year + "/" + d.Month + "/" + d.Day + "_1");
        PlayerPrefs.SetInt(GameProgressDate.KEY_RUN_SIGN_TODAY, 1);
        Player.LoadScene(Player.FirstScene);
        Player.Wait(4);
    }

    /// <summary>A scene change as any page starts it, run to its end.</summary>
    static void Go(string scene)
    {
        // Goes through LoadingScene's fade and blank scene, which the 2.5 s wait lets finish.
        LoadingScene.GotoScene(scene);
        Player.Wait(2.5f);
    }

    /// <summary>Ads asked for so far: free-reward-video prompts * 10 + interstitials.</summary>
    static int Ads() { return Play.Count("CallAction_Void 40") * 10 + Play.Count("CallAction_Void 31"); }

    [Fact]
    public void TitlePropsPlayTheirSoundsAndStartOpensTheCheckIn()
    {
        Play.Start();
        Assert.Contains("[sound] effect title", Player.Output);
        Common.PlaySoundEffect3D(Player.Find("panda"), "Common:button");
        Assert.Contains("[sound] 3d common_button", Player.Output);
        // The ball is tapped twice, but the test expects only one click sound and two animation
        // lines.
        foreach (string prop in new[] { "ball", "ball", "bg_bottle", "panda", "text_video_ads", "panda_mama" }) Play.Tap(prop);
        Assert.Equal(1, Play.Count("effect click_ball"));
        Assert.Equal(2, Play.Count("[animation] ball"));
        foreach (string s in new[] { "click_milkbottle", "click_baby", "click_title", "click_mama" })
            Assert.True(Play.Printed("[sound] effect " + s), s);
        Player.Wait(0.25f);
        // After 0.25 s the bottle is partway through its scale animation, between 0.951 and 0.99.
        Assert.InRange(Player.Find("bg_bottle").transform.localScale.x, 0.951f, 0.99f);
        // A fresh run has no check-in saved, so start opens P040.
        Play.Tap("button_start");
        Player.Wait(2.5f);
        Assert.Equal("P040", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void StartSkipsTheCheckInOnlyWhenItWasShownToday()
    {
        // A check-in and flag saved a day ago don't skip it, so start still opens P040.
        Restart(1);
        Play.Tap("button_start");
        Player.Wait(2.5f);
        Assert.Equal("P040", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void SceneChangeFadesOverThePageThroughTheBlankSceneAndRefusesTaps()
    {
        Play.Start();
        Play.Tap("button_start");
        // 0.3 s into the change the scene is still P050 while the cover fades in, with alpha
        // between 0.3 and 0.9.
        Player.Wait(0.3f);
        Assert.Equal("P050", Play.Scene);
        Assert.InRange(Player.Find("LoadingScene/Cover").GetComponent<UITexture>().alpha, 0.3f, 0.9f);
        Assert.NotNull(Player.Tap("ball"));
        // A second change asked for during the first is ignored: the run still ends on P040, not
        // P051.
        LoadingScene.GotoScene("P051");
        Player.Wait(2.2f);
        Assert.Equal("P040", Play.Scene);
        Assert.False(LoadingScene.IsLoading);
        Assert.Null(Player.Find("LoadingScene"));
        Assert.Equal(new[] { "Splash", "P050", "LoadingScene", "LoadingBlankScene", "P040" },
            Player.Output.FindAll(l => l.StartsWith("[scene]")).ConvertAll(l => l.Substring(8)));
        Play.Clean();
    }

    [Fact]
    public void AdPacingSkipsSomePagesAndShowsTheInterstitialEveryFourthEntry()
    {
        Restart(0);
        Play.Tap("button_start");
        Player.Wait(2.5f);
        // P053 and P050 add no ads; the later P051 entry adds one video prompt, so the total
        // becomes 10.
        Go("P053");
        Go("P050");
        Assert.Equal(0, Ads());
        Go("P051");
        Assert.Equal(10, Ads());
        Assert.Equal(0, PBaseScene.mEnterGameCount);
        // Three P001 entries add a prompt each (40) and raise the counter to 3; the fourth adds
        // one interstitial (41) and resets it to 0.
        for (int i = 1; i <= 3; i++) Go("P001");
        Assert.Equal(40, Ads());
        Assert.Equal(3, PBaseScene.mEnterGameCount);
        Go("P001");
        Assert.Equal(41, Ads());
        Assert.Equal(0, PBaseScene.mEnterGameCount);
        for (int i = 1; i <= 3; i++) Go("P002");
        // Three P002 entries and P051 add 31 in all, and the counter is back at 0.
        Go("P051");
        Assert.Equal(72, Ads());
        Assert.Equal(0, PBaseScene.mEnterGameCount);
        Play.Clean();
    }

    [Fact]
    public void BackKeyOpensTheExitDialogOnTheTitleAndLeavesTheCheckIn()
    {
        Play.Start();
        Player.Back();
        // The back key on the title prints one exit request.
        Assert.Equal(1, Play.Count("CallAction_Void 16"));
        Play.Tap("button_start");
        // A back press during the change to P040 adds no further request.
        Player.Back();
        Player.Wait(2.5f);
        Assert.Equal(1, Play.Count("CallAction_Void 16"));
        Assert.Equal("P040", Play.Scene);
        Player.Back();
        Player.Wait(2.5f);
        Assert.Equal("P050", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void BackKeyLeadsFromTheHomeRoomToTheTitleAndFromOtherPagesHome()
    {
        Restart(0);
        Play.Tap("button_start");
        Player.Wait(2.5f);
        Play.Tap("tv");
        Player.Wait(2.5f);
        Assert.Equal("P053", Play.Scene);
        // The second back press falls inside the first change and leaves no trace, so the four
        // LoadingScene lines come from P051, P053, P051 and P050.
        Player.Back();
        Player.Back();
        Player.Wait(2.5f);
        Assert.Equal("P051", Play.Scene);
        Player.Back();
        Player.Wait(2.5f);
        Assert.Equal("P050", Play.Scene);
        Assert.Equal(4, Play.Count("[scene] LoadingScene"));
        Play.Clean();
    }

    [Fact]
    public void HomeButtonLeavesTheCheckInForTheTitleAndStoreButtonHidesOnline()
    {
        Play.Start();
        // The title screen has no home button.
        Assert.False(Player.Find("HomeButton").activeInHierarchy);
        Play.Tap("button_start");
        Player.Wait(2.5f);
        // Online, the check-in page's store button is inactive itself, not just through a parent.
        Assert.False(Player.Find("StoreButton").activeSelf);
        Play.Tap("HomeButton/Button");
        Player.Wait(3);
        Assert.Equal("P050", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void HomeButtonLeadsToTheHomeRoomOrBackToTheGameThatOpenedTheVideoPage()
    {
        Restart(0);
        Play.Tap("button_start");
        Player.Wait(2.5f);
        Assert.False(Player.Find("HomeButton").activeInHierarchy);
        // Loaded directly, without the flag set below, so home leads to P051.
        Player.LoadScene("P071_001");
        Player.Wait(0.5f);
        Play.Tap("HomeButton/Button");
        Player.Wait(3);
        Assert.Equal("P051", Play.Scene);
        Play.Tap("tv");
        Player.Wait(2.5f);
        Play.Tap("HomeButton/Button");
        Player.Wait(3);
        Assert.Equal("P051", Play.Scene);
        Go("P053");
        P051Scene.isEnterP053ByP019 = true; // as the P019 mini-game sets it before opening P053
        Play.Tap("HomeButton/Button");
        Player.Wait(3);
        Assert.Equal("P019", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void StoreButtonShowsOfflineUntilBoughtAndAsksForTheNetwork()
    {
        Play.Start(network: false);
        Play.Tap("button_start");
        Player.Wait(2.5f);
        Play.Tap("StoreButton/Button");
        Assert.Equal("请连接网络后免费解锁!", Play.Label("MessageBox/Label"));
        // OK removes the MessageBox object entirely.
        Play.Tap("MessageBox/OK");
        Player.Wait(0.1f);
        Assert.Null(Player.Find("MessageBox"));
        // Buying GetAll hides the store button within 0.2 s, without tapping anything.
        WJUtils.SetInAppPurchased(StoreTemplate.Tem("GetAll").IapId, true);
        Player.Wait(0.2f);
        Assert.False(Player.Find("StoreButton").activeSelf);
        Play.Clean();
    }

    [Fact]
    public void BannerShowsOnEachPageAndPushesItsAnchorsBehindTheMask()
    {
        Restart(0);
        // Before start, the latest ad line printed ends with HideAds.
        Assert.EndsWith("HideAds", Player.Output.FindLast(l => l.Contains("Ads")));
        Play.Tap("button_start");
        Player.Wait(3.5f);
        Assert.True(Play.Printed("ShowAds 5 -2,-1"));
        Assert.True(Player.Find("AdsMask").activeInHierarchy);
        // The banner pushes the top anchor about 150 pixels down, and on the next page the bottom
        // anchor about 150 up.
        Assert.InRange(Player.Find("UI Root/Screen_Top").GetComponent<UIAnchor>().pixelOffset.y, -151f, -149f);
        Play.Tap("tv");
        // Leaving the page hides the ads at once, before the next page shows them again.
        Assert.EndsWith("HideAds", Player.Output.FindLast(l => l.Contains("Ads")));
        Player.Wait(3.5f);
        Assert.True(Play.Printed("ShowAds 5 -2,-2"));
        Assert.InRange(Player.Find("UI Root/Screen_Bottom").GetComponent<UIAnchor>().pixelOffset.y, 149f, 151f);
        Play.Clean();
    }

    [Fact]
    public void BackgroundSchedulesNotificationsAndALongAbsenceRefreshesOnResume()
    {
        Play.Start();
        Player.Pause();
        // Going to the background schedules the three notification texts, joined by " | " in this
        // order.
        Assert.True(Play.Printed("AddCommonLocalNotifications " + MessageTemplate.Tem("notify:nextday").Text + " | "
            + MessageTemplate.Tem("notify:thirdday").Text + " | " + MessageTemplate.Tem("notify:fourthday").Text));
        Player.Resume();
        Assert.Equal(2, Play.Count("ClearAllLocalNotifications"));
        Assert.Equal(1, Play.Count("UpdateMoreGameData"));
        Player.Pause();
        // Moves the private background time 91 s into the past, so the next resume counts as a
        // long absence and refreshes the game data, checks rating and asks for an interstitial.
        FieldInfo f = typeof(ApplicationScene).GetField("mEnterBackgroundTime", BindingFlags.NonPublic | BindingFlags.Instance);
        f.SetValue(UnityEngine.Object.FindObjectOfType<ApplicationScene>(), DateTime.Now.AddSeconds(-91));
        Player.Resume();
        Assert.Equal(2, Play.Count("UpdateMoreGameData"));
        Assert.Equal(2, Play.Count("CheckRatingOnStartup"));
        Assert.True(Play.Printed("CallAction_Void 31"));
        Play.Clean();
    }
}
