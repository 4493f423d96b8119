/*
 * Keeps one audio object alive across scene loads, holding the game's sound sources and driving an
 * AudioMixer's volume parameters from sfx and music flags stored in PlayerPrefs. Awake silences
 * the global listener. Start applies the saved flags to the mixer and turns the listener back on a
 * quarter second later. The mute and unmute methods set mixer levels and also save the flag, while
 * the pause pair only changes mixer levels, and only for channels whose flag is on, so pausing
 * never alters the stored preference. The play helpers start single sources, some with a random
 * pitch or a random choice of source.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour {
    //Singleton
    private static AudioManager Instance;

    public AudioMixer audioMixer;

    public AudioSource music;
    public AudioSource crowd;
    public AudioSource crowdCheer;
    public AudioSource gameOver;
    public AudioSource touchdown;
    public AudioSource wooBooDoo;
    public AudioSource collision1;
    public AudioSource collision2;
    public AudioSource collisionSkill;
    public AudioSource countdown;
    public AudioSource airhorn;
    public AudioSource whistle;
    public AudioSource skillUsed;
    public AudioSource buttonClick;
    public AudioSource shopSwipe;
    public AudioSource photo1;
    public AudioSource photo2;
    public AudioSource photo3;
    public AudioSource giftOpen;
    public AudioSource huthuthut;

    void Awake() {
        // A later duplicate destroys its own GameObject and returns before DontDestroyOnLoad,
        // leaving the first instance and its sources in place.
        if (Instance != null && Instance != this) {
            Destroy(this.gameObject);
            return;
        } else {
            Instance = this;
        }

        DontDestroyOnLoad(this.gameObject);

        // Stays silent until EnableAudio runs, so sounds started before the saved mute levels
        // reach the mixer are not heard.
        AudioListener.volume = 0f;
    }

    // Use this for initialization
    void Start () {
        CheckAudioSettings();
    }
	
    private void CheckAudioSettings() {
        //Cek Audio Setting
        if(PlayerPrefs.GetInt("AudioSetUp") == 0) {
            PlayerPrefs.SetString("sfx", "true");
            PlayerPrefs.SetString("music", "true");
            PlayerPrefs.SetInt("AudioSetUp", 999);
        }

        if(PlayerPrefs.GetString("sfx") == "true") {
            UnmuteSound();
        } else {
            MuteSound();
        }

        if(PlayerPrefs.GetString("music") == "true") {
            UnmuteMusic();
        } else {
            MuteMusic();
        }

        Invoke("EnableAudio", 0.25f);
    }

    void EnableAudio() {
        AudioListener.volume = 1f;
    }

    public void UnmuteSound() {
        // Both sfx mixer parameters are set together, and the saved flag is what
        // CheckAudioSettings, PauseMute, PauseUnmute and CancelAllEffects read later.
        this.audioMixer.SetFloat("SfxVolume", 0f);
        this.audioMixer.SetFloat("SfxVolume2", 0f);
        PlayerPrefs.SetString("sfx", "true");
    }

    public void MuteSound() {
        this.audioMixer.SetFloat("SfxVolume", -100f);
        this.audioMixer.SetFloat("SfxVolume2", -100f);
        PlayerPrefs.SetString("sfx", "false");
    }

    public void UnmuteMusic() {
        this.audioMixer.SetFloat("MusicVolume", 0f);
        PlayerPrefs.SetString("music", "true");
    }

    public void MuteMusic() {
        this.audioMixer.SetFloat("MusicVolume", -100f);
        PlayerPrefs.SetString("music", "false");

    }

    /// <summary>
    /// Only channels whose saved flag is "true" are lowered, and PlayerPrefs is not written, so
    /// PauseUnmute restores exactly those channels and a channel the user muted stays muted.
    /// </summary>
    public void PauseMute() {
        //Pause
        if (PlayerPrefs.GetString("sfx") == "true") {
            this.audioMixer.SetFloat("SfxVolume", -100f);
            this.audioMixer.SetFloat("SfxVolume2", -100f);
        }
        if (PlayerPrefs.GetString("music") == "true") {
            this.audioMixer.SetFloat("MusicVolume", -100f);
        }
    }

    public void PauseUnmute() {
        //Unpause

        if (PlayerPrefs.GetString("sfx") == "true") {
            this.audioMixer.SetFloat("SfxVolume", 0f);
            this.audioMixer.SetFloat("SfxVolume2", 0f);
        }
        if (PlayerPrefs.GetString("music") == "true") {
            this.audioMixer.SetFloat("MusicVolume", 0f);
        }
    }

    public void PlaySkillUsed() {
        skillUsed.Play();
    }

    public void PlayCrowd() {
        crowd.Play();        
    }

    public void PlayCrowdCheer() {
        // Forces a single play even if the source was set to loop.
        crowdCheer.loop = false;
        crowdCheer.Play();
    }

    public void StopCrowd() {
        crowd.Stop();
    }

    public void PlayGameOver() {
        gameOver.Play();
    }

    public void PlayTouchdown() {
        touchdown.Play();
    }

    public void PlayWooBooDoo() {
        wooBooDoo.Play();
    }

    public void PlayCollision() {
        // Integer Range excludes the max, so the index is 0 or 1 with equal odds, and the pitch
        // varies by up to ±10%.
        int collisionIndex = Random.Range(0, 2);
        float randomPitch = Random.Range(0.9f, 1.1f);
        if (collisionIndex == 0) {
            collision1.pitch = randomPitch;
            collision1.Play();
        } else {
            collision2.pitch = randomPitch;
            collision2.Play();
        }
    }

    public void PlayCollisionSkill() {
        float randomPitch = Random.Range(0.9f, 1.1f);
        collisionSkill.pitch = randomPitch;
        collisionSkill.Play();
    }

    public void PlayAirhorn() {
        airhorn.Play();
    }

    public void PlayWhistle() {
        whistle.Play();
    }

    public void PlayPhoto() {
        // Three roughly equal bands: above 0.67 plays photo1, above 0.33 plays photo2, and
        // anything else plays photo3. For example, 0.5 plays photo2.
        float rand = Random.Range(0f, 1f);

        if(rand > 0.67f) {
            photo1.Play();
        } else if(rand > 0.33f) {
            photo2.Play();
        } else {
            photo3.Play();
        }
    }

    public void PlayButtonClick() {
        buttonClick.Play();
    }

    public void PlayShopSwipe() {
        shopSwipe.Play();
    }

    public void PlayGiftOpen() {
        giftOpen.Play();
    }

    public void PlayHutHutHut() {
        huthuthut.Play();
    }

    public void TurnUpMusic() {
        music.volume = 1;
    }

    public void TurnDownMusic() {
        // Halves the current volume on each call, so two calls starting from 1 give 0.25;
        // TurnUpMusic sets it back to 1.
        music.volume *= 0.5f;
    }

    public void StopMusic() {
        music.Stop();
    }

    /// <summary>
    /// The pitch stays on the countdown source until the next call changes it.
    /// </summary>
    public void PlayCountdown(float pitch) {
        countdown.pitch = pitch;
        countdown.Play();
    }

    /// <summary>
    /// Resets the slow-motion pitch and low-pass mixer parameters to 1 and 22000, and restores
    /// SfxVolume only when sfx is enabled, so a user mute is not overridden.
    /// </summary>
    public void CancelAllEffects() {
        this.audioMixer.SetFloat("SlowMoPitch", 1f);
        this.audioMixer.SetFloat("SlowMoLowpass", 22000f);

        if (PlayerPrefs.GetString("sfx") == "true") {
            this.audioMixer.SetFloat("SfxVolume", 0f);
        }
    }

    public static AudioManager GetInstance() {
        return Instance;
    }
}
