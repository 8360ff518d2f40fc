// Stand-in for the Unity engine (UnityEngine): the scene components the scripts use. Nothing is
// drawn, simulated or heard: the host reports what physics would, and sounds are logged.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>
        /// The active, enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                return EngineHost.AllObjects(true).Where(g => g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        /// <summary>
        /// An orthographic camera centred on its position; pixels from the bottom left.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 offset = position - transform.position;
            return new Vector3(
                Screen.width / 2f + offset.x / halfWidth * Screen.width / 2f,
                Screen.height / 2f + offset.y / halfHeight * Screen.height / 2f,
                offset.z);
        }
    }

    /// <summary>
    /// A blank placeholder with a name and a size in world units.
    /// </summary>
    public class Sprite : Object
    {
        public Bounds bounds;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
        }
    }

    public class Renderer : Component
    {
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : Vector3.Scale(sprite.bounds.size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(System.Math.Abs(size.x), System.Math.Abs(size.y), 0));
            }
        }
    }

    public class AnimationState
    {
        public WrapMode wrapMode;
    }

    /// <summary>
    /// No clip data exists: a looping clip plays until stopped, any other ends at the end of its frame.
    /// </summary>
    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        internal string playing;
        internal bool looping;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.ContainsKey(name))
                    states[name] = new AnimationState();
                return states[name];
            }
        }

        public bool isPlaying
        {
            get { return playing != null; }
        }

        public bool Play(string animation)
        {
            playing = animation;
            looping = wrapMode == WrapMode.Loop || this[animation].wrapMode == WrapMode.Loop;
            if (!looping)
                EngineHost.endingAnimations.Add(this);
            return true;
        }

        public void Stop()
        {
            playing = null;
        }

        public void Stop(string name)
        {
            if (playing == name)
                playing = null;
        }
    }

    public class Animator : Behaviour
    {
        public void Play(string stateName)
        {
        }

        public void SetTrigger(string name)
        {
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float angularVelocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("Sound: " + clip.name);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            return assets.TryGetValue(path, out Object asset) ? asset as T : null;
        }

        /// <summary>
        /// The host's part: what Load gives for path.
        /// </summary>
        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
        }
    }
}
