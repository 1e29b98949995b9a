/*
 * Checks GameData's saved-progress rules against an empty PlayerPrefs store: the level and player
 * defaults, which unlock strings count, and that best scores and stars are kept per level.
 */
using UnityEngine;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void SavedProgressRules()
    {
        // Reset empties the in-memory PlayerPrefs, so the defaults asserted next come from an
        // empty store.
        Engine.Reset();
        Assert.Equal(1, GameData.GetLevel());
        Assert.Equal(1, GameData.GetCurrentPlayer());

        Assert.True(GameData.IsLevelUnlock(1));
        // Only the exact lowercase "true" unlocks: "True" leaves level 2 locked, as "yes" does for
        // player 2.
        GameData.SetLevelUnLockTo("True", 2);
        Assert.False(GameData.IsLevelUnlock(2));
        GameData.SetLevelUnLockTo("true", 2);
        Assert.True(GameData.IsLevelUnlock(2));
        Assert.False(GameData.IsLevelUnlock(3));

        Assert.True(GameData.IsPlayerUnlock(1));
        GameData.SetPlayerUnLockTo(2, "yes");
        Assert.False(GameData.IsPlayerUnlock(2));
        GameData.SetPlayerUnLockTo(2, "true");
        Assert.True(GameData.IsPlayerUnlock(2));

        Assert.True(GameData.IsStoryAvailable());
        GameData.SetStoryAvailabilityTo("no");
        // Any value other than "false", such as "no", leaves the story available.
        Assert.True(GameData.IsStoryAvailable());
        GameData.SetStoryAvailabilityTo("false");
        Assert.False(GameData.IsStoryAvailable());

        GameData.SetBestScore(3, 50);
        GameData.SetBestScore(4, 70);
        GameData.SetLevelStar(3, 2);
        Assert.Equal(50, GameData.GetBestScore(3));
        Assert.Equal(70, GameData.GetBestScore(4));
        Assert.Equal(0, GameData.GetBestScore(5));
        Assert.Equal(2, GameData.GetLevelStar(3));
        Assert.Equal(0, GameData.GetLevelStar(4));
    }
}
