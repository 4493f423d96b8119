// The player's look, dressed by PlayerSkin from the saved team, kit, skin, sleeves and number.
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class LookTests : GameTest {
    static string Part(string name) {
        // Looks up the named child of the main scene's player; an empty sprite slot reads as null.
        Sprite s = MainScene.Player.transform.Find(name).GetComponent<SpriteRenderer>().sprite;
        return s == null ? null : s.name;
    }

    static Color NumberColour(string name) { return MainScene.Player.transform.Find(name).GetComponent<SpriteRenderer>().color; }

    /// <summary>The host's number colours run home, away per team in the kit order (default 0, miami 4).</summary>
    static Color TeamNumberColour(int index) { return UIPlayerSpritesData.GetInstance().teamColorsNumbers[index]; }

    /// <summary>A returning player who chose Miami, with these prefs from earlier sessions.</summary>
    void LaunchAsMiami(System.Action setUp) {
        // The caller's prefs are written inside the launch setup, so they are saved before the
        // scene dresses the player.
        LaunchReturning(() => {
            ObscuredPrefs.SetBool("miami", true);
            ObscuredPrefs.SetString("CurrentPlayer", "miami");
            setUp();
        });
    }

    [Fact]
    public void ThePlayerWearsTheSavedHomeKitSkinToneAndTwoDigitNumberInTheTeamColour() {
        LaunchAsMiami(() => {
            // The skin tone is kept in plain PlayerPrefs under SkinColor plus the team id. The
            // number lives in obscured prefs under the team id plus _number.
            PlayerPrefs.SetString("SkinColormiami", "latino");
            ObscuredPrefs.SetInt("miami_number", 23);
        });
        Assert.Equal("player_body_miami", Part("Body"));
        Assert.Equal("player_legs_miami", Part("LegR"));
        Assert.Equal("player_arm_latino", Part("ArmL"));
        Assert.Equal("player_arm_latino", Part("ArmR"));
        // A two-digit number splits over the left and right slots, tens then units, and the centre
        // slot is emptied.
        Assert.Equal("number_back_2", Part("NumberBackLeft"));
        Assert.Equal("number_back_3", Part("NumberBackRight"));
        Assert.Null(Part("NumberBackCenter"));
        // Home-kit numbers take this team's home colour, index 4.
        Assert.Equal(TeamNumberColour(4), NumberColour("NumberBackLeft"));
        Assert.Equal(TeamNumberColour(4), NumberColour("NumberBackRight"));
    }

    [Fact]
    public void AnAwayKitTakesItsOwnSpritesAndNumberColourAndSleevesOverrideTheSkin() {
        LaunchAsMiami(() => {
            PlayerPrefs.SetString("SkinColormiami", "asian");
            ObscuredPrefs.SetInt("miami_number", 23);
        });
        Assert.Equal("number_back_2", Part("NumberBackLeft"));
        // Prefs changed at runtime show on the player once ChangeSprites redresses it.
        ObscuredPrefs.SetBool("miami_away", true);
        ObscuredPrefs.SetInt("miami_number", 7);
        PlayerPrefs.SetString("Sleevesmiami", "sleeve_team");
        MainScene.PlayerSkin.ChangeSprites();
        Assert.Equal("player_head_miami_away", Part("Head"));
        Assert.Equal("player_legs_miami_away", Part("LegR"));
        // Team sleeves map to a team-specific arm sprite instead of the skin tone.
        Assert.Equal("player_arm_sleeve_miami", Part("ArmL"));
        // A single digit sits alone in the centre slot, and the away kit uses the next colour
        // index, 5.
        Assert.Equal("number_back_7", Part("NumberBackCenter"));
        Assert.Null(Part("NumberBackLeft"));
        Assert.Null(Part("NumberBackRight"));
        Assert.Equal(TeamNumberColour(5), NumberColour("NumberBackCenter"));

        // Plain white and black sleeves use arm sprites named after them.
        foreach (string sleeve in new[] { "sleeve_white", "sleeve_black" }) {
            PlayerPrefs.SetString("Sleevesmiami", sleeve);
            MainScene.PlayerSkin.ChangeSprites();
            Assert.Equal("player_arm_" + sleeve, Part("ArmR"));
        }
        // Sleeves set to skin fall back to the saved skin tone.
        PlayerPrefs.SetString("Sleevesmiami", "sleeve_skin");
        MainScene.PlayerSkin.ChangeSprites();
        Assert.Equal("player_arm_asian", Part("ArmR"));
    }

    [Fact]
    public void ARandomPlayerIsDressedAsAnUnlockedTeamDrawnAgainOnEachLoad() {
        LaunchReturning(() => {
            ObscuredPrefs.SetBool("FirstLaunchUnlocks", true);
            ObscuredPrefs.SetBool("random", true);
            ObscuredPrefs.SetBool("miami", true);
            ObscuredPrefs.SetBool("buffalo", true);
            ObscuredPrefs.SetBool("IsRandom", true);
            ObscuredPrefs.SetString("CurrentPlayer", "random");
        });
        HashSet<string> worn = new HashSet<string>();
        // Each of the eight loads goes through the kick scene and back, and the team is drawn
        // again on each load.
        for (int load = 0; load < 8; load++) {
            string team = ObscuredPrefs.GetString("CurrentPlayer");
            Assert.Equal("player_body_" + team, Part("Body"));
            worn.Add(team);
            Do("click MainMenu/Kick", "click ChallangeKick/Play", "click Kick/Back");
        }
        // Exactly the two unlocked teams must be worn: random itself and locked teams never
        // appear, and both teams are drawn.
        Assert.Equal(new HashSet<string> { "miami", "buffalo" }, worn);
    }

    [Fact]
    public void AGhostWearsThePlayersLook() {
        LaunchAsMiami(() => {
            ObscuredPrefs.SetBool("miami_away", true);
            PlayerPrefs.SetString("Sleevesmiami", "sleeve_white");
            ObscuredPrefs.SetInt("miami_number", 48);
        });
        Do("click MainMenu/Play");
        GameObject ghost = FirstGhost();
        // The ghost is compared with the player part by part, empty slots included.
        foreach (string part in new[] { "Body", "Head", "ArmL", "ArmR", "LegL", "LegR", "NumberBackLeft", "NumberBackRight", "NumberBackCenter" }) {
            Sprite worn = ghost.transform.Find(part).GetComponent<SpriteRenderer>().sprite;
            Assert.Equal(Part(part), worn == null ? null : worn.name);
        }
        Assert.Equal("player_body_miami_away", Part("Body"));
        // 48 puts 4 on the left slot, so the ghost copies a two-digit away-kit layout.
        Assert.Equal("number_back_4", Part("NumberBackLeft"));
    }
}
