// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour with coroutines.
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Components reach their GameObject for transform, name and GetComponent, and the host's frame
    /// loop steps each coroutine after it has run to its first yield.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return enabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal void CallAwake()
        {
            if (awoken)
                return;
            awoken = true;
            EngineHost.Call(this, "Awake");
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            EngineHost.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal bool done;

        /// <summary>
        /// Runs to the next yield: null waits one frame, WaitForSeconds waits in game time.
        /// </summary>
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            var wait = routine.Current as WaitForSeconds;
            // Any yield other than WaitForSeconds, including a nested coroutine, resumes on the
            // next frame. Unity instead waits for a nested coroutine to finish.
            resumeAt = wait == null ? Time.time + Time.deltaTime / 2 : Time.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
