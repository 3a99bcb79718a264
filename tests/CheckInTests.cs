/*
 * Drives the daily check-in page P040 as a player would. Run starts a fresh run with a chosen
 * network state and an optional saved check-in, then taps start and waits for P040. Each test then
 * taps collect buttons, advances the simulated clock and checks labels, coins, the saved string
 * and the next scene. Sign and Saved give that string, the date and the streak count as
 * "year/month/day_count". Every test ends with Play.Clean.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Daily check-in (P040): collect, doubled collect, the streak, the seven-day row.</summary>
public class CheckInTests
{
    static string Sign(int daysAgo, int count)
    {
        // Counts back from today, so Sign(0, 4) is today's date with count 4 and Sign(3, 3) is the
        // date three days earlier with count 3; month and day have no leading zero.
        DateTime d = DateTime.Today.AddDays(-daysAgo);
        return d.Year + "/" + d.Month + "/" + d.Day + "_" + count;
    }

    static string Saved() { return PlayerPrefs.GetString(GameProgressDate.KEY_SIGN_INFO); }

    /// <summary>A new run with this check-in saved (null: none); open = tap start and wait for P040.
    /// As Play.Start, but the save is made before the title screen reads it (SignInContaiter keeps it in a static).</summary>
    static void Run(string sign = null, bool network = true, bool open = true)
    {
        // Holds the run's network switch, so it is set ahead of the reset and the first scene
        // load.
        Environment.SetEnvironmentVariable("NETWORK", network ? "on" : "off");
        Player.Echo = false;
        Player.Reset();
        if (sign != null) PlayerPrefs.SetString(GameProgressDate.KEY_SIGN_INFO, sign);
        Player.LoadScene(Player.FirstScene);
        Player.Wait(4);
        if (!open) return;
        Play.Tap("button_start");
        Player.Wait(3);
        Assert.Equal("P040", Play.Scene);
    }

    [Fact]
    public void CollectPaysTheDayThenGoesHome()
    {
        Run();
        Assert.Equal("2500", Play.Label("day_06/labels/coinLabel"));
        Assert.Equal(StringsTemplate.Tem("P040_day7").text, Play.Label("day_06/labels/dayLabel"));
        Assert.Equal(Player.Find("button_collect_double").transform.position, Player.Find("FingerTip").transform.position);
        Play.Tap("button_collect");
        Player.Wait(1);
        Assert.Equal("100", Play.Label("GoldBox/Label"));
        Assert.Equal(2, Play.Count("effect common_button")); // start, collect
        Player.Wait(4);
        Assert.Equal("P051", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void DoubledCollectPaysTwiceAfterTheVideo()
    {
        Run();
        Play.Tap("button_collect_double");
        // The 1.5 s covers the 0.5 s video; by then the button shows text_2, and 200 coins, twice
        // the single 100, have been paid.
        Player.Wait(1.5f);
        Assert.True(Player.Find("button_collect_double/text_2").activeSelf);
        Assert.False(Player.Find("button_collect_double/text").activeSelf);
        Assert.Equal(200, GameProgressDate.Instance.GetCoins());
        Player.Wait(4.5f);
        Assert.Equal("P051", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void OfflineDoubledCollectPaysNothing()
    {
        // With no network the doubled collect plays no video, pays nothing and leaves the player
        // on P040.
        Run(null, false);
        Play.Tap("button_collect_double");
        Player.Wait(4);
        Assert.Equal(0, GameProgressDate.Instance.GetCoins());
        Assert.Equal("P040", Play.Scene);
        Play.Clean();
    }

    [Fact]
    public void OnlyTheFirstCollectPays()
    {
        Run();
        Play.Tap("button_collect_double"); // the video runs 0.5 s
        Play.Tap("button_collect");        // pays before it ends
        Player.Wait(1.5f);
        Assert.NotNull(Player.Tap("button_collect"));
        Assert.Equal(100, GameProgressDate.Instance.GetCoins());
        Assert.Equal(1, Play.Count("effect yeah"));
        Play.Clean();
    }

    [Theory]
    [InlineData(3, 3, 0)]  // a gap: the row still follows the saved count
    [InlineData(1, 6, 0)]  // the wrap at seven
    public void CollectSavesTheStreak(int daysAgo, int count, int saved)
    {
        // The rows trace as follows. (3, 3, 0) marks day_00 to day_02 as signed and day_03 as
        // today, then saves today with count 0 and pays Coin_04. (1, 6, 0) marks day_06 as today,
        // also saves count 0 and pays Coin_07.
        Run(Sign(daysAgo, count));
        for (int i = 0; i < 7; i++)
        {
            // Cells below the saved count show Signed_Yes and the cell at the count shows
            // Signed_Today, whatever the gap in days.
            Assert.Equal(i < count, Player.Find("day_0" + i + "/Signed_Yes").activeSelf);
            Assert.Equal(i == count, Player.Find("day_0" + i + "/Signed_Today").activeSelf);
        }
        Play.Tap("button_collect");
        Player.Wait(1);
        Assert.Equal(Sign(0, saved), Saved());
        Assert.Equal(SignRewardsTemplate.Tem("Coin_0" + (count + 1)).Number, GameProgressDate.Instance.GetCoins());
        Play.Clean();
    }

    [Fact]
    public void SameDayStartGoesStraightHome()
    {
        Run();
        Play.Tap("button_collect");
        Player.Wait(6);
        Player.Back();
        Player.Wait(3);
        Assert.Equal("P050", Play.Scene);
        Play.Tap("button_start");
        Player.Wait(3);
        Assert.Equal("P051", Play.Scene);
        // P040 is logged as loaded once in the run, since a second start on the same day skips the
        // check-in.
        Assert.Equal(1, Play.Count("[scene] P040"));
        Play.Clean();
    }

    [Fact]
    public void CreateSignInUIStoresTheCheckInUnlessDoneToday()
    {
        bool called = false;
        Run(null, true, false);
        SignInManager manager = new GameObject("SignIn").AddComponent<SignInManager>();
        // With no saved check-in it returns the existing manager, does not call the callback and
        // saves today with count 1.
        Assert.Same(manager, SignInManager.CreateSignInUI(() => called = true));
        Assert.False(called);
        Assert.Equal(Sign(0, 1), Saved());
        // If a check-in for today is already saved, it calls the callback and leaves the save as
        // it was.
        Run(Sign(0, 4), true, false);
        SignInManager.CreateSignInUI(() => called = true);
        Assert.True(called);
        Assert.Equal(Sign(0, 4), Saved());
        Play.Clean();
    }
}
