/*
 * Runs the kick challenge as a three-step state machine driven by ActionButton: state 0 swings the
 * aim, state 1 fills the power bar, and state 2 kicks the ball and waits for the outcome. The kick
 * turns GolfAim's power and aim into a force and a torque on the ball. The ball reports a goal
 * through Success, while Update calls Fail if no goal comes within kickFailThreshold seconds.
 * State changes are noticed in Update and broadcast through a static event whose handler refreshes
 * infoText. After a goal the next press starts another round; after a failure it reloads the
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChallangeKickController : MonoBehaviour {

    public static ChallangeKickController instance;
    
    // State changed event and delegate definition
    public delegate void ChallangeKickStateChanged(int state);
    /// <summary>
    /// Raised from Update rather than where state changes, so handlers run at most once per frame.
    /// </summary>
    public static event ChallangeKickStateChanged OnChallangeKickStateChanged;

    // Constants
    const int KICK_POWER = 1750;
    const int MAX_POWER_HORIZONTAL = 1000;

    // Cameras
    public CameraKick cameraKick;

    // Bars
    public GolfAim golfAim;

    // Score and text
    public Text infoText;
    public Text scoreText;

    // Fill images
    public Image powerBar;
    public Image aimBar;

    // Ball
    public GameObject ball; 

    // Players
    public Animator playerAnimator;
    public Animator ballHolderAnimator;

    // Background prefabs
    public SpriteRenderer backgroundSpriteRenderer;
    public Sprite[] backgroundSprites;

    // Gate prefabs
    public SpriteRenderer gateSpriteRenderer;
    public Sprite[] gateSprites;

    private int score = 0;
    /// <summary>
    /// 0 is aiming, 1 is powering and 2 is kicked; ActionButton moves it forward and NextLevel sets
    /// it back to 0.
    /// </summary>
    private int state = 0;

    // Rigidbody of the ball
    private Rigidbody2D ballRB;
    
    private float powerBarSpeed = 1;
    private float aimBarSpeed = 1;
    
    private bool stopPowerBar;
    private bool stopAimBar = true;
    private bool powerBarAscending = true;
    private bool aimBarAscending = true;
    /// <summary>
    /// Set from Kick until Success or Fail; while it is set the fail timer runs and a press in
    /// state 2 does nothing.
    /// </summary>
    private bool kicked;
    private bool gameOver;

    private float kickTimer = 1;
    private float kickFailThreshold = 3;
    
    /// <summary>
    /// Starts at -1 so the first Update sees a change and sets the text for state 0.
    /// </summary>
    private int lastState = -1;

	// Use this for initialization
	void Awake ()
    {
        instance = this;
	}

    void OnEnable()
    {
        OnChallangeKickStateChanged += StateChanged;
    }

    void OnDisable()
    {
        OnChallangeKickStateChanged -= StateChanged;
    }

    void Start()
    {
        ballRB = ball.GetComponent<Rigidbody2D>();
        ResetChallange();
    }

    void ResetChallange()
    {
        state = 0;
        SetUpBars();        
        SetUpPlayers();        
        SetUpBall();
        SetInfoText();
        SetRandomBackgroundAndGate();
    }

    void SetUpBars()
    {
        golfAim.ResetPower();
        golfAim.StopPower();
        golfAim.StartAim();
    }

    void SetUpPlayers()
    {
        //place our ball
        ball.GetComponent<Animator>().SetTrigger("Idle");
        // Int arguments exclude the upper bound, so the ball gets a whole-number y from -10 to 9
        // at x 0; the holder and the kicker are then placed relative to it.
        ball.transform.position = new Vector3(0, Random.Range(-10, 10));        

        ballHolderAnimator.transform.position = ball.transform.position + new Vector3(0.5f, 0, 0);
        playerAnimator.transform.position = ball.transform.position + new Vector3(-0.15f, -0.5f, -1);

        playerAnimator.SetTrigger("Idle");
        ballHolderAnimator.SetTrigger("Idle");
    }

    void SetUpBall()
    {
        ball.transform.rotation = Quaternion.identity;

        ballRB.velocity = Vector2.zero;
        ballRB.angularVelocity = 0;
    }

    void SetRandomBackgroundAndGate()
    {
        // Int Random.Range returns 0..Length-1, so each array needs at least one sprite.
        backgroundSpriteRenderer.sprite = backgroundSprites[Random.Range(0, backgroundSprites.Length)];
        gateSpriteRenderer.sprite = gateSprites[Random.Range(0, gateSprites.Length)];
    }
    
    void SetInfoText()
    {
        // Once the kick has resolved, the game-over or score texts show.
        if (state == 0)
        {
            infoText.text = string.Empty;
        }
        else if (state == 1)
        {
            infoText.text = string.Empty;
        }
        else if (state == 2 && kicked)
        {
            infoText.text = string.Empty;
        }
        else if (gameOver)
        {
            infoText.text = "GAME OVER";
        }
        else
        {
            infoText.text = "GOOD JOB! \nSCORE: " + score;
        }
    }
    
    
	// Update is called once per frame
	void Update () {
        if (kicked)
        {
            kickTimer += Time.deltaTime;
            // The timer is counted from 0 in Kick, so an unscored ball fails 3 seconds after the
            // kick; Fail clears kicked, so this fires once.
            if(kickTimer >= kickFailThreshold)
            {
                Fail();
            }
        }

        if(state != lastState)
        {
            OnChallangeKickStateChanged(state);
        }

        lastState = state;
	}

    void StateChanged(int state)
    {
        Debug.Log("State changed, setting text");
        // Reads the state field, not the argument.
        SetInfoText();
    }

    public void ActionButton()
    {
        if (gameOver)
        {
            // Reloading the current scene starts over with a score of 0.
            Application.LoadLevel(Application.loadedLevel);
            return;
        }

        Debug.Log("state = " + state);

        switch(state)
        {
            case 0:
                state++;
                golfAim.StopAim();
                golfAim.StartPower();
                break;
            case 1:
                state++;
                golfAim.StopPower();
                Kick();
                break;
            case 2:
                // After a goal kicked is false and this starts the next round; while a kick is
                // pending the press is ignored.
                if (!kicked)
                {
                    NextLevel();
                }
                break;
            default:
                Debug.Log("Wrong state");
                break;
        }
    }

    void NextLevel()
    {
        Debug.Log("Next level");
        state = 0;
        // Unlike ResetChallange, this leaves the background and gate sprites as they are.
        SetUpBars();
        SetUpPlayers();
        SetUpBall();
        SetInfoText();
    }

    void Kick()
    {
        kickTimer = 0;

        kicked = true;

        infoText.text = string.Empty;

        playerAnimator.SetTrigger("Kick");
        ballHolderAnimator.SetTrigger("Kick");
        
        // Power in 0..1 gives up to 1750 upward, and GolfAim's aim runs about -0.5..0.5: at power
        // 0.5 and aim -0.5 the force is (-500, 875) and the torque is -50.
        float forceY = golfAim.GetNormalizedPower() * KICK_POWER;
        float forceX = golfAim.GetNormalizedAim() * MAX_POWER_HORIZONTAL;

        //kick it, rotate it, golf it
        ballRB.AddTorque(forceX/10);
        ballRB.AddForce(new Vector2(forceX, forceY));
    }

    public void Success()
    {
        // Only a pending kick scores, so a ball re-entering a Goal trigger or going in after a
        // fail counts nothing.
        if (!kicked) return;
        kicked = false;
        score++;

        scoreText.text = score.ToString();

        SetInfoText();

        AudioManager.GetInstance().PlayTouchdown();
    }

    void Fail()
    {
        Debug.Log("FAILED!");
        kicked = false;
        gameOver = true;
        SetInfoText();

        AudioManager.GetInstance().PlayGameOver();
    }

    bool RandomBool()
    {
        return Random.value > 0.5f;
    }

    public void BackToMainMenu()
    {
        Application.LoadLevel(1);
    }
    
    public GameObject GetBall()
    {
        return ball;
    }

    public GameObject GetPlayer()
    {
        return GameObject.FindWithTag("Player");
    }

    public int GetScore()
    {
        return score;
    }
}
