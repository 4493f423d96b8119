// The kick challenge (scene 2), reached from the main menu's kick popup.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KickTests : GameTest {
    /// <summary>Main menu, kick popup, play. Seed 4 tees the ball up at y 6, from where a good kick reaches the goal.</summary>
    void StartKick() {
        LaunchReturning();
        Do("click MainMenu/Kick");
        // Seeding between the two clicks ties the random draws made from Play onward to seed 4.
        UnityEngine.Random.InitState(4);
        Do("click ChallangeKick/Play");
    }

    static float Needle() {
        // Euler z comes back in the range 0 to 360. Angles past 180 are shifted down so that a
        // tilt one way reads negative, e.g. 315 becomes −45.
        float z = Commands.Find("Kick/Aim").transform.eulerAngles.z;
        return z > 180f ? z - 360f : z;
    }

    static float Power() { return Commands.Find("Kick/PowerFill").GetComponent<Image>().fillAmount; }

    static void Near(float expected, float actual, float tolerance) {
        Assert.InRange(actual, expected - tolerance, expected + tolerance);
    }

    [Fact]
    public void ACentredKickScoresAGoalAndTheNextKickStartsFromAiming() {
        StartKick();
        Assert.True(Open("Kick"));
        Assert.Equal(2, Application.loadedLevel);
        Engine.Run(1.2f);                                   // the needle swings back to the centre
        // The first press fixes the aim, the second kicks, and the 1.5 s wait lets the ball reach
        // the goal.
        Do("click Kick/Action", "click Kick/Action", "wait 1.5");
        Assert.Equal("1", TextAt("Kick/Score"));
        // Show renders the newline inside the info text as a backslash followed by n.
        Assert.Contains("  text Info: GOOD JOB! \\nSCORE: 1", Show());
        Assert.Equal(1, AudioManager.GetInstance().touchdown.playCount);

        // Pressing again after a goal resets for the next kick: the ball is at rest, power is
        // empty, the needle moves again and the info is cleared.
        Do("click Kick/Action");
        Assert.Equal(Vector2.zero, KickScene.Ball.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(0f, Power());
        float needle = Needle();
        Engine.Run(0.2f);
        Assert.NotEqual(needle, Needle());
        Assert.Equal("", TextAt("Kick/Info"));
    }

    [Fact]
    public void TheNeedleSwingsThePowerBouncesAndTheKickFollowsBoth() {
        StartKick();
        List<float> angles = new List<float>();
        // Over 240 frames the needle must reach both sides, to between 40 and 46 degrees each way.
        for (int i = 0; i < 240; i++) {
            Engine.Frame();
            angles.Add(Needle());
        }
        Assert.InRange(angles.Min(), -46f, -40f);
        Assert.InRange(angles.Max(), 40f, 46f);
        Assert.Equal(0f, Power());                          // power waits for the aim

        Do("click Kick/Action");
        float aimed = Needle();
        List<float> powers = new List<float>();
        for (int i = 0; i < 150; i++) {
            Engine.Frame();
            powers.Add(Power());
        }
        // Once aimed, the needle holds still while power runs up to about 1 and back to about 0,
        // and it is rising again after 150 frames.
        Assert.Equal(aimed, Needle());
        Assert.InRange(powers.Max(), 0.98f, 1.05f);
        Assert.InRange(powers.Min(), -0.05f, 0.02f);
        Assert.True(powers.Last() > 0.5f);                  // and on its way up again

        Vector3 tee = KickScene.Ball.transform.position;
        Do("click Kick/Action");
        // The displacement is measured right after the kick press. Its x must have the opposite
        // sign to the needle angle, with the product below −1, e.g. an aim of +20 needs x below
        // −0.05.
        Vector3 flight = KickScene.Ball.transform.position - tee;
        Assert.True(flight.y > 5f);
        Assert.True(flight.x * aimed < -1f);                // a needle tilted left sends the ball left
    }

    [Fact]
    public void AKickStillFlyingAfterThreeSecondsIsGameOverAndActionThenReloads() {
        StartKick();
        Do("click Kick/Action");
        Engine.Run(1.3f);                                   // power has fallen back near zero
        Do("click Kick/Action", "click Kick/Action");       // the second press comes while the ball flies
        // The press during flight is ignored: no level advance and no info text.
        Assert.False(Printed("Next level"));
        Assert.Equal("", TextAt("Kick/Info"));

        // A kick still flying after three seconds fails the run and plays the game-over sound
        // once.
        Do("wait 3");
        Assert.True(Printed("FAILED!"));
        Assert.Contains("  text Info: GAME OVER", Show());
        Assert.Equal(1, AudioManager.GetInstance().gameOver.playCount);

        // Action after game over reloads the scene, giving a new controller and a score of zero.
        ChallangeKickController before = KickScene.Controller;
        Do("click Kick/Action");
        Assert.NotSame(before, KickScene.Controller);
        Assert.Equal("0", TextAt("Kick/Score"));
        Assert.Equal("", TextAt("Kick/Info"));
    }

    [Fact]
    public void BackReturnsToAWorkingMainMenu() {
        StartKick();
        Do("click Kick/Back");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Open("MainMenu"));
        Assert.False(Open("Kick"));
        // Going back reloads the menu scene without a second AudioManager root, and play still
        // works afterwards.
        Assert.Single(Engine.Roots, r => r.name == "AudioManager");
        Do("click MainMenu/Play");
        Assert.True(Open("InGame"));
    }

    [Fact]
    public void EachVisitDrawsABackgroundAndGateAndTheSideStripCopiesTheBackground() {
        StartKick();
        HashSet<string> seen = new HashSet<string>();
        // Later visits go through the menu without reseeding, and across four visits at least two
        // background-and-gate pairs must differ.
        for (int visit = 0; visit < 4; visit++) {
            string background = Commands.Find("Background").GetComponent<SpriteRenderer>().sprite.name;
            string gate = Commands.Find("Gate").GetComponent<SpriteRenderer>().sprite.name;
            Assert.Matches("^background_[0-2]$", background);
            Assert.Matches("^gate_[0-2]$", gate);
            Assert.Equal(background, Commands.Find("Background/AdditionalBG").GetComponent<SpriteRenderer>().sprite.name);
            seen.Add(background + " " + gate);
            Do("click Kick/Back", "click MainMenu/Kick", "click ChallangeKick/Play");
        }
        Assert.True(seen.Count > 1);
    }

    [Fact]
    public void FieldsSpawnAtTheFieldMarkerInAShuffledOrderThatCyclesThroughAllSix() {
        StartKick();
        ChallangeKickField spawner = Commands.Find("Field").GetComponent<ChallangeKickField>();
        for (int i = 0; i < 6; i++) spawner.SpawnField();
        List<GameObject> fields = Engine.Roots.Where(r => r.name.StartsWith("Fields/Field")).ToList();
        List<string> order = fields.Select(f => f.name).ToList();

        // Six spawns on top of the field already present make seven fields, all at the field
        // marker's position.
        Assert.Equal(7, fields.Count);
        Assert.All(fields, f => Assert.Equal(new Vector3(0f, 10f, 0f), f.transform.position));
        // The first six names are a permutation of Field0 to Field5 but not in sorted order, so
        // the order is shuffled.
        Assert.Equal(Enumerable.Range(0, 6).Select(n => "Fields/Field" + n + "(Clone)"), order.Take(6).OrderBy(n => n));
        Assert.NotEqual(order.Take(6).OrderBy(n => n), order.Take(6));
        // The seventh field repeats the first, so the next pass starts the same cycle again.
        Assert.Equal(order[0], order[6]);
    }

    [Fact]
    public void TheCameraFramesKickerAndGoalThenZoomsOnTheKickerThenFollowsTheBallUpToTheGoal() {
        StartKick();
        Camera cam = Camera.main;
        Vector3 kicker = Commands.Find("Kicker").transform.position;
        Engine.Run(4f);
        // After 4 s the camera frames the kicker and the goal at (0, 20). Its centre lies halfway
        // between them, and its size is half the vertical span plus 1. For example, a kicker at
        // (2, 6) gives centre (1, 13) and size 8.
        Near(kicker.x / 2f, cam.transform.position.x, 0.01f);
        Near((kicker.y + 20f) / 2f, cam.transform.position.y, 0.01f);
        Near(1f + (20f - kicker.y) / 2f, cam.orthographicSize, 0.1f);

        Do("click Kick/Action");
        Engine.Run(2.4f);
        // Aiming zooms the camera to size 3 centred on the kicker within 2.4 s.
        Near(kicker.x, cam.transform.position.x, 0.05f);
        Near(kicker.y, cam.transform.position.y, 0.05f);
        Near(3f, cam.orthographicSize, 0.2f);

        Do("click Kick/Action");
        float followed = 0f;
        for (int i = 0; i < 180; i++) {
            Engine.Frame();
            followed = Mathf.Max(followed, cam.transform.position.y);
        }
        // After the kick the camera climbs with the ball by more than 8 units. It stops with the
        // top of the view at the goal near y 20, at size 6, while the ball flies past y 25.
        Assert.True(followed > kicker.y + 8f);
        Assert.True(KickScene.Ball.transform.position.y > 25f);
        Assert.InRange(cam.BoundsMax().y, 20f, 21f);        // it stops where the goal tops the view
        Near(6f, cam.orthographicSize, 0.3f);
    }
}
