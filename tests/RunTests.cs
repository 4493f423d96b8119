// A run, pause and game over, through the main scene and the start's commands.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class RunTests : GameTest {
    /// <summary>
    /// Screen points for the touch command: the tests expect the first to lead to a touchdown and
    /// the second into a tackle.
    /// </summary>
    const string Touchdown = "touch 540 1900";
    const string Tackle = "touch 1080 1100";

    /// <summary>
    /// The bool from GetFloat is asserted so a parameter name the mixer does not expose fails
    /// rather than reading 0.
    /// </summary>
    static float Mixer(string channel) {
        AudioMixer mixer = AudioManager.GetInstance().audioMixer;
        Assert.True(mixer.GetFloat(channel, out float value));
        return value;
    }

    /// <summary>
    /// Name of the sprite currently set on the UI Image at the path.
    /// </summary>
    static string Sprite(string path) {
        return Commands.Find(path).GetComponent<UnityEngine.UI.Image>().sprite.name;
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object counts as shown only when its parents are active too.
    /// </summary>
    static bool Active(string path) { return Commands.Find(path).activeInHierarchy; }

    /// <summary>A whole run: play, score that many touchdowns (0 or 1), get tackled, back.</summary>
    static void PlayRun(int touchdowns) {
        Do("click MainMenu/Play");
        // Any positive count scores exactly one touchdown, since the touchdown touch is sent once;
        // lift releases the finger before escape ends the run on the tackled screen.
        if (touchdowns > 0) Do(Touchdown, "wait 2");
        Do(Tackle, "wait 1", "lift", "key escape");
    }

    // ------------------------------------------------------------------ a run

    [Fact]
    public void ARunScoresATouchdownAndBackOnTheTackledScreenEndsIt() {
        LaunchReturning();
        Do("click MainMenu/Play");
        Assert.True(Open("InGame"));
        Assert.False(Open("MainMenu"));

        // The touchdown is expected to bring up the Score screen, which hides itself again during
        // the 1.5 second wait.
        Do(Touchdown);
        Assert.True(Open("Score"));
        Assert.Equal("TOUCHDOWN!", TextAt("Score/Title"));
        Do("wait 1.5");
        Assert.False(Open("Score"));

        Do(Tackle, "wait 1");
        Assert.True(Open("Tackled"));

        // Escape on the tackled screen ends the run, closing both the tackled and the in-game
        // screens and showing GameOver.
        Do("key escape");
        Assert.True(Open("GameOver"));
        Assert.False(Open("Tackled"));
        Assert.False(Open("InGame"));
        Assert.Equal("1", TextAt("GameOver/Touchdowns"));
    }

    [Fact]
    public void TheFingerSteersThePlayerOnlyDuringTheRunKeptTouchDistanceAboveIt() {
        // The callback saves a finger distance of 2 for this launch.
        LaunchReturning(() => ObscuredPrefs.SetFloat("FingerDistance", 2f));
        Transform player = MainScene.Player.transform;
        Transform cam = Camera.main.transform;
        Vector3 start = player.position;

        // Before Play, a touch must leave the player where it is.
        Do("touch 540 400");
        Assert.Equal(start, player.position);

        Do("click MainMenu/Play", "wait 1");
        // Converts the touched screen point to world space; the player must sit about 2 units
        // above the finger (1.9 to 2.05) and match its x to 2 decimal places.
        Vector3 finger = Camera.main.ScreenToWorldPoint(new Vector3(540f, 400f, 0f));
        Assert.InRange(player.position.y - finger.y, 1.9f, 2.05f);
        Assert.Equal(finger.x, player.position.x, 2);
        float camY = cam.position.y;
        Do("wait 1");
        // The camera is expected to keep rising while the run goes on.
        Assert.True(cam.position.y > camY);

        Do(Tackle, "wait 1");
        Assert.True(Open("Tackled"));
        Vector3 tackledAt = player.position;
        // Once tackled, the touchdown touch must neither move the player nor score.
        Do("touch 540 1900", "wait 1");
        Assert.Equal(tackledAt, player.position);
        Assert.False(Open("Score"));
    }

    [Fact]
    public void RecordingStartsASecondIntoARunUnlessDisabled() {
        LaunchReturning();
        Do("click MainMenu/Play");
        // Recording is expected not to start on the Play click itself but within the following
        // half second.
        Assert.False(Printed("PHONE: Everyplay starts recording"));
        Do("wait 0.5");
        Assert.True(Printed("PHONE: Everyplay starts recording"));

        // The second half can only pass if the relaunch starts with a fresh log, since the first
        // half already printed the recording line.
        LaunchReturning(() => ObscuredPrefs.SetBool("DisableRecording", true));
        Do("click MainMenu/Play", "wait 2");
        Assert.True(Open("InGame"));
        Assert.False(Printed("PHONE: Everyplay starts recording"));
    }

    // ------------------------------------------------------------------ pause

    [Fact]
    public void BackPausesTheRunAndResumeRestoresTimeAndSound() {
        LaunchReturning();
        // Escape during a run pauses it: time stops and both channels drop to -100, yet the saved
        // sfx preference stays "true", so pausing does not change the player's setting.
        Do("click MainMenu/Play", "key escape");
        Assert.True(Open("Pause"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(-100f, Mixer("SfxVolume"));
        Assert.Equal(-100f, Mixer("MusicVolume"));
        Assert.Equal("true", PlayerPrefs.GetString("sfx"));

        // Resume is expected to restore time scale 1 and both channels to 0.
        Do("click Pause/Resume");
        Assert.False(Open("Pause"));
        Assert.True(Open("InGame"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, Mixer("SfxVolume"));
        Assert.Equal(0f, Mixer("MusicVolume"));
    }

    [Fact]
    public void PauseTogglesAreSavedAndResumeKeepsAMutedChannelSilent() {
        LaunchReturning();
        RectTransform skills = (RectTransform)Commands.Find("SlowMoSkills/Skills").transform;
        // Sound and hand are toggled from the pause screen and are expected to be saved the same
        // way as on the options screen.
        Do("click MainMenu/Play", "click InGame/Pause", "click Pause/Sound", "click Pause/Hand");
        Assert.Equal("sfx_off", Sprite("Pause/Sound/Icon"));
        Assert.Equal("false", PlayerPrefs.GetString("sfx"));
        Assert.Equal("LEFT HANDED", TextAt("Pause/Hand/Label"));
        Assert.Equal("hand_left", Sprite("Pause/Hand/Icon"));
        Assert.True(ObscuredPrefs.GetBool("LeftHanded"));
        Assert.Equal(0f, skills.anchorMin.x);

        // Escape on Pause resumes: the muted sfx channel stays at -100 while music, still on,
        // returns to 0.
        Do("key escape");
        Assert.False(Open("Pause"));
        Assert.Equal(-100f, Mixer("SfxVolume"));
        Assert.Equal(0f, Mixer("MusicVolume"));

        // Pausing again, music is muted while sound and hand are turned back, so the channels end
        // the other way round.
        Do("key escape", "click Pause/Music", "click Pause/Sound", "click Pause/Hand");
        Assert.Equal("music_off", Sprite("Pause/Music/Icon"));
        Assert.Equal("sfx_on", Sprite("Pause/Sound/Icon"));
        Assert.Equal("false", PlayerPrefs.GetString("music"));
        Assert.Equal("true", PlayerPrefs.GetString("sfx"));
        Assert.Equal("RIGHT HANDED", TextAt("Pause/Hand/Label"));
        Assert.Equal(1f, skills.anchorMin.x);

        // After resume only the music channel stays silent.
        Do("click Pause/Resume");
        Assert.Equal(0f, Mixer("SfxVolume"));
        Assert.Equal(-100f, Mixer("MusicVolume"));
    }

    // ------------------------------------------------------------------ game over

    [Fact]
    public void GameOverSavesTheRunAndShowsThisRunAndTheBest() {
        // Saved before the run: 5 games, total 14, best 3, last run 2, 7 gift touchdowns and 14
        // touchdowns with the default team.
        LaunchReturning(() => {
            ObscuredPrefs.SetBool("BugfixUnlock", true);
            ObscuredPrefs.SetInt("GamesPlayed", 5);
            ObscuredPrefs.SetInt("TotalScore", 14);
            ObscuredPrefs.SetInt("HighScore", 3);
            ObscuredPrefs.SetInt("LastRunScore", 2);
            ObscuredPrefs.SetInt("GiftTDs", 7);
            ObscuredPrefs.SetInt("Touchdownsdefault", 14);
        });
        // One touchdown: games 5 to 6, total 14 to 15, best stays 3 because 1 is below 3, last run
        // 2 moves to LastLastRunScore and 1 becomes LastRunScore, gifts 7 to 8, team touchdowns 14
        // to 15.
        PlayRun(1);

        Assert.True(Open("GameOver"));
        Assert.Equal("1", TextAt("GameOver/Touchdowns"));
        Assert.Equal("3", TextAt("GameOver/Best"));
        Assert.Equal(6, ObscuredPrefs.GetInt("GamesPlayed"));
        Assert.Equal(15, ObscuredPrefs.GetInt("TotalScore"));
        Assert.Equal(3, ObscuredPrefs.GetInt("HighScore"));
        Assert.Equal(2, ObscuredPrefs.GetInt("LastLastRunScore"));
        Assert.Equal(1, ObscuredPrefs.GetInt("LastRunScore"));
        Assert.Equal(8, ObscuredPrefs.GetInt("GiftTDs"));
        Assert.Equal(15, ObscuredPrefs.GetInt("Touchdownsdefault"));
        // At 15 team touchdowns atlanta and default_away_unlocked are expected to be set, but
        // washington not.
        Assert.True(ObscuredPrefs.GetBool("atlanta"));
        Assert.True(ObscuredPrefs.GetBool("default_away_unlocked"));
        Assert.False(ObscuredPrefs.GetBool("washington"));

        // PlayAgain is expected to go back to the main menu rather than start a run.
        Do("click GameOver/PlayAgain");
        Assert.True(Open("MainMenu"));
        Assert.False(Open("GameOver"));
        // Skip on the tackled screen ends the run as escape does; the previous run's 1 shifts to
        // LastLastRunScore and games reach 7.
        Do("click MainMenu/Play", Touchdown, "wait 2", Tackle, "wait 1", "click Tackled/Skip");
        Assert.Equal("1", TextAt("GameOver/Touchdowns"));
        Assert.Equal(1, ObscuredPrefs.GetInt("LastLastRunScore"));
        Assert.Equal(7, ObscuredPrefs.GetInt("GamesPlayed"));
    }

    [Fact]
    public void BadgeLevelsRiseAtTwentyFortySixtyEightyAndAHundredTeamTouchdowns() {
        // team touchdowns before a run without touchdowns, badge saved before -> badge sprite or GET UP
        var cases = new (int touchdowns, int savedBadge, string title, int badge)[] {
            (19, 0, "GET UP", 0), (20, 0, "badge_mvp", 1), (39, 1, "GET UP", 1), (40, 1, "badge_superstar", 2),
            (60, 1, "badge_champion", 3), (80, 3, "badge_legend", 4), (100, 4, "badge_halloffame", 5),
            (150, 5, "GET UP", 5) };
        // Each case relaunches with its own team touchdowns and saved badge and plays a run
        // without touchdowns, so the run leaves the count unchanged.
        foreach (var c in cases) {
            LaunchReturning(() => {
                ObscuredPrefs.SetInt("Touchdownsdefault", c.touchdowns);
                ObscuredPrefs.SetInt("defaultBadge", c.savedBadge);
            });
            PlayRun(0);
            Assert.True(Open("GameOver"));
            // Exactly one of GetUp and Badge must be shown, and the title is read from whichever
            // is active; (39, 1) stays GET UP at badge 1, (60, 1) jumps straight to badge 3, and
            // (150, 5) shows GET UP again.
            bool getUp = Active("GameOver/GetUp");
            Assert.True(getUp != Active("GameOver/Badge"), c.touchdowns + " touchdowns: one title");
            Assert.Equal(c.title, getUp ? TextAt("GameOver/GetUp/Label") : Sprite("GameOver/Badge"));
            Assert.Equal(c.badge, ObscuredPrefs.GetInt("defaultBadge"));
        }
    }

    [Fact]
    public void TheRatePopupShowsEveryThirteenGamesFromTheFourthUntilRated() {
        // games played before the run, rated already -> popup after it
        var cases = new (int played, bool rated, bool popup)[] {
            (2, false, false), (3, false, true), (4, false, false), (16, false, true), (15, false, false),
            (16, true, false), (29, false, true) };
        // GamesPlayed becomes played + 1 after the run: 3 to 4 shows the popup, 16 to 17 is 4 + 13
        // and 29 to 30 is 4 + 26, while 4 to 5, 15 to 16 and a rated 16 to 17 do not.
        foreach (var c in cases) {
            LaunchReturning(() => {
                ObscuredPrefs.SetInt("GamesPlayed", c.played);
                ObscuredPrefs.SetBool("Rated", c.rated);
            });
            PlayRun(0);
            Assert.True(Open("GameOver"));
            Assert.True(c.popup == Active("GameOver/RatePopUp"), "after game " + (c.played + 1));
        }

        // The last case (29, not rated) left the popup open, so Rate is clicked on that same
        // screen.
        Do("click GameOver/RatePopUp/Rate");
        Assert.True(Printed("PHONE OPENS: https://play.google.com/store/apps/details?id=com.ixbedor.touchdownhero2"));
        Assert.True(ObscuredPrefs.GetBool("Rated"));
        Assert.False(Active("GameOver/RatePopUp"));
    }

    [Fact]
    public void GameOverButtonsReachTheirScreensAndRemoveAdsGivesWayToMoreGames() {
        LaunchReturning();
        PlayRun(0);
        // Without AdsRemoved the RemoveAds button is shown in place of MoreGames.
        Assert.True(Active("GameOver/RemoveAds"));
        Assert.False(Active("GameOver/MoreGames"));

        Do("click GameOver/Share");
        Assert.True(Printed("PHONE SHARE SHEET"));
        GooglePlayGames.PlayGamesPlatform.AddTestAccount();
        Do("click GameOver/Leaderboards", "click GameOver/Achievements");
        Assert.True(Printed("PHONE: Google Play Games shows the leaderboards"));
        Assert.True(Printed("PHONE: Google Play Games shows the achievements"));
        // RemoveAds starts a store purchase; the wait lets the store answer before Teams is
        // clicked.
        Do("click GameOver/RemoveAds");
        Assert.True(Printed("STORE: purchase of com.ixbedor.touchdownhero2.removeads started"));
        Do("wait 1", "click GameOver/Teams");
        Assert.True(Open("PlayerSelect"));

        // With ads removed, MoreGames is expected to show instead and open the store listing.
        LaunchReturning(() => ObscuredPrefs.SetBool("AdsRemoved", true));
        PlayRun(0);
        Assert.False(Active("GameOver/RemoveAds"));
        Do("click GameOver/MoreGames");
        Assert.True(Printed("PHONE OPENS: https://play.google.com/store/apps/developer?id=sylavan+games"));
        Do("click GameOver/College");
        Assert.True(Open("PlayerSelectCollege"));
    }
}
