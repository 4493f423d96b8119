/*
 * Drives the camera's Animator through named triggers for the game start and the slow-motion
 * states, and freezes the animation while the game is paused.
 */
using UnityEngine;

public class CameraAnimation : MonoBehaviour {
    private static CameraAnimation Instance;

    Animator animator;

    void Awake () {
        Instance = this;
        animator = GetComponent <Animator>();
    }

    /// <summary>
    /// Speed is 0 only at a timeScale of exactly zero; slow motion still plays at full speed.
    /// </summary>
    void Update () {
        if (Time.timeScale == 0) {
            animator.speed = 0;
        } else {
            animator.speed = 1;
        }
    }

    public void AnimateStartGame () {
        animator.SetTrigger ("StartGame");
    }

    /// <summary>
    /// Each slow-motion method clears the other two triggers first, so only one stays pending and a
    /// stale one cannot fire later.
    /// </summary>
    public void SlowMoZoomOut () {
        animator.ResetTrigger ("EndSlowMo");
        animator.ResetTrigger ("Skill");
        animator.SetTrigger ("SlowMo");
    }

    public void SlowMoEnd() {
        animator.ResetTrigger ("SlowMo");
        animator.ResetTrigger ("Skill");
        animator.SetTrigger ("EndSlowMo");
    }

    public void SlowMoSkill () {
        animator.ResetTrigger ("EndSlowMo");
        animator.ResetTrigger ("SlowMo");
        animator.SetTrigger ("Skill");
    }

    public static CameraAnimation GetInstance () {
        return Instance;
    }
}
