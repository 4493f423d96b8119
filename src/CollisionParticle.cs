using UnityEngine;

/// <summary>
/// Destroys its own object one second after spawning.
/// </summary>
public class CollisionParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {

        Destroy(gameObject, 1);
	}

}
