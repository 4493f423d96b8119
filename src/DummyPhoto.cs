/*
 * Turns to face the player each frame. When a Player-tagged collider enters its trigger, it shows
 * the flash object and plays the photo sound, then hides the flash again after half a second.
 */
using UnityEngine;

public class DummyPhoto : MonoBehaviour {

    public GameObject flash;

    private Transform player;

	void Awake () {

        flash.SetActive(false);
	}

    void Update()
    {
        if (player == null)
        {
            player = GameController.GetInstance().GetPlayer().transform;
        }
        RotateToPlayer();
    }

    void RotateToPlayer()
    {
        if (!player)
        {
            return;
        }

        float rotZ = Mathf.Atan2(player.transform.position.y - transform.position.y, player.transform.position.x - transform.position.x) * Mathf.Rad2Deg + 90;
        transform.eulerAngles = new Vector3(0.0f, 0.0f, rotZ);

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            TakePhoto();
        }
    }

    void TakePhoto()
    {
        flash.SetActive(true);
        AudioManager.GetInstance().PlayPhoto();
        // Invoke finds DisableFlash by name, so the two must be renamed together.
        Invoke("DisableFlash", 0.5f);
    }

    void DisableFlash()
    {
        flash.SetActive(false);
    }   
}
