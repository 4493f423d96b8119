using UnityEngine;

public class VelocityCollider : MonoBehaviour {
    
    public Rigidbody2D targetRigidbody;

    public Collider2D affectedCollider;

    public float velocityBelowThreshold = 1000;
    public float velocityAboveThreshold = 1;

    bool conditionsMet;

    void Update()
    {
        CheckVelocity();
        HandleCollider();
    }

    void CheckVelocity()
    {
        // The collider is enabled only when speed is below the first value and above the second at
        // once; with the defaults that is between 1 and 1000.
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
