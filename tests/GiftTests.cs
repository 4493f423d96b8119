// The college gift after the free first one (SlipTests covers that): locked, ad, draw,
// customise.
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class GiftTests : GameTest {
    /// <summary>
    /// Gives the name that the college shop entry shows for a team, so the gift and customiser
    /// screens can be checked against it.
    /// </summary>
    static string ShopName(string team) {
        return Commands.Find("PlayerSelectCollege/Players/" + team).GetComponent<UIFrontPlayerShop>().GetName();
    }

    /// <summary>
    /// Puts the player exactly at the threshold for the third gift: two gifts opened need 2 × 5 =
    /// 10 gift touchdowns.
    /// </summary>
    static void GiftReady(bool adsRemoved) {
        ObscuredPrefs.SetInt("GiftsOpened", 2);
        ObscuredPrefs.SetInt("GiftTDs", 10);
        ObscuredPrefs.SetBool("AdsRemoved", adsRemoved);
    }

    [Fact]
    public void TooFewTouchdownsKeepTheGiftLockedShowingHowManyAreLeftUpTo30() {
        // Seven gifts opened would need 35 touchdowns, but the need is capped at 30, so 25 leaves
        // 5 to go.
        LaunchReturning(() => {
            ObscuredPrefs.SetInt("GiftsOpened", 7);
            ObscuredPrefs.SetInt("GiftTDs", 25);
        });
        Do("click MainMenu/Gift");
        Assert.Equal("5", TextAt("GiftCollege/Locked/NextGift"));
        // A locked gift offers neither the ad nor the draw.
        Assert.DoesNotContain("  button ReadyWithAd/ShowAd", Show());
        Assert.DoesNotContain("  button ReadyToDraw/Draw", Show());
        Do("click GiftCollege/Close");
        Assert.False(Open("GiftCollege"));
    }

    [Fact]
    public void EnoughTouchdownsAskForAnAdWhichShowsTheErrorWhenThereIsNone() {
        LaunchReturning(() => GiftReady(false));
        Do("click MainMenu/Gift");
        Assert.Contains("  button ReadyWithAd/ShowAd", Show());
        // With no ad loaded, the ad button opens an error panel, and closing that panel removes
        // its message.
        Do("click GiftCollege/ShowAd");
        Assert.Equal("NO VIDEO AVAILABLE", TextAt("GiftCollege/NoAdError/Message"));
        Do("click GiftCollege/NoAdError/Close");
        Assert.DoesNotContain("  text NoAdError/Message: NO VIDEO AVAILABLE", Show());

        // Once an ad is available, the same button plays it to the end and the reward is the draw
        // button.
        Vungle.MakeAvailable();
        Do("click GiftCollege/ShowAd");
        Assert.True(Printed("PHONE: Vungle rewarded video plays to the end"));
        Assert.Contains("  button ReadyToDraw/Draw", Show());
    }

    [Fact]
    public void AnMNectarAdComesFirstAndLeadsToTheDraw() {
        LaunchReturning(() => GiftReady(false));
        // With both ad sources ready, this one plays first and the other stays available and
        // unused.
        MNectar.MakeAvailable();
        Vungle.MakeAvailable();
        Do("click MainMenu/Gift", "click GiftCollege/ShowAd");
        Assert.True(Printed("PHONE: mNectar rewarded video plays to the end"));
        Assert.True(Vungle.IsAdvertAvailable());
        Assert.Contains("  button ReadyToDraw/Draw", Show());
    }

    [Fact]
    public void WithAdsRemovedTheDrawUnlocksACollegeTeamAndMakesItTheCurrentPlayerInCollegeColours() {
        LaunchReturning(() => GiftReady(true));
        Do("click MainMenu/Gift");
        Assert.DoesNotContain("  button ReadyWithAd/ShowAd", Show());
        Do("click GiftCollege/Draw");
        string team = ObscuredPrefs.GetString("CurrentPlayer");
        Assert.StartsWith("col_", team);
        Assert.True(ObscuredPrefs.GetBool(team));
        Assert.True(ObscuredPrefs.GetBool("IsCollege"));
        // Drawing counts the gift (2 becomes 3) and clears the gift touchdowns, so the next gift
        // starts from zero.
        Assert.Equal(3, ObscuredPrefs.GetInt("GiftsOpened"));
        Assert.Equal(0, ObscuredPrefs.GetInt("GiftTDs"));
        Assert.Equal(ShopName(team), TextAt("GiftCollege/Done/TeamName"));
        Assert.Equal("body_" + team, Commands.Find("GiftCollege/Done/Player/Body").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(ObscuredPrefs.GetBool("NewUnlockCollege"), "the college button's new badge");

        // The main scene's player is redressed at once in the drawn team's kit.
        Assert.Equal("player_body_" + team, MainScene.PlayerSkin.body.sprite.name);
    }

    [Fact]
    public void AfterTheFirstGiftThePanelCanBeClosedAgain() {
        // A default returning launch is on the free first gift, whose panel has no close button.
        LaunchReturning();
        Do("click MainMenu/Gift");
        Assert.DoesNotContain("  button Close", Show());
        // Once the first gift is drawn and its customiser closed, the panel reopens with a close
        // button.
        Do("click GiftCollege/Draw", "click GiftCollege/Customize", "wait 0.5", "click PlayerSelectCollege/Done", "click MainMenu/Gift");
        Assert.Contains("  button Close", Show());
        Do("click GiftCollege/Close");
        Assert.False(Open("GiftCollege"));
    }

    [Fact]
    public void WithEveryCollegeTeamBoughtTheDrawKeepsTheGift() {
        LaunchReturning(() => GiftReady(false));
        // Buying the unlock-all product in the shop leaves no college team to draw.
        Unibiller.SellForTests("com.ixbedor.touchdownhero2.unlockall", "$4.99");
        Do("click MainMenu/Teams", "click PlayerSelect/UnlockAllFlag", "click PlayerSelect/UnlockAll/Buy", "wait 1",
           "click PlayerSelect/Back", "click MainMenu/Gift", "click GiftCollege/Draw");
        // The draw then changes nothing: the counters stay at 2 and 10 and the panel closes.
        Assert.Equal(2, ObscuredPrefs.GetInt("GiftsOpened"));
        Assert.Equal(10, ObscuredPrefs.GetInt("GiftTDs"));
        Assert.False(Open("GiftCollege"));
    }

    [Fact]
    public void CustomiseFromTheGiftOpensTheCollegeCustomiserAndDoneKeepsTheTeam() {
        LaunchReturning(() => GiftReady(true));
        Do("click MainMenu/Gift", "click GiftCollege/Draw", "click GiftCollege/Customize", "wait 0.5");
        string team = ObscuredPrefs.GetString("CurrentPlayer");
        Assert.False(Open("GiftCollege"));
        Assert.True(Open("PlayerSelectCollege"));
        // The customiser opens on the drawn team, showing the shop's name for it.
        Assert.Equal(ShopName(team), TextAt("PlayerSelectCollege/Customize/Name"));

        Do("click PlayerSelectCollege/Done");
        Assert.False(Open("PlayerSelectCollege"));
        Assert.True(Open("MainMenu"));
        // Done keeps the drawn team as the current player, in college mode.
        Assert.Equal(team, ObscuredPrefs.GetString("CurrentPlayer"));
        Assert.True(ObscuredPrefs.GetBool("IsCollege"));
    }
}
