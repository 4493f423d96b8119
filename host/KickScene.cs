// Scene 2, the kick challenge, built in code. The goal is 20 units up the field; a kick of good
// power and a centred aim reaches it within the controller's 3 s.
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

public static class KickScene {
    public static ChallangeKickController Controller;
    public static GameObject Ball;

    public static void Build() {
        // Bindings from the main scene are dropped before any of this scene's objects are created.
        ClearBindings();

        GameObject cam = Obj("Main Camera", null, 0f, 0f, -10f);
        cam.tag = "MainCamera";
        Camera camera = Add<Camera>(cam);
        camera.orthographic = true;
        // With orthographicSize 15, the camera at y 0 sees y -15 to 15. The goal and EndField
        // marker at y 20 lie beyond that at the start.
        camera.orthographicSize = 15f;
        CameraKick cameraKick = Add<CameraKick>(cam);
        cameraKick.endFieldMarker = Obj("EndField", null, 0f, 20f).transform;

        ChallangeKickController k = Controller = Add<ChallangeKickController>(Obj("ChallangeKickController", null));

        SpriteRenderer bg = Spr("Background", null, null, 0f, 10f);
        Add<AdditionalBG>(Spr("AdditionalBG", bg.transform, null).gameObject);
        SpriteRenderer gate = Spr("Gate", null, null, 0f, 20f);

        GameObject goal = Obj("Goal", null, 0f, 20f);
        goal.tag = "Goal";
        // Box is given 6 by 2 for the goal and 0.5 by 2 for each post. The posts sit at x ±3.5 on
        // the goal's line, and only the goal passes true as the last argument.
        Box(goal, 6f, 2f, true);
        foreach (float x in new[] { -3.5f, 3.5f }) {
            GameObject post = Obj(x < 0 ? "GoalPostLeft" : "GoalPostRight", null, x, 20f);
            post.tag = "GoalPost";
            Box(post, 0.5f, 2f, false);
        }

        Add<ChallangeKickField>(Obj("Field", null, 0f, 10f));

        Ball = Obj("Ball", null);
        Add<Animator>(Ball);
        Add<SpriteRenderer>(Ball).sprite = new Sprite("ball");
        Rigidbody2D body = Add<Rigidbody2D>(Ball);
        body.drag = 1f;
        BoxCollider2D ballCollider = Box(Ball, 1f, 1f, false);
        GameObject shadow = Spr("Shadow", Ball.transform, new Sprite("ball_shadow")).gameObject;
        Add<Animator>(shadow);
        Add<ChallangeKickBall>(Ball);
        VelocityCollider vc = Add<VelocityCollider>(Ball);
        // The VelocityCollider is pointed at the ball's own body and box, with the two thresholds
        // set here.
        vc.targetRigidbody = body;
        vc.affectedCollider = ballCollider;
        vc.velocityBelowThreshold = 1000f;
        vc.velocityAboveThreshold = 0.5f;

        GameObject kicker = Obj("Kicker", null);
        kicker.tag = "Player";
        Add<SpriteRenderer>(kicker).sprite = new Sprite("kicker");
        Animator kickerAnim = Add<Animator>(kicker);
        GameObject holder = Obj("Holder", null);
        Add<SpriteRenderer>(holder).sprite = new Sprite("ball_holder");
        Animator holderAnim = Add<Animator>(holder);

        GameObject ui = Canvas("Kick", true);
        GameObject aim = Ui("Aim", ui.transform, 0f, -500f);
        Img("Needle", aim.transform, new Sprite("aim_needle"), 0f, 100f);
        GolfAim golf = Add<GolfAim>(aim);
        golf.controller = k;
        Image powerBar = Img("PowerBar", ui.transform, new Sprite("power_bar"), 450f, -300f);
        golf.powerFill = Img("PowerFill", powerBar.transform, new Sprite("power_fill"));
        Image aimBar = Img("AimBar", ui.transform, new Sprite("aim_bar"), 0f, -700f);
        k.infoText = Txt("Info", ui.transform, "", 0f, 300f);
        k.scoreText = Txt("Score", ui.transform, "0", 0f, 850f);
        // Action and Back call the controller's methods directly, so `click Kick/Action` drives
        // the kick.
        Btn("Action", ui.transform, k.ActionButton, 0f, -850f);
        Btn("Back", ui.transform, k.BackToMainMenu, -450f, 850f);

        // These fields are wired last, after every object they refer to exists.
        k.cameraKick = cameraKick;
        k.golfAim = golf;
        k.powerBar = powerBar;
        k.aimBar = aimBar;
        k.ball = Ball;
        k.playerAnimator = kickerAnim;
        k.ballHolderAnimator = holderAnim;
        k.backgroundSpriteRenderer = bg;
        k.backgroundSprites = Sprites("background_", 3);
        k.gateSpriteRenderer = gate;
        // The background and gate sprite arrays come from the same helper with a count of 3 each.
        k.gateSprites = Sprites("gate_", 3);
    }
}
