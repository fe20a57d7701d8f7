/*
 * Converts the pointer's screen position into a world point through the main camera.
 */
using UnityEngine;

public static class InputManager {
    public static Vector3 returnMousePos() {
        return Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
}
