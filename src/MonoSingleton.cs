/*
 * Gives each subclass T its own static instance, which is filled when Awake runs.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T> {
    public static T instance;

    protected void Awake() {
        instance = (T)this;
    }
}
