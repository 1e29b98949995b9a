/*
 * Tests of the LevelComplete and LevelFail scenes, reached by winning or failing in play or by
 * loading LevelComplete directly after presetting PlayerPrefs. Checks cover the shown level
 * number, the saved LevelM1 or LevelM3 value, the AdCountTime counter, printed ad, share and
 * leaderboard lines, and where the Play and Home buttons lead.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Play
{
    static string LevelText => GameObject.Find("LevelText").GetComponent<TextMesh>().text;

    [Fact]
    public void TheWinScreenAdvancesTheLevelAndPlaysTheNext()
    {
        Enter(3);
        // Three spaced throws win mode 3's first level.
        Do("tap", "wait 0.5", "tap", "wait 0.5", "tap", "wait 2");
        Assert.Equal("LevelComplete", Host.scene);
        Assert.Equal("2", LevelText);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelM3"));
        // Each end screen shown adds one to AdCountTime.
        Assert.Equal(1, PlayerPrefs.GetInt("AdCountTime"));
        Assert.Contains("sound: LevelComplete", Said);

        // The interstitial line appears after a further second; unlike on the menu, FaceBook here
        // prints a share line.
        Do("wait 1", "tap MoreGame", "tap FaceBook", "tap LeadGui");
        Assert.Contains("ads: interstitial at levelCom", Said);
        Assert.Contains("more games: shown", Said);
        Assert.Contains("share: asked", Said);
        Assert.Contains("leaderboard: shown", Said);

        Do("tap PlayBtn");
        Assert.Equal("InGameM3", Host.scene);
        Assert.Equal("5", Count);
    }

    [Fact]
    public void TheFailScreenPlaysTheSameLevelAgainOrGoesHome()
    {
        // A fail keeps LevelM1 at 2, so Play restarts the same level.
        PlayerPrefs.SetInt("LevelM1", 2);
        Enter(1, "Cont");
        Do("tap", "tap", "wait 1");
        Assert.Equal("LevelFail", Host.scene);
        Do("wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("AdCountTime"));
        Assert.Contains("ads: interstitial at levelFail", Said);

        Do("tap PlayBtn");
        Assert.Equal("InGameM1", Host.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("LevelM1"));
        Assert.Equal("5", Count);

        // A second fail, then Home, brings the count to two screens.
        Do("tap", "tap", "wait 1", "tap Home");
        Assert.Equal("Menu", Host.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("AdCountTime"));
    }

    [Theory]
    [InlineData(3, "LevelM3", 41)]
    [InlineData(1, "LevelM1", 30)]
    public void TheLastLevelIsReachedThenTheWinScreenKeepsItAndHidesPlay(int mode, string key, int last)
    {
        PlayerPrefs.SetInt("mode", mode);
        PlayerPrefs.SetInt(key, last - 1);
        // Loading the win screen straight from last - 1 advances the level to last and still shows
        // Play.
        Application.LoadLevel("LevelComplete");
        Do("wait 0.1");
        Assert.Equal(last.ToString(), LevelText);
        Assert.NotNull(GameObject.Find("PlayBtn"));

        // Loading it again at the last level keeps last, hides Play and PlayFrame, and only Home
        // remains.
        Application.LoadLevel("LevelComplete");
        Do("wait 0.1");
        Assert.Equal(last.ToString(), LevelText);
        Assert.Equal(last, PlayerPrefs.GetInt(key));
        Do("tap PlayBtn");
        Assert.Contains("PlayBtn is not on screen", Said);
        Assert.Null(GameObject.Find("PlayFrame"));

        Do("tap Home");
        Assert.Equal("Menu", Host.scene);
    }
}
