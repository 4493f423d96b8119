using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Sits on the player (tag "Player", beside its PlayerSkin). While the run is on it follows the
/// finger and reports touchdowns and tackles to GameController. The instance is overwritten on each
/// Awake.
/// </summary>
public class PlayerController : MonoBehaviour{
	/// <summary>
	/// How far above the finger the player is held, so the finger does not hide it.
	/// </summary>
	public float touchDistance;
	public float moveSpeed = 10f;

	private static PlayerController Instance;

	void Awake() {
		Instance = this;
	}

	void Start() {
		touchDistance = ObscuredPrefs.GetFloat("FingerDistance");
	}

	void Update() {
		if(GameController.isGameStarted && Input.GetMouseButton(0)) {
			Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			target.y += touchDistance;
			target.z = transform.position.z;
			transform.position = Vector3.Lerp(transform.position, target, moveSpeed * Time.deltaTime);
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Touchdowns count only while the run is on.
		if(GameController.isGameStarted && other.tag == "EndZone") {
			GameController.GetInstance().Touchdown();
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		// A tackle ends the run, so a second contact does nothing.
		if(GameController.isGameStarted && col.gameObject.tag == "Enemy") {
			GameController.GetInstance().Tackle();
		}
	}

	/// <summary>
	/// Kept in the prefs rather than a field, so it lasts through the scene reload after a game over.
	/// </summary>
	public bool GetIsCollege() {
		return ObscuredPrefs.GetBool("IsCollege");
	}

	public void SetIsCollege(bool isCollege) {
		ObscuredPrefs.SetBool("IsCollege", isCollege);
	}

	public static PlayerController GetInstance() {
		return Instance;
	}
}
