/*
 * Drives the ball's look from its Rigidbody2D velocity each frame, setting animation speed, scale,
 * shadow position and sort order. When vertical velocity turns positive, it logs a predicted stop
 * point and starts one of two fly animations on the ball and on its shadow, which must be child 0
 * with its own Animator. Entering a Goal-tagged trigger reports to the controller's Success.
 */
using UnityEngine;

public class ChallangeKickBall : MonoBehaviour {
    
    // Main Controller
    private ChallangeKickController gameController;    
            
    // this ball's rigidbody2D
    private Rigidbody2D rb;        
        
    // this ball's spriteRenderer
    private SpriteRenderer sr;        
        
    // animator of the ball
    private Animator anim;
    
    // animator of the ball
    private Animator animShadow;

    // transform of the shadow
    private Transform transformShadow;
    
    // is the ball being kicked this frame
    private bool isKicked;
    
    // is the ball being kicked last frame
    private bool isKickedLastFrame;

    private float ballScale = 1;

	// Use this for initialization
	void Awake () {
        anim = GetComponent<Animator>();
        animShadow = transform.GetChild(0).GetComponent<Animator>();
        transformShadow = transform.GetChild(0);
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
	}

    void Start()
    {
        gameController = FindObjectOfType<ChallangeKickController>();
    }
    
	// Update is called once per frame
	void Update () {

        if(rb.velocity.y > 0)
        {
            isKicked = true;
        }
        else
        {
            isKicked = false;
        }

        // Acting on the rising edge only runs the prediction and the animation once per climb, not
        // on every frame of it.
        if(isKicked && !isKickedLastFrame)
        {
            PredictStopPosition();
            StartFlyAnimation();
        }

        isKickedLastFrame = isKicked;

        UpdateAnimationSpeed();
        UpdateBallScale();
        UpdateBallShadow();
        UpdateSortingLayer();
	}

    private void UpdateAnimationSpeed()
    {
        // A vertical speed of 10 gives 2, which is clamped to 1.5; falling or resting gives 0,
        // which freezes both animations.
        anim.speed = Mathf.Clamp(rb.velocity.y/5, 0, 1.5f);
        animShadow.speed = anim.speed;
    }

    private void UpdateBallScale()
    {
        // The target is half the vertical speed held to 2..4, eased 2% per frame from the current
        // scale: at scale 2 and vy 8 the target is 4, so this frame sets 2.04.
        ballScale = Mathf.Clamp(rb.velocity.y / 2, 2, 4);

        ballScale = Mathf.Lerp(transform.localScale.y, ballScale, 0.02f);
        transform.localScale = new Vector3(ballScale, ballScale, 1);
    }

    private void UpdateBallShadow()
    {
        // At speed 10 the shadow sits 1 below the ball, since (10 - 2) / 4 = 2 is halved by the
        // 0.5 lerp, and 0.5 to the right, since the x shift works out to speed / 20.
        float posY = Mathf.Lerp(transform.position.y, transform.position.y - Mathf.Clamp((rb.velocity.magnitude - 2f) / 4f, 0f, 10f), 0.5f);
        float posX = Mathf.Lerp(transform.position.x, transform.position.x + rb.velocity.magnitude/2, 0.1f);

        transformShadow.position = new Vector3(posX, posY, 0);
    }

    private void UpdateSortingLayer()
    {
        if (rb.velocity.y < 1)
        {
            sr.sortingOrder = -3;
        }
        else
        {
            sr.sortingOrder = 1;
        }
    }

    private void StartFlyAnimation()
    {
        // Clearing all three triggers on both animators stops a trigger left from an earlier kick
        // from firing after the new pick.
        anim.ResetTrigger("Idle");
        animShadow.ResetTrigger("Idle");

        anim.ResetTrigger("Fly1");
        animShadow.ResetTrigger("Fly1");

        anim.ResetTrigger("Fly2");
        animShadow.ResetTrigger("Fly2");

        // With int arguments the upper bound is excluded, so this is 0 or 1, an even pick between
        // Fly1 and Fly2.
        if (Random.Range(0, 2) == 0)
        {    
            anim.SetTrigger("Fly1");
            animShadow.SetTrigger("Fly1");
        }
        else
        {
            anim.SetTrigger("Fly2");
            animShadow.SetTrigger("Fly2");
        }
    }

    private void PredictStopPosition()
    {
        Debug.Log("Start kick velocity = " + rb.velocity);
        // Velocity divided by linear drag estimates the resting point; the value only goes to the
        // log, and zero drag makes it non-finite.
        Vector3 endPos = transform.position + (Vector3)(rb.velocity / rb.drag);
        Debug.Log("Predicted position = " + endPos.x + ", " + endPos.y);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Goal")
        {
            gameController.Success();
            Debug.Log("Score ball velocity = " + rb.velocity.magnitude);
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "GoalPost")
        {
            Debug.Log("Ball hit goalpost");
        }
    }
}
