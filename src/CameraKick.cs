/*
 * Moves and zooms an orthographic camera during a kick challenge, driven by the state number that
 * ChallangeKickController broadcasts. Each state sets a target position and size, and LateUpdate
 * eases the camera toward them every frame. In state 2 the target follows the ball until the top
 * edge of the view passes y = 20, and after that the target stays fixed. Start reads the ball and
 * player from the controller's instance, so that instance must exist by then.
 */
using UnityEngine;

public class CameraKick : MonoBehaviour {
    public Transform endFieldMarker;

    private Camera cam;
    private Vector3 camPos;
    private float camSize = 15;

    private float baseLerpSpeed = 0.02f;
    private float lerpSpeed = 0.02f;

    private bool isFollowingBall;

    private Transform ball;
    private Transform player;

    void Awake () {
        cam = GetComponent<Camera>();
        camPos = new Vector3(0f, 0f, -10f);
    }

    void OnEnable() {
        // Subscribing here and unsubscribing in OnDisable means a disabled or destroyed camera
        // stops getting state events.
        ChallangeKickController.OnChallangeKickStateChanged += StateChanged;
    }

    void OnDisable() {
        ChallangeKickController.OnChallangeKickStateChanged -= StateChanged;
    }

    void Start () {
        ball = ChallangeKickController.instance.GetBall().transform;
        player = ChallangeKickController.instance.GetPlayer().transform;
    }

    void Update () {

	}

    void StateChanged(int state) {
        Debug.Log("CameraKick state changed to: " + state);
        if (state == 0) {
            isFollowingBall = false;
            // Frames the player and the end marker together. The centre is halfway between them,
            // and the size is half their vertical gap plus 1, so a gap of 20 gives 11. The
            // position snaps at once, but the size still eases.
            camSize = 1f + Mathf.Abs(player.position.y - endFieldMarker.position.y) / 2f;
            camPos = (player.position + endFieldMarker.position) / 2f;
            camPos.z = -10;
            cam.transform.position = camPos;
        } else if (state == 1) {
            isFollowingBall = false;
            camSize = 3f;
            camPos = player.position;
            camPos.z = -10;
        } else if (state == 2) {
            isFollowingBall = true;
            camSize = 6f;
            camPos = ball.position;
            camPos.z = -10;
        } else {
            Debug.Log("Should not happen");
        }
    }

    void LateUpdate() {
        LerpCameraPosition();
        LerpCameraSize();
        if(isFollowingBall) {
            FollowBall();
        }

        LimitCamera();
    }

    void LerpCameraSize() {
        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, camSize, lerpSpeed);
    }

    void LerpCameraPosition() {
        camPos.z = -10;
        // Moves by a fixed fraction each frame (0.06 for position, 0.02 for size), so the easing
        // speed depends on the frame rate.
        cam.transform.position = Vector3.Lerp(cam.transform.position, camPos, lerpSpeed * 3);
    }

    void FollowBall() {
        camPos = ball.position;
        camPos.z = -10;
    }

    void LimitCamera() {
        if(isFollowingBall) {
            if (cam.BoundsMax().y > 20) {
                isFollowingBall = false;
                // BoundsMax minus Extents is the camera's current centre, so the target becomes
                // half a unit below it. The Vector2 leaves z at 0, which LerpCameraPosition resets
                // to -10.
                camPos = cam.BoundsMax() - cam.Extents() - new Vector2(0f, 0.5f);
                return;
            }
        }

        lerpSpeed = baseLerpSpeed;
    }
}
