// The start (beyond StartTests) and the main menu, through the main scene and the start's commands.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
    static string Sprite(string path) {
        return Commands.Find(path).GetComponent<Image>().sprite.name;
    }

    /// <summary>
    /// An element counts as shown when it is active in the hierarchy and, if it has an Image, that
    /// Image is enabled. Elements without an Image depend on being active alone.
    /// </summary>
    static bool Shown(string path) {
        GameObject go = Commands.Find(path);
        Image image = go.GetComponent<Image>();
        return go.activeInHierarchy && (image == null || image.enabled);
    }

    // ------------------------------------------------------------------ start

    [Fact]
    public void AReturningPlayerStartsOnTheMenuWithSavedSoundAndFullVolumeAfterAQuarterSecond() {
        float volumeAt0_2 = -1f, volumeAt0_3 = -1f;
        // The first line printed comes while the scene wakes; the probes run 0.2 and 0.3 s later.
        Engine.Output = line => {
            // Only the first printed line schedules the probes; −2 marks them as scheduled so
            // later lines return early.
            if (volumeAt0_2 != -1f) return;
            volumeAt0_2 = -2f;
            Engine.Later(0.2f, () => volumeAt0_2 = AudioListener.volume);
            Engine.Later(0.3f, () => volumeAt0_3 = AudioListener.volume);
        };
        LaunchReturning(() => {
            PlayerPrefs.SetInt("AudioSetUp", 999);
            // The saved sound flags are strings: here sfx is off and music is on.
            PlayerPrefs.SetString("sfx", "false");
            PlayerPrefs.SetString("music", "true");
        });
        Assert.True(Open("MainMenu"));
        Assert.False(Open("PlayerSelect"));
        Assert.False(Open("Update"));
        AudioMixer mixer = AudioManager.GetInstance().audioMixer;
        mixer.GetFloat("SfxVolume", out float sfx);
        mixer.GetFloat("SfxVolume2", out float sfx2);
        mixer.GetFloat("MusicVolume", out float music);
        // Muted channels sit at −100 dB and unmuted ones at 0.
        Assert.Equal(-100f, sfx);
        Assert.Equal(-100f, sfx2);
        Assert.Equal(0f, music);
        // The listener is silent at 0.2 s and at full volume by 0.3 s, so volume comes up after
        // about a quarter second.
        Assert.Equal(0f, volumeAt0_2);
        Assert.Equal(1f, volumeAt0_3);
        Assert.Equal(1f, AudioListener.volume);

        LaunchReturning(() => {
            PlayerPrefs.SetString("sfx", "true");
            PlayerPrefs.SetString("music", "false");
        });
        // The mixer is read again from the AudioManager of the relaunched scene.
        mixer = AudioManager.GetInstance().audioMixer;
        mixer.GetFloat("SfxVolume", out sfx);
        mixer.GetFloat("MusicVolume", out music);
        Assert.Equal(0f, sfx);
        Assert.Equal(-100f, music);
    }

    [Fact]
    public void AutoSignInIsTriedUntilItFailsOnceAndTheFailureShowsThePhoneAlert() {
        // A first launch tries sign-in, which fails, shows the alert and saves CanceledLogin.
        Launch();
        Assert.True(Printed("PHONE: Google Play Games sign-in failed"));
        Assert.True(Printed("PHONE ALERT: Failed to sign in"));
        Assert.True(ObscuredPrefs.GetBool("CanceledLogin"));

        // A returning launch makes no sign-in attempt and shows no alert.
        LaunchReturning();
        Assert.False(Printed("Google Play Games sign"));
        Assert.False(Printed("PHONE ALERT"));
    }

    [Fact]
    public void TheInterstitialShowsForAnAdWithinSixSecondsButNotLaterNorWithAdsRemoved() {
        LaunchReturning();
        // An interstitial that becomes available 5 s after launch is shown. After it is closed,
        // offering another shows nothing, so one is shown per launch.
        Do("wait 5");
        Tapdaq.MakeInterstitialAvailable("portrait");
        Assert.True(Printed("PHONE: Tapdaq shows an interstitial ad"));
        Tapdaq.CloseInterstitial();
        Tapdaq.MakeInterstitialAvailable("portrait");
        Assert.Single(Engine.Log, l => l.Contains("Tapdaq shows"));

        LaunchReturning();
        // At 6 s the wait has run out: the ad is reported as timed out and is not shown.
        Do("wait 6");
        Tapdaq.MakeInterstitialAvailable("portrait");
        Assert.True(Printed("Tapdaq ad timed out"));
        Assert.False(Printed("Tapdaq shows"));

        // With ads removed, no interstitial is shown even when one arrives at once.
        LaunchReturning(() => ObscuredPrefs.SetBool("AdsRemoved", true));
        Tapdaq.MakeInterstitialAvailable("portrait");
        Assert.False(Printed("Tapdaq shows"));
    }

    // ------------------------------------------------------------------ main menu

    [Fact]
    public void MenuButtonsReachTheirScreensAndTheShopsPanelToggles() {
        // One gift is already opened, so the gift panel visited below has a close button.
        LaunchReturning(() => ObscuredPrefs.SetInt("GiftsOpened", 1));
        string body = Sprite("MainMenu/Player/Body"), arm = Sprite("MainMenu/Player/ArmL");
        // The menu player's sprite names carry team and skin after fixed prefixes, e.g. body_miami
        // gives the team miami.
        string team = body.Substring("body_".Length), skin = arm.Substring("arm_".Length);
        // The team must be one of IDs 2 to 33, and the head sprite combines team and skin.
        Assert.Contains(team, PlayerUnlocker.IDs.Skip(2).Take(32));
        Assert.Contains(skin, new[] { "european", "african", "asian", "latino" });
        Assert.Equal("head_" + team + "_" + skin, Sprite("MainMenu/Player/Head"));
        Assert.Equal("legs_" + team, Sprite("MainMenu/Player/Legs"));

        Animator shops = Commands.Find("MainMenu/ShopsPanel").GetComponent<Animator>();
        // The first click sets ShowShops; the second sets HideShops and clears ShowShops.
        Do("click MainMenu/Shops");
        Assert.True(shops.IsTriggerSet("ShowShops"));
        Do("click MainMenu/Shops");
        Assert.True(shops.IsTriggerSet("HideShops"));
        Assert.False(shops.IsTriggerSet("ShowShops"));

        Do("click MainMenu/Options");
        Assert.True(Open("Options"));
        Do("click Options/Close", "click MainMenu/Teams");
        Assert.False(Open("Options"));
        Assert.True(Open("PlayerSelect"));
        Assert.False(Open("MainMenu"));
        Do("click PlayerSelect/Back", "click MainMenu/College");
        Assert.True(Open("PlayerSelectCollege"));
        Do("click PlayerSelectCollege/Back", "click MainMenu/Kick");
        Assert.True(Open("ChallangeKick"));
        Do("click ChallangeKick/Close", "click MainMenu/Gift");
        Assert.True(Open("GiftCollege"));
        Do("click GiftCollege/Close");
        Assert.False(Open("GiftCollege"));
        // A signed-in account lets the leaderboards button show the leaderboards.
        GooglePlayGames.PlayGamesPlatform.AddTestAccount();
        Do("click MainMenu/Leaderboards");
        Assert.True(Printed("PHONE: Google Play Games shows the leaderboards"));

        // Starting a game with the shops panel open hides the panel again.
        Do("click MainMenu/Shops", "click MainMenu/Play");
        Assert.True(Open("InGame"));
        Assert.False(Open("MainMenu"));
        Assert.True(shops.IsTriggerSet("HideShops"));
    }

    /// <summary>"hidden", "still" or "blinking": the gift flag on a menu with that progress.</summary>
    string GiftFlag(int giftsOpened, int giftTouchdowns, int collegeTeams) {
        // Sets the gift counters and unlocks that many college teams, which start at index 35 of
        // IDs. Waiting 1.1 s, just over one blink, tells a still flag from a blinking one.
        LaunchReturning(() => {
            ObscuredPrefs.SetInt("GiftsOpened", giftsOpened);
            ObscuredPrefs.SetInt("GiftTDs", giftTouchdowns);
            for (int i = 0; i < collegeTeams; i++) ObscuredPrefs.SetBool(PlayerUnlocker.IDs[35 + i], true);
        });
        if (!Shown("MainMenu/Gift")) return "hidden";
        string before = Sprite("MainMenu/Gift");
        Do("wait 1.1");
        return Sprite("MainMenu/Gift") == before ? "still" : "blinking";
    }

    [Fact]
    public void TheGiftFlagBlinksFromFiveGiftTouchdownsPerGiftOpenedAndHidesWithAllCollegeTeams() {
        // The flag needs 5 gift touchdowns per gift opened, capped at 30. The first gift needs
        // none, 2 opened need 10, and 7 opened need 35, capped to 30. With 28 college teams
        // unlocked the flag hides.
        Assert.Equal("blinking", GiftFlag(0, 0, 0));
        Assert.Equal("still", GiftFlag(2, 9, 2));
        Assert.Equal("blinking", GiftFlag(2, 10, 2));
        Assert.Equal("still", GiftFlag(7, 29, 7));
        Assert.Equal("blinking", GiftFlag(7, 30, 7));
        Assert.Equal("blinking", GiftFlag(27, 30, 27));
        Assert.Equal("hidden", GiftFlag(28, 30, 28));
    }

    [Fact]
    public void TheOtherGameFlagShowsOnEveryThirdGameCount() {
        LaunchReturning();
        // The flag shows when the games-played count leaves 1 on division by 3: counts 0, 2 and 3
        // hide it, while 1 and 4 show it.
        Assert.False(Shown("MainMenu/FlagTDH1"));
        // One game played to game over and back to the menu raises the count to 1.
        Do("click MainMenu/Play", "touch 1080 1100", "wait 1", "lift", "key escape", "click GameOver/PlayAgain");
        Assert.Equal(1, ObscuredPrefs.GetInt("GamesPlayed"));
        Assert.True(Shown("MainMenu/FlagTDH1"));
        // Clicking opens the other game's store page and records an analytics event.
        Do("click MainMenu/FlagTDH1");
        Assert.True(Printed("PHONE OPENS: https://play.google.com/store/apps/details?id=com.sylavangames.touchdown"));
        Assert.True(Printed("ANALYTICS: design event TouchdownHeroFlag_Clicked"));

        LaunchReturning(() => ObscuredPrefs.SetInt("GamesPlayed", 2));
        Assert.False(Shown("MainMenu/FlagTDH1"));
        LaunchReturning(() => ObscuredPrefs.SetInt("GamesPlayed", 3));
        Assert.False(Shown("MainMenu/FlagTDH1"));
        LaunchReturning(() => ObscuredPrefs.SetInt("GamesPlayed", 4));
        Assert.True(Shown("MainMenu/FlagTDH1"));
    }

    [Fact]
    public void NewUnlockBadgesShowOnTheirButtonUntilTheScreenIsOpened() {
        LaunchReturning(() => {
            // These prefs mark unlocks awaiting notice: the options and teams badges show, but the
            // college badge does not.
            ObscuredPrefs.SetBool("FirstLaunchUnlocks", true);
            ObscuredPrefs.SetBool("BugfixUnlock", true);
            ObscuredPrefs.SetBool("NewUnlock", true);
        });
        Assert.True(Shown("MainMenu/Options/NewBadge"));
        Assert.True(Shown("MainMenu/Teams/NewBadge"));
        Assert.False(Shown("MainMenu/College/NewBadge"));

        // Opening the teams screen clears its badge at once.
        Do("click MainMenu/Teams", "click PlayerSelect/Back");
        Assert.False(Shown("MainMenu/Teams/NewBadge"));
        // Opening the tutorial from options clears the options badge, which is checked after the
        // relaunch.
        Do("click MainMenu/Options", "click Options/Tutorial", "click SkillTutorial/Close", "click Options/Close");

        // A college gift unlocks a college team: the college button gets the badge.
        Do("click MainMenu/Gift", "click GiftCollege/Draw");
        // The relaunch shows that badge states persist across launches.
        LaunchReturning();
        Assert.False(Shown("MainMenu/Options/NewBadge"));
        Assert.False(Shown("MainMenu/Teams/NewBadge"));
        Assert.True(Shown("MainMenu/College/NewBadge"));
        // Opening the college screen clears its badge.
        Do("click MainMenu/College", "click PlayerSelectCollege/Back");
        Assert.False(Shown("MainMenu/College/NewBadge"));
    }
}
