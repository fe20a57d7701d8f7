// A plain stand-in for Unity: only what the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new(0, 1, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion {
        public float yaw;
        /// <summary>
        /// Rotation is yaw only and the axis is ignored, unlike Unity.
        /// </summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis) => new() { yaw = angle };
        public static Quaternion LookRotation(Vector3 forward, Vector3 up) => new() { yaw = MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI };
        public static float Angle(Quaternion a, Quaternion b) => MathF.Abs(MathF.IEEERemainder(a.yaw - b.yaw, 360));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new() { yaw = a.yaw + b.yaw };
    }

    public class Component {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class GameObject {
        public static List<GameObject> scene = new();
        public string name, tag;
        public Transform transform = new();
        public Renderer renderer = new();
        public List<Component> components = new();
        public GameObject(string name) { this.name = name; scene.Add(this); }
        public static GameObject Find(string name) => scene.Find(o => o.name == name);
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(o => o.tag == tag).ToArray();
        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Transform {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 InverseTransformDirection(Vector3 d) {
            float r = rotation.yaw * MathF.PI / 180, cos = MathF.Cos(r), sin = MathF.Sin(r);
            return new(d.x * cos - d.z * sin, d.y, d.x * sin + d.z * cos);
        }
    }

    public class Renderer { public Material material = new(); }

    public class Material {
        Dictionary<string, float> floats = new();
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    public class Collider : Component { }

    public class Camera {
        public static Camera main = new();
        /// <summary>
        /// Maps screen x and y to world x and z at height 0, where Unity projects through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => new(p.x, 0, p.y);
    }

    public static class Input { public static Vector3 mousePosition; }

    public static class Time { public static float time; }

    public class WaitForSeconds {
        public float end;
        public WaitForSeconds(float seconds) { end = Time.time + seconds; }
    }

    public class MonoBehaviour : Component {
        List<IEnumerator> routines = new();
        /// <summary>
        /// The first step waits for the end of a Frame, where Unity runs it at once.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => routines.Add(routine);
        public void SendMessage(string name, params object[] args) =>
            GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);

        public static void Frame(float deltaTime) {
            var behaviours = GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            // Awake and Start come only while the time is 0, so objects added later never get
            // them, unlike Unity.
            if (Time.time == 0) {
                behaviours.ForEach(b => b.SendMessage("Awake"));
                behaviours.ForEach(b => b.SendMessage("Start"));
            }
            behaviours.ForEach(b => b.SendMessage("Update"));
            Time.time += deltaTime;
            foreach (var b in behaviours)
                b.routines.RemoveAll(r => !(r.Current is WaitForSeconds w && Time.time < w.end) && !r.MoveNext());
        }
    }
}
