/*
 * Toggles an Image between two sprites each time more than blinkingSpeed seconds build up, and
 * leaves it showing spriteOff when the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class BlinkingImage : MonoBehaviour {
    public float blinkingSpeed = 1f;

    public Sprite spriteOn;
    public Sprite spriteOff;

    private float blinkTimer;
    private float blinkLimit;

    private Image im;

    void Awake () {
        im = GetComponent<Image>();
        // Read once in Awake, so changing blinkingSpeed later has no effect on the blink rate.
        blinkLimit = blinkingSpeed;
    }

    void OnDisable() {
        im.sprite = spriteOff;
    }

    void LateUpdate () {
        blinkTimer += Time.deltaTime;
        if(blinkTimer > blinkLimit) {
            blinkTimer = 0;
            SwapSprites();
        }
    }

    void SwapSprites() {
        // Any sprite other than spriteOff, including the starting one, is replaced by spriteOff.
        if(im.sprite == spriteOff) {
            im.sprite = spriteOn;
        } else {
            im.sprite = spriteOff;
        }
    }
}
