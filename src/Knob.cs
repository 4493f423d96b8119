using UnityEngine;

/// <summary>
/// Holds no behaviour.
/// </summary>
public class Knob : MonoBehaviour {

    
    public Knob()
    {
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
