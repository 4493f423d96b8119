/*
 * Plays the shared click sound whenever the attached Button is clicked; the AudioManager instance
 * must exist by the time of a click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

[RequireComponent(typeof(Button))]
public class ButtonClickSFX : MonoBehaviour {
    private Button btn;

    void Awake () {
        btn = GetComponent<Button>();
				btn.onClick.AddListener(delegate {
            ClickSound();
        });
    }

    void ClickSound() {
        AudioManager.GetInstance().PlayButtonClick();
    }
}
