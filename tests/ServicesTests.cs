// Sound, sign-in, leaderboards, achievements, replays, sharing a score and cloud progress: the
// phone services behind the screens, seen through what the stand-ins keep.
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest {
    /// <summary>
    /// Every call in this class goes through the same AudioManager instance.
    /// </summary>
    static AudioManager Audio { get { return AudioManager.GetInstance(); } }

    static float Mixer(string name) {
        Assert.True(Audio.audioMixer.GetFloat(name, out float value));
        return value;
    }

    /// <summary>
    /// Counts log lines starting with the prefix, so a count before and after an action can be
    /// compared.
    /// </summary>
    static int Lines(string start) { return Engine.Log.Count(l => l.StartsWith(start)); }

    /// <summary>A run up the middle (two touchdowns), then a swerve into the defender, then back to end it.</summary>
    static void RunTwoTouchdownsToGameOver() {
        // Asserts the two touchdowns itself, so every test using it starts its game-over checks
        // from a score of 2.
        Do("click MainMenu/Play", "touch 540 1900", "wait 1", "touch 1080 1100", "wait 2", "key escape");
        Assert.True(Open("GameOver"));
        Assert.Equal("2", TextAt("GameOver/Touchdowns"));
    }

    // ------------------------------------------------------------------ 13. sound

    [Fact]
    public void EachSoundCallPlaysItsOwnSourceAndMusicAndEffectsReset() {
        LaunchReturning();
        // The AudioSources on AudioManager's direct children; their summed playCount lets each
        // call show it played exactly one source.
        AudioSource[] all = Commands.Find("AudioManager").transform.Cast<Transform>().Select(t => t.GetComponent<AudioSource>()).ToArray();
        (System.Action play, AudioSource source)[] calls = {
            (() => Do("click MainMenu/Options"), Audio.buttonClick), (Audio.PlaySkillUsed, Audio.skillUsed),
            (Audio.PlayCrowd, Audio.crowd), (Audio.PlayCrowdCheer, Audio.crowdCheer), (Audio.PlayGameOver, Audio.gameOver),
            (Audio.PlayTouchdown, Audio.touchdown), (Audio.PlayWooBooDoo, Audio.wooBooDoo), (Audio.PlayAirhorn, Audio.airhorn),
            (Audio.PlayCollisionSkill, Audio.collisionSkill), (Audio.PlayWhistle, Audio.whistle), (Audio.PlayShopSwipe, Audio.shopSwipe),
            (Audio.PlayGiftOpen, Audio.giftOpen), (Audio.PlayHutHutHut, Audio.huthuthut), (() => Audio.PlayCountdown(1.5f), Audio.countdown) };
        // For each call, its own source and the total must both rise by exactly one, so no call
        // also plays a second source.
        foreach (var call in calls) {
            int own = call.source.playCount, total = all.Sum(s => s.playCount);
            call.play();
            Assert.Equal(own + 1, call.source.playCount);
            Assert.Equal(total + 1, all.Sum(s => s.playCount));
        }
        // crowdCheer must not loop, and the argument of PlayCountdown is expected as the countdown
        // source's pitch.
        Assert.False(Audio.crowdCheer.loop);
        Assert.Equal(1.5f, Audio.countdown.pitch);

        // Both sources are stopped first so whichever is playing afterwards is the one
        // PlayCollision picked; its pitch must lie in 0.9 to 1.1.
        for (int i = 0; i < 40; i++) {
            Audio.collision1.Stop();
            Audio.collision2.Stop();
            Audio.PlayCollision();
            Assert.InRange((Audio.collision1.isPlaying ? Audio.collision1 : Audio.collision2).pitch, 0.9f, 1.1f);
        }
        // Over 40 calls each source should get between 10 and 30 plays, and the two must add up to
        // 40.
        Assert.InRange(Audio.collision1.playCount, 10, 30);
        Assert.Equal(40, Audio.collision1.playCount + Audio.collision2.playCount);
        for (int i = 0; i < 90; i++) Audio.PlayPhoto();
        // 90 calls spread over three sources, each within 20 to 40 around the 30 an even split
        // gives.
        Assert.All(new[] { Audio.photo1, Audio.photo2, Audio.photo3 }, p => Assert.InRange(p.playCount, 20, 40));

        // Two turn-downs leave 0.25, and a single turn-up goes straight back to 1.
        Audio.TurnDownMusic();
        Audio.TurnDownMusic();
        Assert.Equal(0.25f, Audio.music.volume);
        Audio.TurnUpMusic();
        Assert.Equal(1f, Audio.music.volume);

        // Moves the effect parameters off their rest values; CancelAllEffects must put pitch back
        // at 1, lowpass at 22000 and sfx at 0.
        Audio.audioMixer.SetFloat("SlowMoPitch", 0.5f);
        Audio.audioMixer.SetFloat("SlowMoLowpass", 800f);
        Audio.audioMixer.SetFloat("SfxVolume", -20f);
        Audio.CancelAllEffects();
        Assert.Equal(1f, Mixer("SlowMoPitch"));
        Assert.Equal(22000f, Mixer("SlowMoLowpass"));
        Assert.Equal(0f, Mixer("SfxVolume"));
        // After MuteSound the reset must keep sfx at -100, and the saved preference reads "false".
        Audio.MuteSound();
        Audio.CancelAllEffects();
        Assert.Equal(-100f, Mixer("SfxVolume"));              // a muted player stays muted
        Assert.Equal(-100f, Mixer("SfxVolume2"));
        Assert.Equal("false", PlayerPrefs.GetString("sfx"));
        Audio.UnmuteSound();
        Assert.Equal(0f, Mixer("SfxVolume2"));
        Assert.Equal("true", PlayerPrefs.GetString("sfx"));
    }

    // ------------------------------------------------------------------ 14. sign-in

    [Fact]
    public void AFailedSignInAlertsTheBoardsSignInFirstAndOptionsLogOutAndBackIn() {
        LaunchReturning();
        // Counting before and after makes the check independent of alerts logged earlier; the
        // Leaderboards button and LogIn are each expected to add one.
        int alerts = Lines("PHONE ALERT: Failed to sign in");
        Do("click MainMenu/Leaderboards", "click MainMenu/Options", "click Options/LogIn");
        Assert.Equal(alerts + 2, Lines("PHONE ALERT: Failed to sign in"));
        // A failed sign-in must not go on to show the boards.
        Assert.False(Printed("shows the leaderboards"));

        PlayGamesPlatform.AddTestAccount();
        // With a test account, the first button signs in and the second is expected to reuse it,
        // so exactly one signed-in line appears.
        Do("click Options/Achievements", "click Options/Leaderboards");
        Assert.Equal(1, Lines("PHONE: Google Play Games signed in"));
        Assert.True(Printed("PHONE: Google Play Games shows the achievements"));
        Assert.True(Printed("PHONE: Google Play Games shows the leaderboards"));
        // LogIn toggles: out, then in again.
        Do("click Options/LogIn");
        Assert.False(Social.localUser.authenticated);
        Do("click Options/LogIn");
        Assert.True(Social.localUser.authenticated);
    }

    [Fact]
    public void ASignedInGameOverReportsTheKeptBestTheTotalAndEveryTeamUnlockedBefore() {
        // Saved best 5 and total 10, with buffalo and tdhero already unlocked before the run.
        LaunchReturning(() => {
            ObscuredPrefs.SetInt("HighScore", 5);
            ObscuredPrefs.SetInt("TotalScore", 10);
            ObscuredPrefs.SetBool("buffalo", true);
            ObscuredPrefs.SetBool("tdhero", true);
        });
        PlayGamesPlatform.AddTestAccount();
        // Clicking Leaderboards signs in before the run, so the game over is reported under that
        // account.
        Do("click MainMenu/Leaderboards");
        RunTwoTouchdownsToGameOver();
        Assert.Equal(5, PlayGamesPlatform.ReportedScores["YOUR_LEADERBOARD_ID_BEST"]);   // not this run's 2
        // The total gains this run's 2, so 10 + 2 = 12; each team unlocked before is reported at
        // 100, and a team not unlocked gets no report at all.
        Assert.Equal(12, PlayGamesPlatform.ReportedScores["YOUR_LEADERBOARD_ID_TOTAL"]);
        Assert.Equal(100.0, PlayGamesPlatform.ReportedProgress["YOUR_ACHIEVEMENT_ID_BUFFALO"]);
        Assert.Equal(100.0, PlayGamesPlatform.ReportedProgress["YOUR_ACHIEVEMENT_ID_TDHERO"]);
        Assert.False(PlayGamesPlatform.ReportedProgress.ContainsKey("YOUR_ACHIEVEMENT_ID_MIAMI"));
    }

    // ------------------------------------------------------------------ 15. replays

    [Fact]
    public void RecordingStopsOneAndAHalfSecondsAfterGameOverWithNoFaceCamWhereUnsupported() {
        LaunchReturning(() => ObscuredPrefs.SetBool("UseFaceCam", true));
        Do("click MainMenu/Play", "wait 0.5");
        // Half a second into the run recording is expected to be on.
        Assert.True(Everyplay.IsRecording());
        Do("touch 1080 1100", "wait 2", "key escape");
        // Still recording right at game over; Engine.Run advances one more second, after which
        // recording must have stopped.
        Assert.True(Everyplay.IsRecording());
        Engine.Run(1f);
        Assert.False(Everyplay.IsRecording());
        Assert.False(Printed("face cam session starts"));   // this phone has no face cam support
    }

    [Fact]
    public void TheReplayFeedOpensFromOptions() {
        LaunchReturning();
        Do("click MainMenu/Options", "click Options/Everyplay");
        Assert.True(Printed("PHONE: Everyplay opens /feed/game"));
    }

    [Fact]
    public void SharingAReplayCarriesTheScoreAndTheTeamNameAndIsLockedWithAutoRecordOff() {
        LaunchReturning();
        RunTwoTouchdownsToGameOver();
        // Sharing the replay is expected to carry the score of 2 and the team name in the metadata
        // and to stop recording.
        Do("click GameOver/ShareReplay");
        Assert.Equal(2, Everyplay.Metadata["Score"]);
        Assert.Equal("Team Blue", Everyplay.Metadata["Team"]);
        Assert.True(Printed("PHONE: Everyplay opens the sharing window"));
        Assert.False(Everyplay.IsRecording());

        // With DisableRecording the ShareReplay button is expected to be locked.
        LaunchReturning(() => ObscuredPrefs.SetBool("DisableRecording", true));
        RunTwoTouchdownsToGameOver();
        Assert.Contains("  button ShareReplay (locked)", Show());
    }

    // ------------------------------------------------------------------ 16. share a score

    [Fact]
    public void SharingAScoreSavesAPngAndSendsTheTranslatedTextWithTheScore() {
        LaunchReturning();
        // One Language click switches to Spanish, first in the cycle, so the share text below is
        // the Spanish one with the score filled in.
        Do("click MainMenu/Options", "click Options/Language", "click Options/Close");
        RunTwoTouchdownsToGameOver();
        Do("click GameOver/Share");

        // Single fails the test when zero or several PNG files were saved.
        string png = Directory.GetFiles(SaveDir, "*.png").Single();
        // The file's first eight bytes must equal the header bytes listed here.
        Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, File.ReadAllBytes(png).Take(8));
        // Single also demands exactly one share sheet line, which must point at the saved file and
        // carry the text.
        string sheet = Engine.Log.Single(l => l.StartsWith("PHONE SHARE SHEET"));
        Assert.Contains("EXTRA_STREAM: file://" + png, sheet);
        Assert.Contains("EXTRA_TEXT: ¡He anotado 2 touchdowns! ¿Puedes superarme?", sheet);
        // Exactly one Share analytics event may be logged.
        Assert.Equal(1, Lines("ANALYTICS EVENT: Share"));
    }

    // ------------------------------------------------------------------ 18. cloud progress

    [Fact]
    public void TheCloudOnlyLogsWhenOptionsOpenAndOnCloudLoad() {
        // Local best 3 against a cloud value of 50.
        LaunchReturning(() => ObscuredPrefs.SetInt("HighScore", 3));
        JCloudData.SetInt("HighScore", 50);
        Do("click MainMenu/Options");
        // Opening Options logs one unsupported line and CloudLoad a second; neither copies the
        // cloud 50 into the local preference.
        Assert.Equal(1, Lines("LOG: iCloud not supported on this platform"));
        Do("click Options/CloudLoad");
        Assert.Equal(2, Lines("LOG: iCloud not supported on this platform"));
        Assert.Equal(3, ObscuredPrefs.GetInt("HighScore"));
        Assert.Equal(50, JCloudData.GetInt("HighScore"));
    }
}
