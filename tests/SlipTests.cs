// Plain slips in the game's scripts, each through the code path that showed it.
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SlipTests : GameTest {
    [Fact]
    public void AGiftShowsTheNameOfTheTeamItUnlocks() {
        // Every ID from index 35 to the end except onlyLocked is marked unlocked before launch, so
        // onlyLocked is the one locked entry in that range; the draw is expected to unlock it and
        // show its name in upper case.
        const string onlyLocked = "col_missisippi";
        LaunchReturning(() => {
            for (int i = 35; i < PlayerUnlocker.IDs.Length; i++) {
                if (PlayerUnlocker.IDs[i] != onlyLocked) ObscuredPrefs.SetBool(PlayerUnlocker.IDs[i], true);
            }
        });
        Do("click MainMenu/Gift", "click GiftCollege/Draw");
        Assert.True(ObscuredPrefs.GetBool(onlyLocked));
        Assert.Equal("MISSISIPPI", TextAt("GiftCollege/Done/TeamName"));
    }

    [Fact]
    public void GhostsPastTheirListOfLifetimesStillFade() {
        LaunchReturning();
        Do("click MainMenu/Play");
        // Only two lifetimes are given, so ghosts spawned after the second one have no entry of
        // their own in the list.
        MainScene.Player.GetComponent<PlayerGhosting>().ghostTimes = new[] { 0.3f, 0.2f };
        FirstGhost();
        Engine.Run(1f);
        // The lower bound means at least one ghost is still alive; the upper bound of 10 only
        // holds if ghosts spawned past the list are also removed after a second of simulated time.
        Assert.InRange(Engine.Roots.Count(g => g.name == "Ghost(Clone)"), 1, 10);
    }

    [Fact]
    public void AfterAProRunTheRatePopupFrameIsThePros() {
        LaunchReturning(() => ObscuredPrefs.SetInt("GamesPlayed", 3));
        // GamesPlayed is already 3 at launch; this input sequence ends the run and reaches
        // GameOver.
        Do("click MainMenu/Play", "touch 1080 1100", "wait 2", "key escape");
        Assert.True(Open("GameOver"));
        Assert.True(Commands.Find("GameOver/RatePopUp").activeSelf);
        Assert.Equal("frame_pro", Commands.Find("GameOver/RatePopUp/Frame").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheShuffleCanLeaveAFieldInItsPlace() {
        ChallangeKickField field = new GameObject("Field").AddComponent<ChallangeKickField>();
        bool fixedPoint = false;
        for (int n = 0; n < 50 && !fixedPoint; n++) {
            int[] order = { 0, 1, 2, 3, 4, 5 };
            field.Shuffle(order);
            // A position whose value still equals its index counts as a fixed point; for 6 items
            // about 37% of uniform shuffles have none, so 50 such shuffles in a row would happen
            // with a chance of roughly 0.37^50.
            fixedPoint = order.Where((v, i) => v == i).Any();
        }
        Assert.True(fixedPoint);
    }

    [Fact]
    public void AGhostClosesInOnThePlayer() {
        LaunchReturning();
        Do("click MainMenu/Play");
        GameObject ghost = FirstGhost();
        float spawnY = ghost.transform.position.y;
        Engine.Run(0.1f);
        // A larger y after 0.1 s of simulated time is read as the ghost moving toward the player.
        Assert.True(ghost.transform.position.y > spawnY);
    }
}
