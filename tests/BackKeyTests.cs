// The back key's branches in their order, the quit popup, animated show and hide, and the
// app sent to the background. Through the main scene and the start's commands.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test launches the main scene, drives it with typed commands and back presses, and reads
/// which screens are open; a later check depends on every step before it.
/// </summary>
public class BackKeyTests : GameTest {
    /// <summary>One back press handled in a single frame, for screens that close on their own soon.</summary>
    static void BackNow() {
        Engine.PressKey(KeyCode.Escape);
        // The key counts as down only in the frame after the press, so this single frame is what
        // handles it.
        Engine.Frame();
    }

    /// <summary>A tap without the settling time the typed commands add.</summary>
    static void TapNow(string path) {
        Commands.Find(path).GetComponent<Button>().onClick.Invoke();
    }

    /// <summary>
    /// activeInHierarchy is false when any parent is inactive, unlike the activeSelf checked on the
    /// customize panel.
    /// </summary>
    static bool Active(string path) { return Commands.Find(path).activeInHierarchy; }

    [Fact]
    public void BackClosesTheTopOverlayFirstDownToTheQuitPopup() {
        // The preference is written before the scene starts, so the launch already finds it set.
        LaunchReturning(() => ObscuredPrefs.SetInt("GiftsOpened", 1));
        AudioSource click = AudioManager.GetInstance().buttonClick;
        Do("click MainMenu/Gift", "click MainMenu/Options", "click Options/Tutorial");
        // Taken after the three opening clicks, so the next assert checks that the back press
        // itself plays exactly one click sound.
        int clicks = click.playCount;

        Do("key escape");
        Assert.Equal(clicks + 1, click.playCount);
        Assert.False(Open("SkillTutorial"));
        Assert.True(Open("Options"));
        Do("key escape");
        Assert.False(Open("Options"));
        Assert.True(Open("GiftCollege"));
        Do("key escape");
        Assert.False(Open("GiftCollege"));
        Assert.False(Open("Quit"));
        // With no overlay left, back opens the quit popup over the main menu, and one more back
        // closes it again.
        Do("key escape");
        Assert.True(Open("Quit"));
        Assert.True(Open("MainMenu"));
        Do("key escape");
        Assert.False(Open("Quit"));

        // The store's wait screen is above everything but the quit popup.
        Do("key escape", "click MainMenu/Options", "click Options/RemoveAds");
        Assert.True(Open("Quit"));
        Assert.True(Open("LoadingIAP"));
        BackNow();
        Assert.False(Open("Quit"));
        Assert.True(Open("LoadingIAP"));
        // The quit popup is gone, so this press closes the store wait screen, and Options shows
        // again beneath it.
        BackNow();
        Assert.False(Open("LoadingIAP"));
        Assert.True(Open("Options"));
    }

    [Fact]
    public void BackInTeamSelectClosesItsPanelsBeforeTheScreen() {
        LaunchReturning();
        Do("click MainMenu/Teams", "click PlayerSelect/Customize");
        Assert.True(MainScene.PlayerSelect.customizePanel.activeSelf);
        Do("key escape");
        Assert.False(MainScene.PlayerSelect.customizePanel.activeSelf);
        Assert.True(Active("PlayerSelect/Buttons"));
        // Each flag opens a panel that one back closes, while PlayerSelect itself stays open.
        Do("click PlayerSelect/UnlockAllFlag", "key escape");
        Assert.False(Active("PlayerSelect/UnlockAll"));
        Do("click PlayerSelect/BoostFlag", "key escape");
        Assert.False(Active("PlayerSelect/Boost"));
        Assert.True(Open("PlayerSelect"));
        Do("key escape");
        Assert.False(Open("PlayerSelect"));
        Assert.True(Open("MainMenu"));

        Do("click MainMenu/College", "click PlayerSelectCollege/UnlockAllFlag", "key escape");
        Assert.False(Active("PlayerSelectCollege/UnlockAll"));
        Assert.True(Open("PlayerSelectCollege"));
        Do("key escape");
        Assert.False(Open("PlayerSelectCollege"));
        Assert.True(Open("MainMenu"));
    }

