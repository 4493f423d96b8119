// The unlock rules of PlayerUnlocker: after a run, and on the live unlocker for the rules a
// one-touchdown run cannot reach.
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class UnlockTests : GameTest {
    /// <summary>
    /// None of these teams may unlock from the first progress given in the rule test.
    /// </summary>
    static readonly string[] Locked = { "philadelphia", "washington", "atlanta", "tampabay", "chicago", "tdhero" };

    /// <summary>
    /// Writes the saved stats that PlayerUnlocker reads. lastRun and lastLastRun are the scores of
    /// the two most recent runs, which the two-runs-in-a-row rules compare.
    /// </summary>
    static void Progress(int best, int total, int games, int lastRun, int lastLastRun) {
        ObscuredPrefs.SetBool("BugfixUnlock", true);
        ObscuredPrefs.SetInt("HighScore", best);
        ObscuredPrefs.SetInt("TotalScore", total);
        ObscuredPrefs.SetInt("GamesPlayed", games);
        ObscuredPrefs.SetInt("LastRunScore", lastRun);
        ObscuredPrefs.SetInt("LastLastRunScore", lastLastRun);
    }

    static bool Unlocked(string team) { return ObscuredPrefs.GetBool(team); }

    [Fact]
    public void AGameOverUnlocksTheTeamsWhoseBestTotalOrGamesPlayedIsReached() {
        LaunchReturning(() => Progress(4, 15, 24, 0, 0));
        // One short run adds to these stats before GameOver runs the unlock check.
        Do("click MainMenu/Play", "touch 1080 1100", "wait 2", "key escape");
        Assert.True(Open("GameOver"));
        Assert.True(Unlocked("philadelphia"));
        Assert.True(Unlocked("washington"));
        Assert.True(Unlocked("atlanta"));
        Assert.True(Unlocked("chicago"));
        // A newly unlocked team is marked new, and the global NewUnlock flag is also set.
        Assert.True(ObscuredPrefs.GetBool("chicago_isNew"));
        Assert.True(ObscuredPrefs.GetBool("NewUnlock"));
        Assert.False(Unlocked("carolina"));
        Assert.False(Unlocked("newyork2"));
        // tampabay stays locked here because both recent run scores are 0.
        Assert.False(Unlocked("tampabay"));
    }

    [Fact]
    public void EachRuleNeedsItsOwnThresholdTwiceInARowBothRunsAndTheSecretTeamALike() {
        // With best 1, total 14, 23 games and recent runs of 5 and 4, none of the teams in Locked
        // unlocks.
        LaunchReturning(() => Progress(1, 14, 23, 5, 4));
        PlayerUnlocker unlocker = PlayerUnlocker.GetInstance();
        unlocker.CheckTeamUnlocks();
        foreach (string team in Locked) Assert.False(Unlocked(team), team);

        // Setting both recent runs to 5 with best 20 reaches newengland and tampabay but not
        // jacksonville or chicago. tdhero still waits for Liked.
        Progress(20, 0, 0, 5, 5);
        unlocker.CheckTeamUnlocks();
        Assert.True(Unlocked("newengland"));
        Assert.True(Unlocked("tampabay"));
        Assert.False(Unlocked("jacksonville"));
        Assert.False(Unlocked("chicago"));
        Assert.False(Unlocked("tdhero"));

        ObscuredPrefs.SetBool("Liked", true);
        unlocker.CheckTeamUnlocks();
        Assert.True(Unlocked("tdhero"));
    }

    [Fact]
    public void TheAwayKitUnlocksAt15TouchdownsForTheDefaultTeamAnd100ForTheOthers() {
        LaunchReturning(() => {
            ObscuredPrefs.SetString("CurrentPlayer", "philadelphia");
            ObscuredPrefs.SetInt("Touchdownsphiladelphia", 99);
            ObscuredPrefs.SetInt("Touchdownsdefault", 14);
        });
        PlayerUnlocker unlocker = PlayerUnlocker.GetInstance();
        // philadelphia at 99 touchdowns is one short of its 100 threshold; at 100 its away kit
        // unlocks.
        unlocker.CheckAwayUnlocks();
        Assert.False(ObscuredPrefs.GetBool("philadelphia_away_unlocked"));
        ObscuredPrefs.SetInt("Touchdownsphiladelphia", 100);
        unlocker.CheckAwayUnlocks();
        Assert.True(ObscuredPrefs.GetBool("philadelphia_away_unlocked"));

        ObscuredPrefs.SetString("CurrentPlayer", "default");
        unlocker.CheckAwayUnlocks();
        // default at 14 touchdowns is one short of 15.
        Assert.False(ObscuredPrefs.GetBool("default_away_unlocked"));
        // This run scores one touchdown for default, which brings it to 15. GameOver then unlocks
        // the away kit and marks it new.
        Do("click MainMenu/Play", "touch 540 1900", "touch 1080 1100", "wait 2", "key escape");
        Assert.Equal(15, ObscuredPrefs.GetInt("Touchdownsdefault"));
        Assert.True(ObscuredPrefs.GetBool("default_away_unlocked"));
        Assert.True(ObscuredPrefs.GetBool("default_isNewAway"));
        // The two unlocked away kits are philadelphia's and default's.
        Assert.Equal(2, unlocker.GetUnlockedAwaysAmount());
    }

    [Fact]
    public void UnlockAllUnlocksEveryTeamAndKitAndTheCountsShowOnTheRandomEntries() {
        LaunchReturning(() => ObscuredPrefs.SetBool("IsRandom", true));
        Do("click MainMenu/Teams");
        // With random and default unlocked the count reads 1, so the random entry is not counted
        // among the 34.
        Assert.Equal("PRO 1/34\nUNLOCKED!", TextAt("PlayerSelect/Requirements"));
        Do("key escape");

        PlayerUnlocker unlocker = PlayerUnlocker.GetInstance();
        // UnlockAll also sets AdsRemoved.
        unlocker.UnlockAll();
        Assert.True(ObscuredPrefs.GetBool("AdsRemoved"));
        foreach (string team in PlayerUnlocker.IDs) Assert.True(Unlocked(team), team);
        Do("click MainMenu/Teams");
        Assert.Equal("PRO 34/34\nUNLOCKED!", TextAt("PlayerSelect/Requirements"));
        Do("key escape", "click MainMenu/College");
        Assert.Equal("COLLEGE 28/28\nUNLOCKED!", TextAt("PlayerSelectCollege/Requirements"));
        // The college carousel has 29 entries, one more than its 28 counted teams.
        Assert.Equal(29, Commands.Find("PlayerSelectCollege/Players").transform.childCount);
        // The 34 pro kits plus the 28 college kits make 62, so the 63rd flag is the extra one
        // noted beside this assertion.
        Assert.Equal(63, unlocker.GetUnlockedAwaysAmount());      // random's away flag counts too
    }
}
