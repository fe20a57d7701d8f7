/*
 * Each test reloads the example scene, then sends commands or steps frames and asserts turret,
 * saucer, pool, heat or shield values.
 */
using UnityEngine;
using Xunit;

public class UFOControlTests {
    [Fact]
    public void StartUp() {
        var ufo = Scene.Load();
        Assert.Equal("bullet2", ufo.getBulletControl()[2].gameObject.name);
    }

    [Fact]
    public void Fire() {
        var ufo = Scene.Load();
        Scene.Command(Transition.Fire, 10, 1);
        Assert.Equal(45f, ufo.getTurret().rotation.yaw);
        Scene.Command(Transition.Fire, 0, 0);
        Assert.Equal(45f, ufo.getTurret().rotation.yaw);
        // FiringState.Act advances the index by one, so two Fire commands should leave it at 2.
        Assert.Equal(2, ufo.nextBulletIndex);
        Scene.Command(Transition.Reload, 0, 0);
        Assert.True(ufo.isIdle());
    }

    [Fact]
    public void Turn() {
        var ufo = Scene.Load();
        // Camera.main maps pointer (-10, 0) to world (-10, 0, 0), whose LookRotation yaw,
        // atan2(-10, 0), is -90 degrees.
        Scene.Command(Transition.ClickToRotate, -10, 0);
        Assert.Equal(-90f, ufo.transform.rotation.yaw);
    }

    [Fact]
    public void Cooling() {
        var ufo = Scene.Load();
        ufo.BuildUp = 1.2f;
        for (var i = 0; i < 5; i++)
            MonoBehaviour.Frame(0.1f);
        Assert.Equal(1.05f, ufo.BuildUp, 3);
        for (var i = 0; i < 9; i++)
            MonoBehaviour.Frame(1);
        Assert.Equal(0f, ufo.BuildUp);
    }

    [Fact]
    public void Hit() {
        var ufo = Scene.Load();
        ufo.SendMessage("OnTriggerEnter", new GameObject("Enemy") { tag = "Enemy" }.AddComponent<Collider>());
        // One hit takes hp from 10 to 9, so the shield's _Alpha should read 0.9.
        Assert.Equal(0.9f, GameObject.Find("Shield").renderer.material.GetFloat("_Alpha"));
    }
}
