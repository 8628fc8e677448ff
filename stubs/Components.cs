// Stand-in for the Unity engine, not Unity itself: the transforms, 2D bodies, camera, renderers,
// sound and UI text that the game's scripts use. Bodies move and turn their transforms each frame,
// with no gravity and no contacts: the host places objects and delivers collisions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal List<Transform> children = new List<Transform>();
        internal float angle;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Transform parent => parentT;
        float worldAngle => angle + (parentT ? parentT.worldAngle : 0);

        public Vector3 position
        {
            // Parent scale is not applied here, unlike Unity, where a parent's scale stretches its
            // children's positions.
            get => parentT ? parentT.position + Turn(localPosition, parentT.worldAngle) : localPosition;
            set => localPosition = parentT ? Turn(value - parentT.position, -parentT.worldAngle) : value;
        }

        public Quaternion rotation
        {
            get => new Quaternion { angle = worldAngle };
            set => angle += value.angle - worldAngle;
        }

        public Vector3 localEulerAngles
        {
            get => new Vector3(0, 0, (angle % 360 + 360) % 360);
            // Only z is kept here; Unity keeps all three angles.
            set => angle = value.z;
        }

        public Vector3 up => Turn(Vector3.up, worldAngle);
        public Vector3 right => Turn(Vector3.right, worldAngle);

        static Vector3 Turn(Vector3 v, float degrees)
        {
            float c = (float)Math.Cos(degrees * Mathf.Deg2Rad), s = (float)Math.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            var was = position;
            float wasAngle = worldAngle;
            if (parentT) parentT.children.Remove(this); else Engine.roots.Remove(gameObject);
            parentT = p;
            if (p) p.children.Add(this); else Engine.roots.Add(gameObject);
            if (worldPositionStays) { position = was; angle += wasAngle - worldAngle; }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
        public Rect rect => new Rect { width = offsetMax.x - offsetMin.x, height = offsetMax.y - offsetMin.y };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        Vector2 force;

        public void AddForce(Vector2 f) => force += f;

        internal void Simulate()
        {
            var constant = GetComponent<ConstantForce2D>();
            if (constant && constant.enabled) force += constant.force;
            // Force goes into velocity with no mass, which matches Unity only for a body of mass
            // 1.
            velocity += force * Time.deltaTime;
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * Time.deltaTime);
            transform.angle += angularVelocity * Time.deltaTime;
        }
    }

    public class ConstantForce2D : Behaviour
    {
        public Vector2 force;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        public Collision2D(GameObject other) { gameObject = other; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main => Engine.Objects(true).Where(g => g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool flipX;
    }

    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (!gameObject.activeInHierarchy) return;
            // isPlaying stays true until Stop, while in Unity it turns false when the clip ends.
            isPlaying = true;
            Console.WriteLine("sound: " + gameObject.name);
        }

        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
