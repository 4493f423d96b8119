/*
 * Checks a launch with no saved prefs: the update popup and team select open on their own, random
 * and default start unlocked and philadelphia does not, and the first two carousel entries show
 * their requirement text and the new badge.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class StartTests : GameTest {
    [Fact]
    public void FirstLaunchOpensUpdatePopupAndTeamSelectWithRandomAndDefaultUnlocked() {
        Launch();
        Assert.True(Open("Update"));
        Assert.True(Open("PlayerSelect"));
        Assert.True(ObscuredPrefs.GetBool("random"));
        Assert.True(ObscuredPrefs.GetBool("default"));
        Assert.False(ObscuredPrefs.GetBool("philadelphia"));
        // The team select that opens by itself already shows both as unlocked and new.
        Assert.Contains("  text Requirements: PRO 1/34\\nUNLOCKED!", Show());
        Assert.Contains("  image Badge: badge_new", Show());
        Do("click PlayerSelect/Right");
        Assert.Contains("  text Name: TEAM BLUE", Show());
        Assert.Contains("  text Requirements: UNLOCKED!", Show());
        Assert.Contains("  image Badge: badge_new", Show());
    }
}
