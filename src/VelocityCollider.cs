using UnityEngine;

public class VelocityCollider : MonoBehaviour {
    
    public Rigidbody2D targetRigidbody;

    public Collider2D affectedCollider;

    public float velocityBelowThreshold = 1;
    public float velocityAboveThreshold = 1000;

    bool conditionsMet;

    void Update()
    {
        CheckVelocity();
        HandleCollider();
    }

    void CheckVelocity()
    {
        // The collider is enabled only when speed is below the first value and above the second at
        // once; with the defaults 1 and 1000 that never holds.
        conditionsMet = (targetRigidbody.velocity.magnitude < velocityBelowThreshold)
                     && (targetRigidbody.velocity.magnitude > velocityAboveThreshold);
    }

    void HandleCollider()
    {
        if (conditionsMet)
        {
            affectedCollider.enabled = true;
        }
        else
        {
            affectedCollider.enabled = false;
        }
    }

}
