using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the swinging aim needle and the bouncing power fill, both advanced per frame while
/// enabled.
/// </summary>
public class GolfAim : MonoBehaviour {
    
    // Reference to the Golf Controller
    public ChallangeKickController controller;

    // How far to allow aim to go in either direction
    public float angleLimit = 45;

    // How quickly the aim will move
    public float angleSpeed = 50;

    // How fast the power bar fills
    public float powerSpeed = 1;

    // The image for the power bar
    public Image powerFill;

    // Keep track of the actual angle (we use eulers, and it stores values 0-360, which is dumb)
    private float currentAngle;

    // Keep track of the amount of power
    private float currentPower;

    // State properties
    private bool aiming;
    private bool aimAscending;
    private bool powering;
    private bool powerAscending;

    RectTransform golfAimRect;
    
	// Use this for initialization
	void Awake () {
        golfAimRect = GetComponent<RectTransform>();

        // Both bars run from Awake until told to stop.
        aiming = true;
        powering = true;
	}// End of function Awake
	
	// Update is called once per frame
	void Update () {
        if (aiming)
        {
            ProcessAngleChange();
        }
        if (powering)
        {
            ProcessPowerChange();
        }
	}// End of function Update

    void ProcessAngleChange()
    {
        float angle = golfAimRect.eulerAngles.z;

        // Puke
        if (angle > 180)
        {
            angle -= 360;
        }

        // Increase or decrease depending on direction
        if (aimAscending)
        {
            angle += angleSpeed * Time.deltaTime;    
        }
        else
        {
            angle -= angleSpeed * Time.deltaTime;    
        }        

        // Check for the limit
        if (angle <= -angleLimit)
        {
            aimAscending = true;
        } 
        else if (angle >= angleLimit)
        {
            aimAscending = false;
        }

        currentAngle = angle;
        Debug.Log("current angle: " + currentAngle);
        Debug.Log("normalized angle: " + GetNormalizedAim());

        // Back to 0..360 for Quaternion.Euler.
        if (angle < 0)
        {
            angle += 360;
        }

        golfAimRect.localRotation = Quaternion.Euler(0, 0, angle);
    }// End of function ProcessAngleChange

    void ProcessPowerChange()
    {
        if (powerAscending)
        {
            currentPower += powerSpeed * Time.deltaTime;
        }
        else
        {
            currentPower -= powerSpeed * Time.deltaTime;
        }

        // Power bounces between 0 and 1 and may overshoot slightly by one frame's step.
        if (currentPower >= 1)
        {
            powerAscending = false;
        }
        else if(currentPower <= 0)
        {
            powerAscending = true;
        }

        powerFill.fillAmount = currentPower;

    }// End of function ProcessPowerChange

    public void StartAim()
    {
        aiming = true;
    }

    public void StartPower()
    {
        powering = true;
    }

    public void StopAim()
    {
        aiming = false;
    }

    public void StopPower()
    {
        powering = false;
    }

    public void ResetPower()
    {
        currentPower = 0;
        powerFill.fillAmount = 0;
    }

    public float GetNormalizedAim()
    {
        // Sign flipped and halved, e.g. angle 45 with limit 45 gives -0.5; the range is about
        // -0.5..0.5.
        return - currentAngle/angleLimit/2;
    }

    public float GetNormalizedPower()
    {
        return currentPower;
    }
}
