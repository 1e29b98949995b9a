/*
 * Tests of the menu scene, each starting a fresh host and driving it with Play's commands: taps on
 * named buttons, waits that advance time, and direct calls on Menu.instance. Checks read the scene
 * name, PlayerPrefs keys, the x position of page buttons and the printed output, where ad and
 * service lines are counted with a regex.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// Reads a named object's world x; in these checks an x of 0 marks the button whose page is on
    /// screen.
    /// </summary>
    static float X(string name) => GameObject.Find(name).transform.position.x;

    [Fact]
    public void NewStartsTheChosenModeAtLevelOne()
    {
        PlayerPrefs.SetInt("LevelM3", 7);
        // Mode buttons are not on screen at start, so this tap is refused and the scene stays
        // Menu.
        Do("tap mode3");
        Assert.Contains("mode3 is not on screen", Said);
        Assert.Equal("Menu", Host.scene);

        // Entering with New overwrites the saved level 7 with 1 and stores the chosen mode.
        Enter(3);
        Assert.Equal("InGameM3", Host.scene);
        Assert.Equal(3, PlayerPrefs.GetInt("mode"));
        Assert.Equal(1, PlayerPrefs.GetInt("LevelM3"));
        Assert.Equal("3", Count);
    }

    [Fact]
    public void ContinueLoadsTheSavedLevel()
    {
        PlayerPrefs.SetInt("LevelM1", 4);
        // Cont keeps the saved level 4 rather than resetting it.
        Enter(1, "Cont");
        Assert.Equal("InGameM1", Host.scene);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelM1"));
        Assert.Equal("8", Count);
    }

    [Fact]
    public void BackButtonsGoBackOnePageAndEachReturnRunsTheAdCycle()
    {
        Do("tap PlayBtn", "wait 1", "tap mode2", "wait 1", "tap BackG", "wait 1");
        Assert.Equal(0, X("mode1"));
        Assert.Equal(-20, X("New"));
        Do("tap BackS", "wait 1");
        Assert.Equal(0, X("PlayBtn"));
        Assert.Equal(15, X("mode1"));

        // The start, then three returns: hide, menu ad, menu ad, hide.
        Do("tap PlayBtn", "wait 1", "tap BackS", "wait 1", "tap PlayBtn", "wait 1", "tap BackS", "wait 1");
        Assert.Equal(2, Regex.Matches(Said, "ads: hide banner").Count);
        Assert.Equal(2, Regex.Matches(Said, "ads: interstitial at menu").Count);

        // The same steps when called rather than tapped.
        Do("tap PlayBtn", "wait 1", "tap mode1", "wait 1");
        // Calling the back handlers directly must move the pages exactly as tapping BackG and
        // BackS does.
        Menu.instance.OnBackType();
        Do("wait 1");
        Assert.Equal(0, X("mode1"));
        Menu.instance.OnBackSel();
        Do("wait 1");
        Assert.Equal(0, X("PlayBtn"));

        // On the menu, FaceBook prints no share line, while the other two buttons print theirs.
        Do("tap MoreGame", "tap LeadGui", "tap FaceBook");
        Assert.Contains("more games: shown", Said);
        Assert.Contains("leaderboard: shown", Said);
        Assert.DoesNotContain("share", Said);
    }
}
