/*
 * Rebuilds the saucer's scene from scratch, with named objects, the shield, the level, three
 * bullets tagged Bullet and the saucer, and then drives it. Each command sets the pointer, gives
 * the saucer a transition and steps one 0.1 s frame.
 */
using System;
using UnityEngine;

// Plays Unity's part: the scene, the pointer and the frames.
public static class Scene {
    public static UFOControl Load() {
        // The scene and the time are static, so clearing them drops the last run's objects from
        // Find. Zeroing the time makes the next Frame send Awake and Start again.
        GameObject.scene.Clear();
        Time.time = 0;
        foreach (var name in new[] { "canon_model", "canon", "Diamond" })
            new GameObject(name);
        new GameObject("Shield").AddComponent<ShieldControl>();
        new GameObject("Level").AddComponent<LevelManager>();
        for (var i = 0; i < 3; i++)
            new GameObject("bullet" + i) { tag = "Bullet" }.AddComponent<BulletControl>();
        var ufo = new GameObject("UFO").AddComponent<UFOControl>();
        MonoBehaviour.Frame(0.1f);
        return ufo;
    }

    public static void Command(Transition t, float x, float y) {
        Input.mousePosition = new Vector3(x, y, 0);
        UFOControl.instance.SetTransition(t);
        MonoBehaviour.Frame(0.1f);
    }

    public static void Main() {
        var ufo = Load();
        Command(Transition.Fire, 10, 5);
        Command(Transition.ClickToRotate, 0, -10);
        ufo.SendMessage("OnTriggerEnter", new GameObject("Enemy") { tag = "Enemy" }.AddComponent<Collider>());
        Console.WriteLine("turret {0}, saucer {1}, heat {2}, shield {3}", ufo.getTurret().rotation.yaw,
            ufo.transform.rotation.yaw, ufo.BuildUp, GameObject.Find("Shield").renderer.material.GetFloat("_Alpha"));
    }
}
