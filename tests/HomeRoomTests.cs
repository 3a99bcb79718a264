/*
 * Tests the home room P051 in one of two ways: by walking the real path from the title through
 * check-in, or by calling Play.Start, seeding PlayerPrefs or WJUtils state and then Enter, so that
 * the room reads the seeded values on its first load. Tests tap named objects, advance the
 * simulated clock and check visibility, the scroll offset, logged lines and the current scene.
 * TvAndBack leaves for P053 and comes back, so a second entry can be tested. Every test ends with
 * Play.Clean.
 */
using Spine.Unity;
using UnityEngine;
using Xunit;

/// <summary>Home room P051 (icons, props, gift box, board, scroll), reward-video page P053, promotion page P054.</summary>
public class HomeRoomTests
{
    // Title -> check-in -> collect -> P051, ready for taps (the entry scroll ends 2.6 s later).
    static void Home(bool network = true) { Play.Start(network); Enter(); }

    static void Enter()
    {
        Play.Tap("button_start");
        Player.Wait(4);
        Play.Tap("button_collect");
        Player.Wait(5.5f);
    }

    // Out to P053 by the TV and back home, to the end of the entry scroll.
    static void TvAndBack()
    {
        Play.Tap("tv");
        Player.Wait(3);
        Play.Tap("HomeButton/Button");
        // The 5.6 s covers the trip home plus the 2.6 s entry scroll, so X then reads the settled
        // position.
        Player.Wait(5.6f);
        Assert.Equal("P051", Play.Scene);
    }

    static bool Shown(string name) { return Player.Find(name).activeSelf; }

    /// <summary>
    /// The ScrollLayer's local x is the room's horizontal scroll offset; it sits near 0 once the
    /// entry scroll ends.
    /// </summary>
    static float X { get { return Player.Find("ScrollLayer").transform.localPosition.x; } }