    [Fact]
    public void BackAfterAGameOverClosesTeamSelectAndTheStoreWaitThenStartsAgain() {
        LaunchReturning();
        // This command sequence ends a run on the Tackled screen, and Skip goes on to GameOver.
        Do("click MainMenu/Play", "touch 1080 1100", "wait 1", "lift", "click Tackled/Skip");
        Do("click GameOver/Teams", "key escape");
        Assert.False(Open("PlayerSelect"));
        Assert.True(Open("GameOver"));
        Assert.False(Open("MainMenu"));
        // Opened from GameOver, the store wait screen closes back to GameOver and not to the main
        // menu.
        Do("click GameOver/RemoveAds", "key escape");
        Assert.False(Open("LoadingIAP"));
        Assert.True(Open("GameOver"));

        Do("key escape");
        Assert.False(Open("GameOver"));
        Assert.True(Open("MainMenu"));
        // Going back to the main menu also clears the game-over state.
        Assert.False(MainScene.Game.IsGameOver());
    }

    [Fact]
    public void APauseTappedOnTheTackledScreenDoesNotFreezeTheGameOverOrTheNextRun() {
        LaunchReturning();
        // Pause is tapped after the tackle, and the asserts show that it neither opens nor leaves
        // the game frozen.
        Do("click MainMenu/Play", "touch 1080 1100", "wait 1", "lift", "click InGame/Pause");
        Assert.False(Open("Pause"));
        Do("key escape");
        Assert.True(Open("GameOver"));
        Assert.False(Open("Pause"));
        Assert.Equal(1f, Time.timeScale);

        Do("key escape", "click MainMenu/Play", "touch 540 1900", "wait 1");
        Assert.False(Open("MainMenu"));
        // A score of 1 shows that the next run advances at normal speed.
        Assert.Equal(1, MainScene.Game.GetScore());
    }

    [Fact]
    public void BackOnPanelsOnlyAReviveOfferWouldOpenAndWithNoScreenOpen() {
        // Nothing in the game opens the no-video message or the retry screen; they are shown here
        // as a revive offer would show them.
        LaunchReturning();
        Do("click MainMenu/Play", "touch 1080 1100", "wait 1", "lift");
        // Set active directly, since the tests open the panel as a revive offer would.
        Commands.Find("Tackled/NoAdError").SetActive(true);
        Do("key escape");
        Assert.False(Active("Tackled/NoAdError"));
        Assert.True(Open("Tackled"));
        Commands.Find("Tackled").SetActive(false);
        Commands.Find("Retry").SetActive(true);
        Do("key escape");
        // Retry has no back action: a toast is printed and no other screen opens.
        Assert.True(Printed("PHONE TOAST: Back button is not available on this screen"));
        Assert.True(Open("Retry"));
        Assert.False(Open("Pause"));
        Assert.False(Open("GameOver"));

        // A fresh launch; with every screen hidden, back brings back the main menu instead of the
        // quit popup.
        LaunchReturning();
        Commands.Find("MainMenu").SetActive(false);
        Do("key escape");
        Assert.True(Open("MainMenu"));
        Assert.False(Open("Quit"));
    }

    [Fact]
    public void AnimatedScreensPlayTheirIntroAndOutroAndOneShownAgainWithinTheHideDelayStays() {
        LaunchReturning();
        Animator options = Commands.Find("Options").GetComponent<Animator>();
        Do("click MainMenu/Options");
        Assert.True(options.IsTriggerSet("Intro"));
        TapNow("Options/Close");
        Engine.Run(0.3f);
        // Still shown 0.3 s after Close while its outro plays; it has closed by 0.6 s.
        Assert.True(Open("Options"));
        Assert.True(options.IsTriggerSet("Outro"));
        Assert.False(options.IsTriggerSet("Intro"));
        Engine.Run(0.3f);
        Assert.False(Open("Options"));

        Do("click MainMenu/Options");
        TapNow("Options/Close");
        Engine.Run(0.3f);
        // Reopened within 0.3 s of closing, so the pending hide must not take effect.
        TapNow("MainMenu/Options");
        Engine.Run(1f);
        Assert.True(Open("Options"));
        Assert.True(options.IsTriggerSet("Intro"));
    }

    [Fact]
    public void SendingTheAppAwayPausesALiveRunButNotAnOverlay() {
        LaunchReturning();
        Do("away");
        Assert.False(Open("Pause"));
        Assert.Equal(1f, Time.timeScale);

        Do("click MainMenu/Play", "away");
        Assert.True(Open("Pause"));
        Assert.Equal(0f, Time.timeScale);
        // Escape leaves the pause, then the run ends on the Tackled screen, where going away must
        // not pause.
        Do("key escape", "touch 1080 1100", "wait 1", "lift", "away");
        Assert.True(Open("Tackled"));
        Assert.False(Open("Pause"));
        Do("key escape", "away");
        Assert.True(Open("GameOver"));
        Assert.False(Open("Pause"));
        Assert.Equal(1f, Time.timeScale);
    }
}
