using UnityEngine;

// Marks a pooled bullet.
public class BulletControl : MonoBehaviour {
}
