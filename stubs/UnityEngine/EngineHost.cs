// Stand-in for the Unity engine (UnityEngine): the host's loop, for the example and the tests only.
// It builds scenes from registered builders, runs frames (Start, Update, coroutines, LateUpdate,
// the end of the frame) and logs a script's exception as the engine does, then goes on.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Animation> endingAnimations = new List<Animation>();
        internal static bool loading;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pendingScene;
        internal static string activeScene;

        public static void RegisterScene(string name, Action builder)
        {
            builders[name] = builder;
        }

        /// <summary>
        /// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then Awake.
        /// </summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject root in roots.Where(r => !r.keptOnLoad).ToList())
                DestroyNow(root);
            activeScene = name;
            var before = new HashSet<GameObject>(roots);
            loading = true;
            try
            {
                builders[name]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject root in roots.Where(r => !before.Contains(r)).ToList())
                root.AwakeTree();
        }

        internal static void RequestLoad(string name)
        {
            pendingScene = name;
        }

        /// <summary>
        /// A fresh engine: every object gone, the clock at 0.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToList())
                DestroyNow(root);
            destroyQueue.Clear();
            coroutines.Clear();
            endingAnimations.Clear();
            pendingScene = null;
            Time.time = 0;
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour mb in behaviours.Where(b => !b.started))
            {
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in behaviours.Where(b => b.isActiveAndEnabled))
                Call(mb, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                    c.done = true;
                else if (!c.done && Time.time >= c.resumeAt)
                    Run(c.owner, c.Step);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.started))
                Call(mb, "LateUpdate");
            foreach (Animation a in endingAnimations.ToList())
                a.Stop();
            endingAnimations.Clear();
            foreach (Object o in destroyQueue.ToList())
                DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return AllObjects(true).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList();
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed)
                return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components)
                    c.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (o is Component c)
                c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        /// <summary>
        /// Every object in the scene, depth first; with activeOnly, only those active in the hierarchy.
        /// </summary>
        internal static IEnumerable<GameObject> AllObjects(bool activeOnly)
        {
            var stack = new Stack<GameObject>(Enumerable.Reverse(roots.ToList()));
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                if (activeOnly && !go.activeSelf)
                    continue;
                yield return go;
                foreach (Transform child in Enumerable.Reverse(go.transform.children.ToList()))
                    stack.Push(child.gameObject);
            }
        }

        /// <summary>
        /// An object by name anywhere, or by a path "A/B/C" below the first A found; with
        /// includeInactive, inactive ones too (active ones are preferred).
        /// </summary>
        public static GameObject Find(string path, bool includeInactive)
        {
            string[] parts = path.Split('/');
            foreach (bool activeOnly in includeInactive ? new[] { true, false } : new[] { true })
                foreach (GameObject start in AllObjects(activeOnly).Where(g => g.name == parts[0]))
                {
                    Transform t = parts.Length == 1 ? start.transform : start.transform.Find(string.Join("/", parts.Skip(1)));
                    if (t != null && (!activeOnly || t.gameObject.activeInHierarchy))
                        return t.gameObject;
                }
            return null;
        }

        /// <summary>
        /// Sets a serialized field, private ones too, as the engine's scene loader does.
        /// </summary>
        public static void SetSerialized(Component component, string field, object value)
        {
            Object.SerializedFields(component.GetType()).First(f => f.Name == field).SetValue(component, value);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// Calls the most derived method of that name, whatever its access, if the script has one.
        /// </summary>
        internal static void Call(MonoBehaviour target, string method, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; info == null && t != null; t = t.BaseType)
                    info = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
                methods[(type, method)] = info;
            }
            if (info != null)
                Run(target, () => info.Invoke(target, args));
        }

        static void Run(MonoBehaviour target, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Debug.LogError("Exception in " + target.GetType().Name + ": " + inner.GetType().Name + ": " + inner.Message);
            }
        }
    }
}
