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
    }
}
