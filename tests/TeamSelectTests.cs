// The team select and its customise panel, through buttons, arrows and drags.
using System;
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TeamSelectTests : GameTest {
    /// <summary>
    /// Text paths are relative to the PlayerSelect screen.
    /// </summary>
    static string Txt(string path) { return TextAt("PlayerSelect/" + path); }

    /// <summary>
    /// Each team entry is a child of Players named by its ID, so paths look like washington/Body.
    /// </summary>
    static Image Img(string path) { return Commands.Find("PlayerSelect/Players/" + path).GetComponent<Image>(); }

    static string Spr(string path) { return Img(path).sprite.name; }

    /// <summary>
    /// Show() indents each element line by two spaces. The check is a substring test, so "button
    /// Buttons/Select" also matches "button Buttons/Select (locked)".
    /// </summary>
    static bool Has(string line) { return Show().Contains("  " + line); }

    /// <summary>
    /// Gives the default team a known saved look: the skin is written as both skin colour and
    /// sleeve, together with the shirt number. The tests that need a known starting point in the
    /// customise cycles call this before launch.
    /// </summary>
    static void KeepLook(string skin, int number) {
        ObscuredPrefs.SetBool("defaultisSetUp", true);
        PlayerPrefs.SetString("SkinColordefault", skin);
        PlayerPrefs.SetString("Sleevesdefault", skin);
        ObscuredPrefs.SetInt("default_number", number);
    }

    // ------------------------------------------------------------------ team select

    [Fact]
    public void TheCarouselBrowsesTeamsGreysLockedOnesAndSelectsAnUnlockedOne() {
        // Only philadelphia is unlocked beyond the first-launch teams, so the carousel shows one
        // unlocked neighbour and one locked neighbour.
        LaunchReturning(() => ObscuredPrefs.SetBool("philadelphia", true));
        Do("click MainMenu/Teams");
        // There are 35 entries in the pro carousel.
        Assert.Equal(35, Commands.Find("PlayerSelect/Players").transform.childCount);
        Assert.Equal("TEAM BLUE", Txt("Name"));
        Assert.Equal("UNLOCKED!", Txt("Requirements"));

        // Right moves one entry to philadelphia, the drag carries the carousel one entry further
        // to washington, and the wait lets it settle.
        Do("click PlayerSelect/Right", "drag PlayerSelect/Carousel -140", "wait 2");
        Assert.Equal("WASHINGTON", Txt("Name"));
        Assert.Equal("SCORE 4 TOUCHDOWNS\nIN ONE RUN", Txt("Requirements"));
        Assert.True(Has("button Buttons/Select (locked)"));
        // Locked entries are drawn with the Grayscale material, while unlocked entries have no
        // material set.
        Assert.Equal("Grayscale", Img("washington/Body").material.name);
        Assert.Null(Img("philadelphia/Body").material);

        // Left returns to the unlocked philadelphia entry. Selecting it stores the team, clears
        // the college flag and closes the screen back to the main menu.
        Do("click PlayerSelect/Left", "click PlayerSelect/Select");
        Assert.Equal("philadelphia", ObscuredPrefs.GetString("CurrentPlayer"));
        Assert.False(ObscuredPrefs.GetBool("IsCollege"));
        Assert.False(Open("PlayerSelect"));
        Assert.True(Open("MainMenu"));
    }

    [Fact]
    public void BestTotalTheEarnedBadgeAndTheNewBadgesUntilTheNextVisitShow() {
        LaunchReturning(() => {
            foreach (string id in new[] { "FirstLaunchUnlocks", "random", "default", "philadelphia" }) ObscuredPrefs.SetBool(id, true);
            ObscuredPrefs.SetInt("HighScore", 7);
            ObscuredPrefs.SetInt("TotalScore", 42);
            ObscuredPrefs.SetInt("defaultBadge", 3);
            ObscuredPrefs.SetBool("default_isNewAway", true);
            ObscuredPrefs.SetBool("philadelphia_isNew", true);
            ObscuredPrefs.SetInt("philadelphiaBadge", 5);
        });
        Do("click MainMenu/Teams");
        Assert.Equal("7", Txt("Best"));
        Assert.Equal("42", Txt("Total"));
        // A default badge of 3 shows as badge_champion.
        Assert.Equal("badge_champion", TeamBadge());
        Assert.True(Has("image NewAway: badge_new_away"));
        Do("click PlayerSelect/Right");
        // philadelphia has an earned badge of 5, but its new flag takes precedence, so badge_new
        // shows on this visit.
        Assert.Equal("badge_new", TeamBadge());

        // Leaving the screen and reopening it clears both the new-away marker and the new flag, so
        // the earned badge_halloffame shows instead.
        Do("click PlayerSelect/Back", "click MainMenu/Teams");
        Assert.False(Has("image NewAway: badge_new_away"));
        Do("click PlayerSelect/Right");
        Assert.Equal("badge_halloffame", TeamBadge());
    }

    static string TeamBadge() { return Commands.Find("PlayerSelect/Badge").GetComponent<Image>().sprite.name; }

    [Fact]
    public void RandomPicksAnUnlockedTeamAndOnlyAnUnlockedAwayKit() {
        LaunchReturning(() => {
            ObscuredPrefs.SetBool("IsRandom", true);
            ObscuredPrefs.SetBool("philadelphia", true);
            ObscuredPrefs.SetBool("philadelphia_away_unlocked", true);
        });
        // Eight selections are made while random is on. If each pick were an even choice between
        // the two unlocked teams, all eight landing on the same team would have a chance of 2/256.
        // Equality with the set also proves that no locked team is ever picked.
        HashSet<string> picked = new HashSet<string>();
        for (int i = 0; i < 8; i++) {
            Do("click MainMenu/Teams");
            Assert.Equal("RANDOM", Txt("Name"));
            Do("click PlayerSelect/Select");
            picked.Add(ObscuredPrefs.GetString("CurrentPlayer"));
        }
        Assert.True(ObscuredPrefs.GetBool("IsRandom"));
        Assert.Equal(new HashSet<string> { "default", "philadelphia" }, picked);
        // Only philadelphia has its away kit unlocked, so only that team's away flag may be set;
        // default's away flag stays false.
        Assert.True(ObscuredPrefs.GetBool("philadelphia_away"));
        Assert.False(ObscuredPrefs.GetBool("default_away"));
    }

    [Fact]
    public void TheLockedSecretTeamShowsLikeAndALikeUnlocksItASecondLater() {
        LaunchReturning();
        // The long drag runs the carousel to the secret team entry.
        Do("click MainMenu/Teams", "drag PlayerSelect/Carousel -4620", "wait 2");
        Assert.Equal("SECRET TEAM", Txt("Name"));
        Assert.Equal("LIKE OUR\nFACEBOOK PAGE", Txt("Requirements"));
        Assert.True(Has("button Buttons/Like"));
        Assert.False(Has("button Buttons/Select"));

        // Pressing Like only prints the page that would open. The unlock lands after a delay, so
        // tdhero is still false right after the click and true after the wait.
        Do("click PlayerSelect/Like");
        Assert.True(Printed("PHONE OPENS: https://m.facebook.com/ixbedor"));
        Assert.False(ObscuredPrefs.GetBool("tdhero"));
        Do("wait 0.5");
        Assert.True(ObscuredPrefs.GetBool("tdhero"));
        Assert.Equal("UNLOCKED!", Txt("Requirements"));
        Assert.True(Has("button Buttons/Select"));
        Assert.False(Has("button Buttons/Like"));
    }

    [Fact]
    public void TheUnlockAllAndBoostPopupsShowTheStorePrices() {
        LaunchReturning();
        // Registers store prices so the popups show them instead of a missing price.
        Unibiller.SellForTests("com.ixbedor.touchdownhero2.unlockall", "$4.99");
        Unibiller.SellForTests("com.ixbedor.touchdownhero2.boost.default", "$0.99");
        Do("click MainMenu/Teams", "click PlayerSelect/UnlockAllFlag");
        Assert.Equal("$4.99", Txt("UnlockAll/Price"));
        Assert.True(Has("button UnlockAll/Buy"));

        Do("click PlayerSelect/UnlockAll/Close", "click PlayerSelect/BoostFlag");
        // The default team is already unlocked, so its boost popup is titled BOOST.
        Assert.Equal("BOOST", Txt("Boost/Title"));
        Assert.Equal("$0.99", Txt("Boost/Price"));
        Assert.True(Has("button Boost/Buy"));
    }

    [Fact]
    public void BackClosesTheOpenSubPanelBeforeTheScreen() {
        LaunchReturning();
        // Escape first closes the customise panel and leaves the team select open.
        Do("click MainMenu/Teams", "click PlayerSelect/Customize", "key escape");
        Assert.False(Has("button Customize/Done"));
        Do("click PlayerSelect/Right", "click PlayerSelect/BoostFlag");
        // philadelphia is locked in this run, so its popup is titled BOOST AND UNLOCK.
        Assert.Equal("BOOST AND UNLOCK", Txt("Boost/Title"));
        Do("key escape");
        Assert.False(Has("button Boost/Close"));
        Do("click PlayerSelect/UnlockAllFlag", "key escape");
        Assert.False(Has("button UnlockAll/Close"));
        // Each escape closed only the open panel, so the screen itself is still open until the
        // last escape.
        Assert.True(Open("PlayerSelect"));

        Do("key escape");
        Assert.False(Open("PlayerSelect"));
        Assert.True(Open("MainMenu"));
    }

    [Fact]
    public void AShopLineWithoutItsPositionIsSkipped() {
        // Builds a data folder from copies of the three files the game reads, so one of them can
        // be changed without touching the originals.
        string data = Path.Combine(SaveDir, "data");
        foreach (string file in new[] { "I2Languages.csv", "_TDNS/DATA/TDH2SHOP.csv", "_TDNS/DATA/TDH2SHOP_COLLEGE.csv" }) {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(data, file)));
            File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(data, file));
        }
        // The leading newline puts the extra line on its own row. It holds only two fields with no
        // position, so the carousel still having 35 entries means the line was dropped and did not
        // add a child or stop the load.
        File.AppendAllText(Path.Combine(data, "_TDNS/DATA/TDH2SHOP.csv"), "\nextra;EXTRA\n");
        Commands.Start(data, SaveDir);
        Do("wait 0.5");
        Assert.Equal(35, Commands.Find("PlayerSelect/Players").transform.childCount);
    }

    // ------------------------------------------------------------------ customise panel

    [Fact]
    public void CustomiseCyclesTheSkinToneBothWaysAndDoneGoesBackToTheCarousel() {
        // The saved skin starts as european.
        LaunchReturning(() => KeepLook("european", 38));
        Do("click MainMenu/Teams", "click PlayerSelect/Customize");
        Assert.Equal("TEAM BLUE", Txt("Customize/Name"));
        // SkinNext wraps from the last tone back to the first: european, then african, asian,
        // latino and european again.
        foreach (string skin in new[] { "african", "asian", "latino", "european" }) {
            Do("click PlayerSelect/SkinNext");
            Assert.Equal("head_default_" + skin, Spr("default/Head"));
        }
        // SkinPrev walks the same cycle backwards from european. The arm sprite follows the head
        // sprite.
        foreach (string skin in new[] { "latino", "asian", "african" }) {
            Do("click PlayerSelect/SkinPrev");
            Assert.Equal("arm_" + skin, Spr("default/ArmR"));
        }
        // Each step is saved straight away, so the last tone shown, african, is the stored one.
        Assert.Equal("african", PlayerPrefs.GetString("SkinColordefault"));

        // Done closes the customise panel and brings back the carousel buttons.
        Do("click PlayerSelect/Done");
        Assert.False(Has("button Customize/Done"));
        Assert.True(Has("button Buttons/Select"));
    }

    [Fact]
    public void TheTeamSleeveIsOnlyInTheAwayKitsSleeveCycle() {
        LaunchReturning(() => {
            KeepLook("asian", 38);
            ObscuredPrefs.SetBool("default_away_unlocked", true);
        });
        Do("click MainMenu/Teams", "click PlayerSelect/Customize");
        // In the home kit the sleeve cycle has three steps: black, white and the skin-tone arm.
        // The fourth click wraps back to black.
        foreach (string sleeve in new[] { "sleeve_black", "sleeve_white", "asian", "sleeve_black" }) {
            Do("click PlayerSelect/SleeveNext");
            Assert.Equal("arm_" + sleeve, Spr("default/ArmL"));
        }
        Do("click PlayerSelect/Sleeves", "click PlayerSelect/SleevePrev", "click PlayerSelect/SleevePrev");
        Assert.Equal("arm_asian", Spr("default/ArmL"));

        // After switching to the away kit, the same cycle gains the team sleeve,
        // arm_sleeve_default.
        Do("click PlayerSelect/HomeAwayRight", "click PlayerSelect/SleeveNext");
        Assert.Equal("arm_sleeve_default", Spr("default/ArmL"));
        Do("click PlayerSelect/Sleeves");
        Assert.Equal("arm_sleeve_black", Spr("default/ArmL"));
        // Back in the home kit the team sleeve is not available. The saved sleeve reads
        // sleeve_skin and is drawn with the asian skin-tone arm, the same arm the saved value
        // "asian" gave earlier.
        Do("click PlayerSelect/SleevePrev", "click PlayerSelect/HomeAwayLeft");
        Assert.Equal("sleeve_skin", PlayerPrefs.GetString("Sleevesdefault"));
        Assert.Equal("arm_asian", Spr("default/ArmL"));
    }

    [Fact]
    public void HomeOrAwayNeedsTheAwayKitElseShowsTheTouchdownsStillNeeded() {
        LaunchReturning(() => {
            ObscuredPrefs.SetInt("Touchdownsdefault", 7);
            ObscuredPrefs.SetBool("philadelphia", true);
            ObscuredPrefs.SetInt("Touchdownsphiladelphia", 40);
            ObscuredPrefs.SetBool("washington", true);
            ObscuredPrefs.SetInt("Touchdownswashington", 120);
            ObscuredPrefs.SetBool("washington_away_unlocked", true);
        });
        Do("click MainMenu/Teams", "click PlayerSelect/Customize");
        // default needs 15 touchdowns for its away kit and has 7, so the kit is locked and the
        // HomeAway arrow is shown as locked.
        Assert.Equal("7/15 TOUCHDOWNS TO UNLOCK AWAY UNIFORM", Txt("Customize/Locked"));
        Assert.True(Has("button Customize/HomeAwayLeft (locked)"));
        // For philadelphia the threshold is 100. Pressing the arrow while the kit is locked does
        // not set its away flag.
        Do("click PlayerSelect/Done", "click PlayerSelect/Right", "click PlayerSelect/Customize", "click PlayerSelect/HomeAwayRight");
        Assert.Equal("40/100 TOUCHDOWNS TO UNLOCK AWAY UNIFORM", Txt("Customize/Locked"));
        Assert.False(ObscuredPrefs.GetBool("philadelphia_away"));

        Do("click PlayerSelect/Done", "click PlayerSelect/Right", "click PlayerSelect/Customize");
        // washington has its away kit unlocked, so the panel shows its touchdown total instead of
        // a progress line and starts on HOME.
        Assert.Equal("TOUCHDOWNS:    <size=64>120</size>", Txt("Customize/Locked"));
        Assert.Equal("HOME", Txt("Customize/HomeAway"));
        // Switching to AWAY sets the away flag and swaps the body sprite to the away version.
        Do("click PlayerSelect/HomeAwayRight");
        Assert.True(ObscuredPrefs.GetBool("washington_away"));
        Assert.Equal("body_washington_away", Spr("washington/Body"));
        Assert.Equal("AWAY", Txt("Customize/HomeAway"));
    }

    [Fact]
    public void TheShirtNumberStepsRepeatsWhileHeldAndStaysWithin1To99() {
        LaunchReturning(() => KeepLook("european", 2));
        // Starting from 2, the first click goes down to 1 and the second click stays at 1, the
        // lower bound.
        Do("click MainMenu/Teams", "click PlayerSelect/Customize", "click PlayerSelect/NumberDown", "click PlayerSelect/NumberDown");
        Assert.Equal(1, ObscuredPrefs.GetInt("default_number"));
        // A single-digit number is drawn with the NumberCenter sprite.
        Assert.Equal("number_front_1", Spr("default/NumberCenter"));

        // Holding the button repeats the step, so one second of hold gives far more than one
        // click's worth.
        Do("press PlayerSelect/NumberUp", "wait 1", "release PlayerSelect/NumberUp");
        int held = ObscuredPrefs.GetInt("default_number");
        Assert.True(held > 10, "held for 1.6 s: " + held);
        // After release the repeating stops, so an extra second leaves the number unchanged.
        Do("wait 1");
        Assert.Equal(held, ObscuredPrefs.GetInt("default_number"));

        // A six-second hold plus a click still ends at 99, the upper bound. Two digits are drawn
        // with the left and right sprites.
        Do("press PlayerSelect/NumberUp", "wait 6", "release PlayerSelect/NumberUp", "click PlayerSelect/NumberUp");
        Assert.Equal(99, ObscuredPrefs.GetInt("default_number"));
        Assert.Equal("number_front_9", Spr("default/NumberLeft"));
        Assert.Equal("number_front_9", Spr("default/NumberRight"));
    }
}
