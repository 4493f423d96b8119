// The options screen: each setting through its button or slider.
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OptionsTests : GameTest {
    /// <summary>
    /// Reads an exposed mixer parameter by name; AudioMixer.GetFloat returns false when no such
    /// parameter exists, so a misspelled name fails the test instead of quietly yielding 0.
    /// </summary>
    static float Mixer(string name) {
        Assert.True(AudioManager.GetInstance().audioMixer.GetFloat(name, out float v));
        return v;
    }

    /// <summary>
    /// Horizontal anchor of the skills panel: the hand toggles below expect 0 when left-handed and
    /// 1 when right-handed, so the panel is pinned to the left or the right edge.
    /// </summary>
    static float SkillsSide() { return ((RectTransform)Commands.Find("SlowMoSkills/Skills").transform).anchorMin.x; }

    /// <summary>
    /// True when the dump from Show() holds the given entry with the two-space indent that every
    /// expected entry in these tests carries.
    /// </summary>
    static bool Has(string line) { return Show().Contains("  " + line); }

    [Fact]
    public void SoundMusicAndHandTogglesAreSavedAndTheGameFollows() {
        LaunchReturning();
        // Each of the three toggles is clicked once from its starting state, so all are expected
        // to end off or left-handed.
        Do("click MainMenu/Options", "click Options/Sound", "click Options/Music", "click Options/Hand");
        Assert.Equal("false", PlayerPrefs.GetString("sfx"));
        Assert.Equal("false", PlayerPrefs.GetString("music"));
        // Muting is expected to drive the mixer channel to -100, while the saved preference is the
        // string "false" in PlayerPrefs, not a bool.
        Assert.Equal(-100f, Mixer("SfxVolume"));
        Assert.Equal(-100f, Mixer("MusicVolume"));
        Assert.True(Has("image Sound/Icon: sfx_off"));
        // Handedness is read from ObscuredPrefs as a bool, unlike sound and music, which are read
        // as PlayerPrefs strings.
        Assert.True(ObscuredPrefs.GetBool("LeftHanded"));
        Assert.Equal("LEFT HANDED", TextAt("Options/Hand/Label"));
        Assert.Equal(0f, SkillsSide());

        // A second click of each toggle must restore every value, so each toggle is expected to
        // have exactly two states.
        Do("click Options/Sound", "click Options/Music", "click Options/Hand");
        Assert.Equal("true", PlayerPrefs.GetString("sfx"));
        Assert.Equal("true", PlayerPrefs.GetString("music"));
        Assert.Equal(0f, Mixer("SfxVolume"));
        Assert.Equal(0f, Mixer("MusicVolume"));
        Assert.True(Has("image Music/Icon: music_on"));
        Assert.False(ObscuredPrefs.GetBool("LeftHanded"));
        Assert.Equal("RIGHT HANDED", TextAt("Options/Hand/Label"));
        Assert.Equal(1f, SkillsSide());
    }

    [Fact]
    public void FingerDistanceSliderAndItsDefaultAreSavedAndMoveTheLivePlayer() {
        LaunchReturning();
        // The slider value is expected to reach both the saved preference and the live
        // PlayerController without a relaunch.
        Do("click MainMenu/Options", "slide Options/FingerDistance 2.5");
        Assert.Equal(2.5f, ObscuredPrefs.GetFloat("FingerDistance"));
        Assert.Equal(2.5f, PlayerController.GetInstance().touchDistance);

        // The default button must reset all three places together: the saved value, the slider
        // position and the player; 1.5 is the default this test expects.
        Do("click Options/DefaultDistance");
        Assert.Equal(1.5f, ObscuredPrefs.GetFloat("FingerDistance"));
        Assert.Equal(1.5f, Commands.Find("Options/FingerDistance").GetComponent<Slider>().value);
        Assert.Equal(1.5f, PlayerController.GetInstance().touchDistance);
    }

    [Fact]
    public void AutoRecordOffLocksTheFaceCamWhichTogglesOnlyWhileRecording() {
        LaunchReturning();
        // AutoRecord is turned off first, so the FaceCam click that follows hits a locked button
        // and UseFaceCam is expected to stay false.
        Do("click MainMenu/Options", "click Options/AutoRecord", "click Options/FaceCam");
        Assert.True(ObscuredPrefs.GetBool("DisableRecording"));
        Assert.False(ObscuredPrefs.GetBool("UseFaceCam"));
        Assert.True(Has("image AutoRecord/Icon: record_off"));
        Assert.True(Has("button FaceCam (locked)"));

        // Turning recording back on unlocks FaceCam, whose first click turns it on and shows the
        // pressed sprite; a further click turns it off again.
        Do("click Options/AutoRecord", "click Options/FaceCam");
        Assert.False(ObscuredPrefs.GetBool("DisableRecording"));
        Assert.True(ObscuredPrefs.GetBool("UseFaceCam"));
        Assert.True(Has("image FaceCam: button_down"));
        Do("click Options/FaceCam");
        Assert.False(ObscuredPrefs.GetBool("UseFaceCam"));
        Assert.True(Has("image FaceCam: button_up"));
    }

    [Fact]
    public void LanguageCyclesSpanishPortugueseFrenchEnglishAndTheHandLabelFollows() {
        LaunchReturning();
        Do("click MainMenu/Options");
        // The hand label in each language, in cycle order; the fourth click is expected to come
        // back to English, so the cycle has exactly four entries.
        foreach (string label in new[] { "DIESTRO", "DESTRO", "DROITIER", "RIGHT HANDED" }) {
            Do("click Options/Language");
            Assert.Equal(label, TextAt("Options/Hand/Label"));
        }
    }

    [Fact]
    public void TutorialIsMarkedSeenAndTheOptionsBadgeGoes() {
        LaunchReturning();
        // On a returning launch the new badge is expected before the tutorial has been opened.
        Assert.True(Has("image Options/NewBadge: badge_new"));
        Do("click MainMenu/Options", "click Options/Tutorial");
        Assert.True(Open("SkillTutorial"));
        Assert.True(ObscuredPrefs.GetBool("TutorialSeen"));
        // The badge is checked only after closing both screens, going to Teams and coming back
        // with escape, the path by which the test expects the main menu to be shown again.
        Do("click SkillTutorial/Close", "click Options/Close", "click MainMenu/Teams", "key escape");
        Assert.False(Has("image Options/NewBadge: badge_new"));
    }

    [Fact]
    public void LogInFailsWithoutAnAccountThenTheLabelFollowsLogInAndOut() {
        LaunchReturning();
        // With no test account added, sign-in is expected to fail: an alert is logged and the
        // label stays LOG IN.
        Do("click MainMenu/Options", "click Options/LogIn");
        Assert.True(Printed("PHONE ALERT: Failed to sign in"));
        Assert.Equal("LOG IN", TextAt("Options/LogIn/Label"));
        Assert.True(Has("image AndroidOnly/LogIn/Icon: google_logged_out"));

        // With a test account added, the same button is expected to log in, and a further click
        // logs out again.
        PlayGamesPlatform.AddTestAccount();
        Do("click Options/LogIn");
        Assert.True(Social.localUser.authenticated);
        Assert.Equal("LOG OUT", TextAt("Options/LogIn/Label"));
        Assert.True(Has("image AndroidOnly/LogIn/Icon: google_logged_in"));
        Do("click Options/LogIn");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("LOG IN", TextAt("Options/LogIn/Label"));
        Assert.True(Has("image AndroidOnly/LogIn/Icon: google_logged_out"));
    }

    [Fact]
    public void TheOtherButtonsReachThePhoneAndCloudThenCloseCloses() {
        LaunchReturning();
        PlayGamesPlatform.AddTestAccount();
        // All four clicks run before any check; each leaves a log line that Printed looks up
        // afterwards, so their order does not matter to the asserts; leaderboards and achievements
        // rely on the test account added above.
        Do("click MainMenu/Options", "click Options/OtherGames", "click Options/Like",
           "click Options/Leaderboards", "click Options/Achievements");
        Assert.True(Printed("PHONE OPENS: https://play.google.com/store/apps/developer?id=sylavan+games"));
        Assert.True(Printed("PHONE OPENS: https://m.facebook.com/sylavangames"));
        Assert.True(Printed("PHONE: Google Play Games shows the leaderboards"));
        Assert.True(Printed("PHONE: Google Play Games shows the achievements"));

        // Lines are counted first because opening Options already logs one; the assert then
        // expects exactly one more, from CloudLoad.
        int cloud = Engine.Log.FindAll(l => l.Contains("iCloud not supported")).Count;
        Do("click Options/CloudLoad", "click Options/Close");
        Assert.Equal(cloud + 1, Engine.Log.FindAll(l => l.Contains("iCloud not supported")).Count);
        Assert.False(Open("Options"));
    }
}
