/*
 * Extension methods that give an orthographic camera's visible world rectangle as half-extents and
 * min/max corners around its position.
 */
using UnityEngine;

public static class CameraExtensions {
    public static Vector2 BoundsMin(this Camera camera) {
        return (Vector2)camera.transform.position - camera.Extents();
    }

    public static Vector2 BoundsMax(this Camera camera) {
        return (Vector2)camera.transform.position + camera.Extents();
    }

    public static Vector2 Extents(this Camera camera) {
        if (camera.orthographic) {
            // The half-height is orthographicSize, and the half-width scales it by the screen
            // aspect. For example, size 15 on a 1920×1080 screen gives about (26.7, 15).
            return new Vector2(camera.orthographicSize * Screen.width / Screen.height, camera.orthographicSize);

        } else {
            Debug.LogError("Camera is not orthographic!", camera);
            // A non-orthographic camera logs an error and gets zero extents, so BoundsMin and
            // BoundsMax both return its position.
            return new Vector2();
        }
    }
}
