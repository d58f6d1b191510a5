// Stand-in for Unity's built-in components and outward services as the game calls them: audio,
// Animator, renderers, Camera, plain 2D physics, Social, the Android bridge and WWW. Outward calls
// print one line each ([sound], [android], [social]).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Color color { get; set; } = Color.white;

        public Material() { }

        /// <summary>
        /// Only the color is copied, unlike Unity, which copies the whole source material with its
        /// shader, textures and other properties.
        /// </summary>
        public Material(Material source) { color = source.color; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Play and PlayOneShot only print the clip's name, and volume is never read, unlike Unity,
        /// which plays the sound at that volume.
        /// </summary>
        public void Play() { if (clip != null) Engine.Out.WriteLine("[sound] " + clip.name); }
        /// <summary>
        /// Pause does nothing in this stub; in Unity it halts the clip that is playing.
        /// </summary>
        public void Pause() { }
        public void PlayOneShot(AudioClip oneShot) { if (oneShot != null) Engine.Out.WriteLine("[sound] " + oneShot.name); }
    }

    /// <summary>Remembers its state; a state's animation event (method, time) is sent to the object's scripts.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, KeyValuePair<string, float>> events = new Dictionary<string, KeyValuePair<string, float>>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        string state, trigger;
        float stateTime;
        bool eventSent;

        public void AddEvent(string stateName, string method, float time)
        {
            events[stateName] = new KeyValuePair<string, float>(method, time);
        }

        public void Play(string stateName)
        {
            state = stateName;
            stateTime = 0;
            eventSent = false;
        }

        /// <summary>
        /// SetTrigger and SetBool only store their values, which nothing here reads, so no state
        /// changes, unlike Unity, where they drive the controller's transitions.
        /// </summary>
        public void SetTrigger(string name) { trigger = name; }
        public void SetBool(string name, bool value) { bools[name] = value; }

        void Update()
        {
            KeyValuePair<string, float> e;
            if (state == null || eventSent || !events.TryGetValue(state, out e)) return;
            stateTime += Time.deltaTime;
            if (stateTime < e.Value) return;
            eventSent = true;
            foreach (Component c in gameObject.components.ToList())
                if (c is MonoBehaviour) Engine.Call(c, e.Key);
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>No 3D colliders exist in this game, so nothing is hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            return false;
        }
    }

    /// <summary>Maps screen points to world points one to one.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public Rect rect { get; set; } = new Rect { width = 1, height = 1 };
        /// <summary>
        /// The aspect comes from the whole screen and ignores rect, unlike Unity, which uses the
        /// camera's own pixel viewport.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.Find(typeof(Camera)) != null) return (Camera)go.Find(typeof(Camera));
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return new Vector3(position.x, position.y, 0); }
        /// <summary>
        /// The ray keeps only the screen point as its origin and has no direction, unlike Unity,
        /// which turns the point into a world ray from the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray { origin = position }; }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    /// <summary>Moves its transform by its velocity each fixed step; a dynamic body takes forces, drag and gravity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float drag { get; set; }
        public float gravityScale { get; set; }
        public RigidbodyType2D bodyType { get; set; }

        public bool isKinematic
        {
            get { return bodyType == RigidbodyType2D.Kinematic; }
            set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        }

        public void AddForce(Vector2 force)
        {
            // No mass is kept, so a force changes velocity as on a body of mass 1, unlike Unity,
            // which divides the force by the body's mass.
            if (bodyType == RigidbodyType2D.Dynamic) velocity += force * Time.fixedDeltaTime;
        }

        internal void Step(float dt)
        {
            if (bodyType == RigidbodyType2D.Static) return;
            if (bodyType == RigidbodyType2D.Dynamic)
            {
                // Gravity is fixed at 9.81 downward here, unlike Unity, which takes it from
                // Physics2D.gravity.
                velocity += new Vector2(0, -9.81f * gravityScale * dt);
                velocity *= 1f / (1f + drag * dt);
            }
            transform.position += (Vector3)(velocity * dt);
        }
    }

    /// <summary>A circle of the given radius around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius { get; set; } = 0.5f;
        public bool isTrigger { get; set; }
        internal Rigidbody2D attachedRigidbody { get { return (Rigidbody2D)gameObject.Find(typeof(Rigidbody2D)); } }

        internal bool Contains(Vector2 point) { return (point - (Vector2)transform.position).magnitude <= radius; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Rigidbody2D rigidbody;
        public Vector2 point;
    }

    public static class Physics2D
    {
        static HashSet<KeyValuePair<Collider2D, Collider2D>> contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        static List<Collider2D> Colliders()
        {
            var list = new List<Collider2D>();
            foreach (GameObject go in Engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is Collider2D col && col.enabled && !c.destroyed) list.Add(col);
            return list;
        }

        /// <summary>Hits the collider that holds the point (the game casts with a zero direction).</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            foreach (Collider2D c in Colliders())
                if (c.Contains(origin)) return new RaycastHit2D { collider = c, rigidbody = c.attachedRigidbody, point = origin };
            return new RaycastHit2D();
        }

        internal static void Step(float dt)
        {
            foreach (GameObject go in Engine.objects.ToList())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components.ToList())
                        if (c is Rigidbody2D body && !c.destroyed) body.Step(dt);

            List<Collider2D> all = Colliders();
            var now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            // Any two overlapping colliders make a contact, even with no Rigidbody2D on either,
            // and they are never pushed apart, unlike Unity, which needs a body on at least one
            // side and moves solid dynamic bodies out of each other.
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (((Vector2)all[i].transform.position - (Vector2)all[j].transform.position).magnitude <= all[i].radius + all[j].radius)
                        now.Add(new KeyValuePair<Collider2D, Collider2D>(all[i], all[j]));
            foreach (var pair in now.Where(p => !contacts.Contains(p)).ToList()) Touch(pair, "Enter");
            foreach (var pair in contacts.Where(p => !now.Contains(p) && p.Key && p.Value).ToList()) Touch(pair, "Exit");
            contacts = now;
        }

        static void Touch(KeyValuePair<Collider2D, Collider2D> pair, string phase)
        {
            bool trigger = pair.Key.isTrigger || pair.Value.isTrigger;
            Send(pair.Key, pair.Value, trigger, phase);
            Send(pair.Value, pair.Key, trigger, phase);
        }

        static void Send(Collider2D self, Collider2D other, bool trigger, string phase)
        {
            if (!self || !other) return;
            object arg = trigger ? (object)other : new Collision2D { collider = other };
            foreach (Component c in self.gameObject.components.ToList())
                if (c is MonoBehaviour && !c.destroyed) Engine.Call(c, (trigger ? "OnTrigger" : "OnCollision") + phase + "2D", arg);
        }
    }

    public static class Social
    {
        /// <summary>No player is signed in, so the callback hears false.</summary>
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Engine.Out.WriteLine("[social] ReportProgress(" + achievementID + ", " + progress + ")");
            callback(false);
        }
    }

    /// <summary>Stand-in for Unity's Android bridge: each call prints [android] method(args).</summary>
    public class AndroidJavaObject
    {
        internal string className;

        /// <summary>
        /// The constructor's arguments are dropped; Unity passes them to the Java constructor.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        static string Args(object[] args)
        {
            return string.Join(", ", args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).className : Convert.ToString(a)));
        }

        public void Call(string methodName, params object[] args)
        {
            Engine.Out.WriteLine("[android] " + methodName + "(" + Args(args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            // The result is this same object or the default of T, rather than the Java method's
            // return value as in Unity.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)this : default(T);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            // GetStatic returns an object named after the field, or the field name itself, which
            // throws InvalidCastException for any T other than string or object, unlike Unity,
            // which reads the Java field's value.
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return (T)(object)fieldName;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>Posts for real; the request completes before the coroutine's next frame.</summary>
    public class WWW : CustomYieldInstruction
    {
        public string error { get; private set; }
        public string text { get; private set; }
        public override bool keepWaiting { get { return false; } }

        public WWW(string url, byte[] postData, Hashtable headers)
        {
            try
            {
                // The request blocks the caller until it ends or fails after ten seconds, unlike
                // Unity's WWW, which downloads in the background while the coroutine waits.
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                {
                    var content = new ByteArrayContent(postData);
                    foreach (DictionaryEntry h in headers) content.Headers.TryAddWithoutValidation((string)h.Key, (string)h.Value);
                    HttpResponseMessage response = client.PostAsync(url, content).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }
    }
}
