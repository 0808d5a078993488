// Stand-in for the game engine (UnityEngine): components that hold state only (nothing is drawn
// or played; the host shows the state), and the plain 2D collider boxes and point raycast.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // An art asset: a name only.
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        public Vector2 size = new Vector2(1, 1);
        public Bounds bounds => new Bounds { size = Vector3.Scale(new Vector3(size.x, size.y, 0), transform.lossyScale) };
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        // A clip that ends by switching its object off (as a damage text's does): its length in
        // scaled seconds, 0 for none. It starts over each time the object is switched on.
        public float deactivateAfter;
        internal float played;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Simulate(float t, bool withChildren, bool restart) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        // The last clip played, for the host to show.
        public AudioClip lastPlayed;
        public void Play() { lastPlayed = clip; }
        public void Stop() { }
        public void PlayOneShot(AudioClip c) { lastPlayed = c; }
    }

    public class Rigidbody2D : Component
    {
        public void AddForce(Vector2 force, ForceMode2D mode) { }
    }

    // A box (size) around the transform's world position.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal (float minX, float minY, float maxX, float maxY) Box()
        {
            Vector3 s = transform.lossyScale, c = transform.position;
            float w = System.Math.Abs(size.x * s.x) / 2, h = System.Math.Abs(size.y * s.y) / 2;
            return (c.x - w, c.y - h, c.x + w, c.y + h);
        }
        internal bool Overlaps(Collider2D o)
        {
            var a = Box(); var b = o.Box();
            return a.minX <= b.maxX && b.minX <= a.maxX && a.minY <= b.maxY && b.minY <= a.maxY;
        }
        public bool OverlapPoint(Vector2 p)
        {
            var a = Box();
            return p.x >= a.minX && p.x <= a.maxX && p.y >= a.minY && p.y <= a.maxY;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider == null ? null : collider.transform;
    }

    public struct Ray2D
    {
        public Vector2 origin, direction;
        public Ray2D(Vector2 origin, Vector2 direction) { this.origin = origin; this.direction = direction; }
    }

    public static class Physics2D
    {
        // Only the point form: the first enabled collider whose box holds the point, on a layer in the mask.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = Host.AllColliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(origin));
            return new RaycastHit2D { collider = hit, point = origin };
        }
    }

    public class Camera : Behaviour
    {
        // The screen point is the world point here.
        public static Camera main => Host.AllSceneObjects().Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null) ?? fallback;
        static readonly Camera fallback = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 p) => p;
    }
}
