/*
 * Copies the parent's sprite onto this object's renderer every second, starting 0.1 s after Start,
 * so a parent change can show up to a second late.
 */
using UnityEngine;

public class AdditionalBG : MonoBehaviour {
    private SpriteRenderer mainBgRenderer;
    private SpriteRenderer sr;

    void Awake() {
        mainBgRenderer = transform.parent.GetComponent<SpriteRenderer>();
        sr = GetComponent<SpriteRenderer>();
    }

    void Start() {
        InvokeRepeating("CopyBGSprite", 0.1f, 1f);
    }

    void CopyBGSprite() {
        sr.sprite = mainBgRenderer.sprite;
    }
}
