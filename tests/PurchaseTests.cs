// Purchases through the options and team-select buttons; the store stand-in refuses unless
// the test makes it sell (Unibiller.SellForTests) or marks an item owned (Unibiller.OwnForTests).
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class PurchaseTests : GameTest {
    /// <summary>
    /// Product IDs handed to the store; Boost ends in a dot and gets a team ID appended, as in
    /// Boost + "washington".
    /// </summary>
    const string RemoveAds = "com.sylavangames.touchdownhero2.removeads";
    const string UnlockAll = "com.ixbedor.touchdownhero2.unlockall";
    const string Boost = "com.ixbedor.touchdownhero2.boost.";

    [Fact]
    public void RemoveAdsShowsLoadingUntilTheStoreAnswersAndOnlyAPaidOneRemovesTheAds() {
        LaunchReturning();
        Do("click MainMenu/Options", "click Options/RemoveAds");
        // LoadingIAP is expected to stay open while the purchase is still pending.
        Assert.True(Open("LoadingIAP"));
        // The store answers after the wait; no sale was set up, so the purchase fails, the loading
        // screen closes, nothing is granted and the button remains.
        Do("wait 1");
        Assert.True(Printed("STORE: purchase of " + RemoveAds + " failed"));
        Assert.False(Open("LoadingIAP"));
        Assert.False(ObscuredPrefs.GetBool("AdsRemoved"));
        Assert.Contains("  button RemoveAds", Show());

        // Once the store is set to sell the item, the same button succeeds and the button is
        // expected to vanish from the dump.
        Unibiller.SellForTests(RemoveAds, "$1.99");
        Do("click Options/RemoveAds", "wait 1");
        Assert.True(ObscuredPrefs.GetBool("AdsRemoved"));
        Assert.False(Open("LoadingIAP"));
        Assert.DoesNotContain("  button RemoveAds", Show());
    }

    [Fact]
    public void UnlockAllBoughtInTeamSelectUnlocksEveryTeam() {
        LaunchReturning();
        // The sale is set up before team select opens so the popup has a price; without one the
        // Buy button stays locked, as the last test in this class shows.
        Unibiller.SellForTests(UnlockAll, "$4.99");
        Do("click MainMenu/Teams", "click PlayerSelect/Right", "click PlayerSelect/UnlockAllFlag",
           "click PlayerSelect/UnlockAll/Buy", "wait 1");
        Assert.True(ObscuredPrefs.GetBool("UnlockAll"));
        // Every ID in PlayerUnlocker.IDs must be unlocked; the ID is passed as the failure message
        // so a failing run names the team.
        foreach (string team in PlayerUnlocker.IDs) Assert.True(ObscuredPrefs.GetBool(team), team);
        Assert.Equal("UNLOCKED!", TextAt("PlayerSelect/Requirements"));
        Assert.DoesNotContain("  button Buttons/UnlockAllFlag", Show());
    }

    [Fact]
    public void BoostingALockedTeamUnlocksItAndShowsTheBoostedIcons() {
        LaunchReturning();
        // Both boost IDs are put on sale; the drag of -280 and the two-second wait move the
        // carousel until the team shown is the one the Name assert expects.
        Unibiller.SellForTests(Boost + "default", "$0.99");
        Unibiller.SellForTests(Boost + "washington", "$0.99");
        Do("click MainMenu/Teams", "drag PlayerSelect/Carousel -280", "wait 2", "click PlayerSelect/BoostFlag",
           "click PlayerSelect/Boost/Buy", "wait 1");
        // A boost is expected to set both the team's _boosted flag and its plain unlock flag.
        Assert.True(ObscuredPrefs.GetBool("washington_boosted"));
        Assert.True(ObscuredPrefs.GetBool("washington"));
        Assert.Equal("WASHINGTON", TextAt("PlayerSelect/Name"));
        Assert.Contains("  image Buttons/Boosted: boosted_icons", Show());
        Assert.DoesNotContain("  button Buttons/BoostFlag", Show());
        Assert.Contains("  button Buttons/Select", Show());
    }

    [Fact]
    public void RestoreGivesBackOnlyTheOwnedItems() {
        LaunchReturning();
        // Two items are owned and one is only for sale; Restore is expected to grant only the
        // owned ones, and the col_lsu boost also unlocks that team.
        Unibiller.OwnForTests(RemoveAds);
        Unibiller.OwnForTests(Boost + "col_lsu");
        Unibiller.SellForTests(UnlockAll, "$4.99");
        Do("click MainMenu/Options", "click Options/Restore", "wait 1");
        Assert.True(ObscuredPrefs.GetBool("AdsRemoved"));
        Assert.True(ObscuredPrefs.GetBool("col_lsu"));
        Assert.True(ObscuredPrefs.GetBool("col_lsu_boosted"));
        // UnlockAll was for sale but never owned, so restore must not grant it, and no other team
        // such as col_alabama is unlocked.
        Assert.False(ObscuredPrefs.GetBool("UnlockAll"));
        Assert.False(ObscuredPrefs.GetBool("col_alabama"));
        Assert.DoesNotContain("  button RemoveAds", Show());
    }

    [Fact]
    public void WithoutAStorePriceTheUnlockAllAndBoostPopupsCannotBuy() {
        LaunchReturning();
        // No SellForTests call is made here, so the store has no price for either item.
        Do("click MainMenu/Teams", "click PlayerSelect/UnlockAllFlag");
        Assert.Equal("", TextAt("PlayerSelect/UnlockAll/Price"));
        Assert.Contains("  button UnlockAll/Buy (locked)", Show());
        // Clicking the locked Buy is expected to do nothing, so the popup can still be closed and
        // the boost popup opened.
        Do("click PlayerSelect/UnlockAll/Buy", "click PlayerSelect/UnlockAll/Close", "click PlayerSelect/BoostFlag");
        Assert.Equal("", TextAt("PlayerSelect/Boost/Price"));
        Assert.Contains("  button Boost/Buy (locked)", Show());
        Do("click PlayerSelect/Boost/Buy");
        // No purchase line at all may be logged, and the loading screen must never have opened.
        Assert.False(Printed("STORE: purchase of"));
        Assert.False(Open("LoadingIAP"));
    }
}
