/*
 * Pins a UI rect to a world object in each LateUpdate, after Update has moved things. It puts both
 * anchors at the target's viewport point from the main camera, then shifts by offset.
 */
using UnityEngine;

public class UIWorldAnchor : MonoBehaviour {

    public Transform target;

    public Vector2 offset;

    private Vector2 test;

    private RectTransform rect;

	// Use this for initialization
	void Awake()
    {
        rect = GetComponent<RectTransform>();
        test = Vector2.zero;
	}
	
    void AnchorToTarget()
    {
        Vector2 newAnchor = Camera.main.WorldToViewportPoint(target.position);
        rect.anchorMin = newAnchor;
        rect.anchorMax = newAnchor;

        rect.anchoredPosition = offset;
    }

    void LateUpdate()
    {
        AnchorToTarget();
    }
}