    [Fact]
    public void OnlineEveryIconIsOpenAndOpensItsPageButTheP054IconIsHidden()
    {
        Home();
        Assert.False(Shown("icon_p054"));
        foreach (IconItem icon in Object.FindObjectsOfType<IconItem>())
            Assert.Equal(IconItem.State.Normal, icon.CurState);
        Assert.False(Shown("icon_p001/lock"));
        Play.Tap("icon_p001");
        Player.Wait(3);
        Assert.Equal("P001", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void OfflineALockedIconShowsItsLockAndTheMessageBoxAFreeOneOpens()
    {
        Home(false);
        Assert.True(Shown("icon_p001/lock"));
        Assert.False(Shown("icon_p002/lock"));
        Play.Tap("icon_p001");
        Assert.Equal("请连接网络后免费解锁!", Play.Label("MessageBox/Label"));
        Assert.Equal("P051", Play.Scene);
        Play.Tap("MessageBox/OK");
        Play.Tap("icon_p002");
        Player.Wait(3);
        Assert.Equal("P002", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void OfflineAnIconBoughtOrUnlockedByVideosOpensWhileTheRoomIsOpen()
    {
        Home(false);
        // The purchase and the video flag are set while the room is open. After 0.2 s the locks
        // have refreshed: p001 and p004 open and p005 stays locked.
        WJUtils.SetInAppPurchased(StoreTemplate.Tem("CarWash").IapId, true);
        PlayerPrefs.SetInt("VIDEO_ElephantShower_GetFree", 1);
        Player.Wait(0.2f);
        Assert.False(Shown("icon_p001/lock"));
        Assert.False(Shown("icon_p004/lock"));
        Assert.True(Shown("icon_p005/lock"));
        Play.Tap("icon_p004");
        Player.Wait(3);
        Assert.Equal("P004", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void ACostedLockedIconStaysLockedOnlineAndATapDoesNothing()
    {
        Home();
        // Raising Costed on the template locks p001 even online, and a tap then neither loads a
        // page nor shows the message box.
        ScrollItemTemplate.Tem("Icon_P001").Costed = 10;
        Player.Wait(0.2f);
        Assert.True(Shown("icon_p001/lock"));
        Play.Tap("icon_p001");
        Player.Wait(3);
        Assert.Equal("P051", Play.Scene);
        Assert.Null(Player.Find("MessageBox"));
        Play.Clean();
    }

    [Fact]
    public void EntryScrollsWithTheVoiceLineTheArrowsMoveTheBarAndSodaAndBowlPlay()
    {
        Home();
        Player.Wait(2.6f);
        Assert.True(Play.Printed("[sound] effect vo-girl-take-care-of-little-lu"));
        UIScrollBar bar = Player.Find("ScrollBar").GetComponent<UIScrollBar>();
        // After the entry scroll the bar sits at 0.32975. Each arrow tap moves it by 0.1 within
        // 0.6 s, here to 0.42975 and back again.
        Assert.Equal(0.32975f, bar.value, 4);
        Assert.InRange(X, -1, 1);
        Play.Tap("RightButton");
        Player.Wait(0.6f);
        Assert.Equal(0.42975f, bar.value, 4);
        Play.Tap("LeftButton");
        Player.Wait(0.6f);
        Assert.Equal(0.32975f, bar.value, 4);
        Play.Tap("soda");
        Play.Tap("bowl");
        Assert.True(Play.Printed("[animation] soda") && Play.Printed("[animation] bowl"));
        Play.Clean();
    }

    [Fact]
    public void ReEntryRestoresTheScrollPosition()
    {
        Home();
        Player.Wait(2.6f);
        for (int i = 0; i < 3; i++)
        {
            Play.Tap("RightButton");
            Player.Wait(0.6f);
        }
        float saved = X;
        // Three right taps starting near 0 bring ScrollLayer to about -1200, roughly -400 per tap.
        Assert.InRange(saved, -1201, -1199);
        TvAndBack();
        Assert.InRange(X, saved - 1, saved + 1);
        Play.Clean();
    }

    [Fact]
    public void FirstFinishedGameRegistersNotificationsSecondOffersRatingFirstLaunchCleared()
    {
        Play.Start();
        // With a count of 1 the first entry registers notifications and offers no rating. Raising
        // the count to 2 before re-entry brings the rating offer, and the registration is not
        // repeated.
        PlayerPrefs.SetInt(GameProgressDate.KEY_COMPLETE_GAME_COUNT, 1);
        Enter();
        Assert.True(Play.Printed("[WJUtils] RegisterNotification"));
        Assert.False(Play.Printed("FirstTimeRating"));
        Assert.False(GameProgressDate.Instance.IsFirstLanuchGame());
        PlayerPrefs.SetInt(GameProgressDate.KEY_COMPLETE_GAME_COUNT, 2);
        TvAndBack();
        Assert.Equal(1, Play.Count("RegisterNotification"));
        Assert.True(Play.Printed("[WJUtils] FirstTimeRating"));
        Play.Clean();
    }

    [Fact]
    public void GiftBoxIdlesWithTheSpecialEvery4thOr5thTimeAndATapClicksThenOpensP053()
    {
        Home();
        SkeletonAnimation ani = Player.Find("box/ani").GetComponent<SkeletonAnimation>();
        // Polls one frame at a time, for at most 200 frames, until the special animation starts.
        for (int i = 0; i < 200 && ani.AnimationName != "aniSpecial"; i++)
            Player.Wait(Player.FrameTime);
        // Each idle pass logs "playSpecIndex <count> <InvertTimes>"; the special follows count InvertTimes + 1.
        int n = Play.Count("playSpecIndex");
        // With InvertTimes at n - 1 the special follows pass n; for example, 3 gives the special
        // on the 4th pass. The last log line ends with n and n - 1 separated by three spaces.
        Assert.InRange(n, 4, 5);
        Assert.EndsWith(n + "   " + (n - 1), Player.Output.FindLast(l => l.Contains("playSpecIndex")));
        Player.Wait(1.6f);
        Assert.Equal("aniIdle", ani.AnimationName);
        Play.Tap("box");
        Assert.Equal("aniClick", ani.AnimationName);
        // The tap plays aniClick at once, and the scene stays P051 through 0.9 s before reaching
        // P053 within 3 s more.
        Player.Wait(0.9f);
        Assert.Equal("P051", Play.Scene);
        Player.Wait(3);
        Assert.Equal("P053", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void ToiletOpensP023AndTheTvIsOffWhenAdsAreRemoved()
    {
        Play.Start();
        WJUtils.SetAdsRemoved(true);
        Enter();
        // With ads removed the TV is off and Player.Tap gives a non-null result for it, while the
        // toilet still opens P023.
        Assert.NotNull(Player.Tap("tv"));
        Play.Tap("bg_toilet");
        Player.Wait(3);
        Assert.Equal("P023", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void BoardShowsAchievedTrophiesAndTheScreenFadesToThePopup()
    {
        Play.Start();
        // The achievement key is KEY_ACHIEVE_PREFIX plus the trophy name. It is set before Enter,
        // so the board shows only award_02.
        PlayerPrefs.SetInt(GameProgressDate.KEY_ACHIEVE_PREFIX + "award_02", 1);
        Enter();
        Assert.True(Shown("bg_board/award/award_02"));
        Assert.False(Shown("bg_board/award/award_01"));
        Play.Tap("bg_board");
        Player.Wait(0.2f);
        // At 0.2 s only the fade is up; by 0.7 s the Achievement popup shows the same trophy.
        Assert.NotNull(Player.Find("ScreenFade"));
        Assert.Null(Player.Find("Achievement"));
        Player.Wait(0.5f);
        Assert.True(Shown("Achievement/Trophies/award_02"));
        Assert.False(Shown("Achievement/Trophies/award_01"));
        Play.Clean();
    }

    [Fact]
    public void RewardVideoPays50CoinsHalfASecondAfterItWithStarsAndCheer()
    {
        Home();
        Play.Tap("tv");
        Player.Wait(3);
        int coins = GameProgressDate.Instance.GetCoins();
        Play.Tap("button_play");
        Player.Wait(0.9f);
        // The pay lands between 0.9 s and 1.2 s after the play tap, and the gold label then reads
        // 50 higher.
        Assert.Equal(coins, GameProgressDate.Instance.GetCoins());
        Player.Wait(0.3f);
        Assert.Equal((coins + 50).ToString(), Play.Label("GoldBox/Label"));
        Assert.True(Play.Printed("[particles] fivestar_p040") && Play.Printed("[sound] effect yeah"));
        Play.Clean();
    }

    [Fact]
    public void RewardVideoOfflineShowsTips1()
    {
        Home(false);
        Play.Tap("tv");
        Player.Wait(3);
        Play.Tap("button_play");
        // Offline, the play button shows Tips_1 at once and requests no video.
        Assert.Equal(StringsTemplate.Tem("Tips_1").text, Play.Label("Tips/Label"));
        Assert.False(Play.Printed("PlayGetFreeRewardVideo"));
        Play.Clean();
    }

    [Fact]
    public void PromotionPageOpensTheCrossPromotionAfter03Seconds()
    {
        Play.Start();
        Player.LoadScene("P054");
        Player.Wait(0.2f);
        // P054 is loaded directly; the promotion call is absent at 0.2 s and logged by 0.4 s.
        Assert.False(Play.Printed("NativeGamePromotion"));
        Player.Wait(0.2f);
        Assert.True(Play.Printed("[WJUtils] NativeGamePromotion"));
        Play.Clean();
    }
}
