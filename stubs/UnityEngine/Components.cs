// Stand-in for the game engine (UnityEngine), not the engine: cameras, rendering, meshes, textures,
// sound, animation, particles and 2D physics. They hold their values and simulate nothing: no
// physics step, drawing or sound. Collisions and triggers are delivered by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public static Camera main
        {
            get
            {
                foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
                    if (g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
                return null;
            }
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // This stub always maps as an orthographic camera looking along +z with no rotation,
            // while Unity uses the camera's real projection and rotation.
            float aspect = (float)Screen.width / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                               c.y + (position.y / Screen.height * 2 - 1) * orthographicSize, c.z + position.z);
        }
    }

    public class Canvas : Behaviour { public Camera worldCamera { get; set; } }
    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float range { get; set; } = 10;
    }

    public static class GL
    {
        public const int LINES = 1;
        /// <summary>
        /// Every GL call is empty in this stub, so nothing is drawn, unlike Unity.
        /// </summary>
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Color(Color c) { }
        public static void Vertex(Vector3 v) { }
        public static void LoadOrtho() { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
    }

    public static class Shader
    {
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
    }

    public class Material : Object
    {
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        internal Material() { }
        public Material(Material source) { color = source.color; name = source.name; foreach (var f in source.floats) floats[f.Key] = f.Value; }
        public Color color { get; set; } = Color.white;
        public void SetFloat(string name, float value) { floats[name] = value; }
        public bool SetPass(int pass) { return true; }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
    }
    public class Sprite : Object
    {
        internal Rect rect;
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }
    public class Font : Object { }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public int[] triangles { get; set; } = new int[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; normals = new Vector3[0]; }
        public void RecalculateBounds() { }
        /// <summary>
        /// In this stub every normal becomes Vector3.back, while Unity computes normals from the
        /// triangles.
        /// </summary>
        public void RecalculateNormals()
        {
            var n = new Vector3[vertices.Length];
            for (int i = 0; i < n.Length; i++) n[i] = Vector3.back;
            normals = n;
        }
    }
    public class MeshFilter : Component { public Mesh sharedMesh { get; set; } }

    public class Renderer : Component
    {
        Material shared, instance;
        /// <summary>Host: the drawn size in local units, before the object's scale.</summary>
        public Vector2 Size = new Vector2(1, 1);
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        public Material sharedMaterial { get { return shared; } set { shared = value; instance = null; } }
        public Material material
        {
            get { return instance ?? (instance = shared != null ? new Material(shared) : new Material()); }
            set { shared = instance = value; }
        }
        internal virtual Vector2 LocalSize() { return Size; }
        /// <summary>
        /// Unlike Unity's bounds of the drawn geometry, this box is the host's Size, or the sprite
        /// size, times the chained local scales, centred on the position and ignoring rotation.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                Vector2 s = LocalSize();
                Vector3 scale = transform.localScale;
                for (Transform p = transform.parent; p != null; p = p.parent) scale = Vector3.Scale(scale, p.localScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x * scale.x), Math.Abs(s.y * scale.y), 0));
            }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
        /// <summary>
        /// This stub always takes 100 pixels per unit, while Unity uses the sprite's own pixels per
        /// unit.
        /// </summary>
        internal override Vector2 LocalSize() { return sprite == null ? Size : new Vector2(sprite.rect.width / 100f, sprite.rect.height / 100f); }
    }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        internal Color startColor, endColor;
        internal float startWidth, endWidth;
        public int positionCount { get { return points.Length; } }
        public Vector3 GetPosition(int index) { return points[index]; }
        public void SetVertexCount(int count) { Array.Resize(ref points, count); }
        public void SetPositions(Vector3[] positions) { Array.Copy(positions, points, Math.Min(positions.Length, points.Length)); }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
    }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// In this stub isPlaying stays true until Pause or Stop, even for a clip that does not
        /// loop, while Unity turns it false when the clip ends; no sound is made.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }
    }

    public class AnimationClip : Object { public float length { get; set; } = 1; }
    public class RuntimeAnimatorController : Object { public AnimationClip[] animationClips { get; set; } = new AnimationClip[0]; }
    public class Animator : Behaviour
    {
        /// <summary>Host: the state last asked for with Play, and the normalized time asked for.</summary>
        public string PlayedState { get; private set; }
        public float PlayedTime { get; private set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1;
        public void Play(string stateName) { PlayedState = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { PlayedState = stateName; PlayedTime = normalizedTime; }
    }

    public class ParticleSystem : Component
    {
        internal MinMaxCurve rate = new MinMaxCurve(10);
        public bool IsPlayingHost { get; private set; }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        /// <summary>
        /// This stub only sets a flag and emits no particles, unlike Unity.
        /// </summary>
        public void Play() { IsPlayingHost = true; }
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public MinMaxCurve rate { get { return system.rate; } set { system.rate = value; } }
        }
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
    }

    public enum ForceMode2D { Force, Impulse }
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum RigidbodySleepMode2D { NeverSleep, StartAwake, StartAsleep }
    public enum CollisionDetectionMode2D { Discrete, Continuous }

    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get { return bodyType == RigidbodyType2D.Kinematic; } set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; } }
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1;
        public float mass { get; set; } = 1;
        public RigidbodySleepMode2D sleepMode { get; set; } = RigidbodySleepMode2D.StartAwake;
        public CollisionDetectionMode2D collisionDetectionMode { get; set; }
        /// <summary>Host: false after Sleep until WakeUp.</summary>
        public bool IsAwakeHost { get; private set; } = true;
        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }
        /// <summary>
        /// This stub moves the body at once, while Unity moves it during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) { this.position = position; }
        public void Sleep() { IsAwakeHost = false; }
        public void WakeUp() { IsAwakeHost = true; }
        // No physics step: a force changes the velocity it would give over one step, an impulse at once.
        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Time.fixedDeltaTime) / mass);
        }
        /// <summary>
        /// This stub ignores the point, so an off-centre push gives no torque as it would in Unity.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }
        /// <summary>
        /// This stub divides by mass, where Unity divides by the body's rotational inertia.
        /// </summary>
        public void AddTorque(float torque) { angularVelocity += torque * Time.fixedDeltaTime / mass * Mathf.Rad2Deg; }
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness { get; set; }
        public float friction { get; set; } = 0.4f;
    }
    public class Collider2D : Behaviour
    {
        public float density { get; set; } = 1;
        public bool isTrigger { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = new Vector2(1, 1); }
    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    public class EdgeCollider2D : Collider2D { public Vector2[] points { get; set; } = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) }; }
    public class PolygonCollider2D : Collider2D { public Vector2[] points { get; set; } = new Vector2[0]; }

    public struct ContactPoint2D { public Vector2 point { get; set; } }
    public class Collision2D
    {
        public ContactPoint2D[] contacts { get; set; } = new ContactPoint2D[0];
        public GameObject gameObject { get; set; }
        public Vector2 relativeVelocity { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
        public bool enableCollision { get; set; }
    }
    public class AnchoredJoint2D : Joint2D
    {
        public Vector2 anchor { get; set; }
        public Vector2 connectedAnchor { get; set; }
        public bool autoConfigureConnectedAnchor { get; set; } = true;
    }
    public class FixedJoint2D : AnchoredJoint2D { }
    public class HingeJoint2D : AnchoredJoint2D { }

    public struct RaycastHit2D { public Collider2D collider { get; set; } }
    public static class Physics2D
    {
        public static bool queriesStartInColliders { get; set; } = true;
        /// <summary>No physics: the ray reaches nothing.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) { return new RaycastHit2D(); }
    }
}
