/*
 * Builds a still copy of the player's look and pulls it back onto the player. On enable it copies
 * each body part's sprite from a PlayerSkin, falling back to the one on the PlayerController
 * instance if none is set. It then copies each part's local x and y while keeping its own z. Each
 * frame it moves toward the player by a growing fraction and destroys its own GameObject once that
 * fraction reaches 0.95.
 */
using UnityEngine;

public class PlayerGhost : MonoBehaviour
{
    public PlayerSkin playerSkin;
    public SpriteRenderer ball;
    public SpriteRenderer body;
    public SpriteRenderer head;
    public SpriteRenderer arml;
    public SpriteRenderer armr;
    public SpriteRenderer legl;
    public SpriteRenderer legr;
    public SpriteRenderer numberBackLeft;
    public SpriteRenderer numberBackRight;
    public SpriteRenderer numberBackCenter;
    
    private Transform player;
    private float lerpTimer;
    private float lerpTime = 0.5f;
    
    void OnEnable()
    {
        // Sprites must be set first, because this step fills in playerSkin when it is unset and
        // SetGhostPositions reads it.
        SetGhostSprites();
        SetGhostPositions();
        // Update reads player, so the PlayerController instance must exist whenever a ghost is
        // enabled.
        player = PlayerController.GetInstance().transform;
    }

    void SetGhostSprites()
    {
        if(playerSkin == null)
        {
            playerSkin = PlayerController.GetInstance().GetComponent<PlayerSkin>();
        }

        body.sprite = playerSkin.body.sprite;
        head.sprite = playerSkin.head.sprite;
        arml.sprite = playerSkin.arml.sprite;
        armr.sprite = playerSkin.armr.sprite;
        legl.sprite = playerSkin.legl.sprite;
        legr.sprite = playerSkin.legr.sprite;
        numberBackLeft.sprite = playerSkin.numberBackLeft.sprite;
        numberBackRight.sprite = playerSkin.numberBackRight.sprite;
        numberBackCenter.sprite = playerSkin.numberBackCenter.sprite;
    }

    void SetGhostPositions()
    {
        body.transform.localPosition =      new Vector3(playerSkin.body.transform.localPosition.x,         playerSkin.body.transform.localPosition.y,         body.transform.localPosition.z);
        head.transform.localPosition =      new Vector3(playerSkin.head.transform.localPosition.x,         playerSkin.head.transform.localPosition.y,         head.transform.localPosition.z);
        arml.transform.localPosition =      new Vector3(playerSkin.arml.transform.localPosition.x,         playerSkin.arml.transform.localPosition.y,         arml.transform.localPosition.z);
        armr.transform.localPosition =      new Vector3(playerSkin.armr.transform.localPosition.x,         playerSkin.armr.transform.localPosition.y,         armr.transform.localPosition.z);
        legl.transform.localPosition =      new Vector3(playerSkin.legl.transform.localPosition.x,         playerSkin.legl.transform.localPosition.y,         legl.transform.localPosition.z);
        legr.transform.localPosition =      new Vector3(playerSkin.legr.transform.localPosition.x,         playerSkin.legr.transform.localPosition.y,         legr.transform.localPosition.z);
        numberBackLeft.transform.localPosition = new Vector3(playerSkin.numberBackLeft.transform.localPosition.x, playerSkin.numberBackLeft.transform.localPosition.y,      numberBackLeft.transform.localPosition.z);
        numberBackRight.transform.localPosition = new Vector3(playerSkin.numberBackRight.transform.localPosition.x, playerSkin.numberBackRight.transform.localPosition.y,   numberBackRight.transform.localPosition.z);
        numberBackCenter.transform.localPosition = new Vector3(playerSkin.numberBackCenter.transform.localPosition.x, playerSkin.numberBackCenter.transform.localPosition.y,   numberBackCenter.transform.localPosition.z);
        ball.transform.localPosition = new Vector3(playerSkin.ball.transform.localPosition.x, playerSkin.ball.transform.localPosition.y, ball.transform.localPosition.z);
    }

    void Update()
    {
        LerpToPlayer();
    }

    void LerpToPlayer()
    {
        lerpTimer += Time.deltaTime;
        // t counts up from 0 and reaches 1 after lerpTime seconds; with lerpTime 0.5, 0.4 seconds
        // gives t = 0.8.
        float t = lerpTimer / lerpTime;

        if (t > 0.8f)
        {
            // Past 0.8 the step is boosted by ten times the frame time, e.g. 0.16 at 60 fps, so
            // the ghost closes the last gap fast.
            t += 10 * Time.deltaTime;
        }

        // Lerp starts from the ghost's current position, not its spawn point, so each frame covers
        // fraction t of the gap that is left.
        transform.position = Vector3.Lerp(transform.position, player.position, t);

        Debug.Log("Lerping ghost");

        // Since t reaches 0.95 no later than 0.475 seconds, no ghost lives longer than that.
        if (t >= 0.95f)
        {
            Destroy(gameObject);
        }
    }
}
