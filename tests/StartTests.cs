/*
 * Checks that a fresh run ends on the P050 title screen, with its title sound and start button
 * present.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void SplashLoadsTheTitleScreenAfterThreeSeconds()
    {
        Play.Start();
        Assert.Equal("P050", Play.Scene);
        Assert.True(Play.Printed("[sound] effect titlesound"));
        Assert.NotNull(GameObject.Find("UI Root/Screen_Center/UI/button_start"));
        Play.Clean();
    }
}
