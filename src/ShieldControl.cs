/*
 * Keeps the last awakened shield in instance and writes a given hp ratio to its material's _Alpha.
 */
using UnityEngine;

public class ShieldControl : MonoBehaviour {
    public static ShieldControl instance;

    private void Awake() {
        instance = this;
    }

    public void ShieldDown(float hpRatio) {
        gameObject.renderer.material.SetFloat("_Alpha", hpRatio);
    }
}
