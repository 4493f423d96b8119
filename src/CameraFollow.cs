/*
 * Moves the camera after the player once the game has started: it eases toward a point above the
 * player, drifts upward at a settable idle speed and stays near the horizontal centre. Other code
 * switches it into fight centering, skill-move tracking or a reset through its public setters.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    private static CameraFollow Instance;

    public float followSpeedX = 5f;
    public float followSpeedY = 0.4f;
    public float horizontalLockDistance = 2.28f;
    public float playerDist = 3f;
    public float idleSpeed;
    private Transform player;
    private bool centeringOnFight;
    private bool isSkillMove;

    void Awake () {
        Instance = this;
	}

    void Start () {
        player = PlayerController.GetInstance ().transform;
	}

    void Update () {
        // Fight centering overrides every other movement until SetCameraRetry clears it.
        if (centeringOnFight) {
            Center ();
        } else {
            if (GameController.isGameStarted) {
                Follow ();
                MoveByIdleSpeed ();
                if (isSkillMove) {
                    CenterOnSkillMove ();
                }
            }
        }
    }

    void CenterOnSkillMove () {
        float x = Mathf.Lerp (transform.position.x, player.transform.position.x, 2f * Time.deltaTime);
        float y = Mathf.Lerp (transform.position.y, player.transform.position.y + 0.5f, 5f * Time.deltaTime);
        transform.position = new Vector3 (x, y, transform.position.z);
    }

    void MoveByIdleSpeed () {
        transform.Translate (Vector3.up * Time.deltaTime * idleSpeed);
    }

    void Follow () {
        // The Lerp factor is speed times frame time: at followSpeedX 5 and 0.02 s per frame the
        // camera covers 10% of the remaining gap.
        float x = Mathf.Lerp (transform.position.x, player.position.x, followSpeedX * Time.deltaTime);
        float y = Mathf.Lerp (transform.position.y, player.position.y + playerDist, followSpeedY * Time.deltaTime);
        if (!isSkillMove) {
            // Outside a skill move, x is eased back into the range ±horizontalLockDistance rather
            // than snapped, so the player can briefly pull the camera past it.
            x = Mathf.Lerp (x, Mathf.Clamp (x, -horizontalLockDistance, horizontalLockDistance), 3f * Time.deltaTime);
        }
        transform.position = new Vector3 (x, y, transform.position.z);
	}

    void Center () {
        // The target's z is the player's z plus the camera's current z.
        Vector3 targetPos = player.position + new Vector3(0, 2, transform.position.z);
        transform.position = Vector3.Lerp (transform.position, targetPos, 3 * Time.deltaTime);
    }

    public void SetCameraRetry () {
        transform.position = new Vector3 (player.position.x, player.position.y + 3f, transform.position.z);
        centeringOnFight = false;
    }

    public void CenterCameraOnFight () {
        centeringOnFight = true;
    }

    public void SetIdleSpeed (float speed) {
        idleSpeed = speed;
    }

    public void SetSkillMove (bool status) {
        isSkillMove = status;
    }

    public static CameraFollow GetInstance () {
        return Instance;
    }
}
