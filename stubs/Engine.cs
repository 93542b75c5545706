// Stand-in for the Unity engine's player loop (UnityEngine): it keeps the active scene, runs
// Awake, Start, Update and coroutines frame by frame, copies trees for Instantiate, loads scenes
// through the builders that the host registers and hands contacts to the scripts. This class is
// the host's side of the stand-in; the game's scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.02f;
        public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static List<string> errors = new List<string>();
        public static string scene_name;
        public static bool quit;
        internal static int scene_no, frame;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static string pending_scene;
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void Reset()
        {
            Clear();
            builders.Clear();
            errors.Clear();
            pending_scene = null;
            quit = false;
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.keys.Clear();
        }

        static void Clear()
        {
            foreach (GameObject go in objects)
            {
                go.MarkDestroyed();
            }
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            scene_no++;
        }

        /// <summary>Builds the named scene as the active one, then wakes its active objects.</summary>
        public static void LoadScene(string name)
        {
            Clear();
            scene_name = name;
            builders[name]();
            foreach (GameObject go in SceneObjects().Where(o => o.transform.parent == null))
            {
                Awaken(go);
            }
        }

        internal static void RequestLoad(string name) { pending_scene = name; }

        /// <summary>Keeps a root built by the host out of the scene, as a prefab or an asset.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.prefab = true;
            return root;
        }

        public static void Frame()
        {
            frame++;
            // Every frame advances time by a fixed 0.02 seconds times timeScale, whereas Unity's
            // deltaTime is the real length of the frame.
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour b in Running(false))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine)
                {
                    Run(b, routine, null);
                }
            }
            // Only Start, Update and coroutines run here. Unity also calls FixedUpdate and
            // LateUpdate each frame, and this stub never sends them.
            foreach (MonoBehaviour b in Running(true))
            {
                Call(b, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.frame != frame && Ready(c))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            Input.keys.Clear();
            if (pending_scene != null)
            {
                string name = pending_scene;
                pending_scene = null;
                LoadScene(name);
            }
        }

        static List<MonoBehaviour> Running(bool started)
        {
            return behaviours.Where(b => Object.Alive(b) && b.started == started && b.awoken && b.enabled
                && InScene(b.gameObject) && b.gameObject.activeInHierarchy).ToList();
        }

        public static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(InScene).ToList();
        }

        internal static bool InScene(GameObject go)
        {
            if (!Object.Alive(go))
            {
                return false;
            }
            Transform root = go.transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            return !root.gameObject.prefab && root.gameObject.scene_no == scene_no;
        }

        internal static void Awaken(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                Awaken(child.gameObject);
            }
        }

        /// <summary>Calls a script's method by name, as Unity sends messages; a fault is logged and the
        /// frame goes on.</summary>
        public static object Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo method = Find(b.GetType(), name, args.Length);
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                errors.Add(e.InnerException.ToString());
                Debug.LogError(e.InnerException.ToString());
                return null;
            }
        }

        static MethodInfo Find(Type type, string name, int count)
        {
            if (!methods.TryGetValue((type, name, count), out MethodInfo found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
                }
                methods[(type, name, count)] = found;
            }
            return found;
        }

        /// <summary>A contact: each object's scripts get the message with the other side's part.</summary>
        public static void Contact(GameObject a, GameObject b, string message, object for_a, object for_b)
        {
            foreach (MonoBehaviour script in a.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, for_a);
            }
            foreach (MonoBehaviour script in b.components.OfType<MonoBehaviour>().ToList())
            {
                Call(script, message, for_b);
            }
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, method = method, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (!Object.Alive(c.owner) || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                return false;
            }
            if (c.waiting is WaitForSeconds wait)
            {
                return Time.time + 0.0001f >= c.resume_at;
            }
            if (c.waiting is WWW www)
            {
                return www.isDone;
            }
            return true;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                errors.Add(e.ToString());
                Debug.LogError(e.ToString());
                more = false;
            }
            if (!more)
            {
                c.done = true;
                return;
            }
            c.waiting = c.routine.Current;
            c.frame = frame;
            if (c.waiting is WaitForSeconds wait)
            {
                c.resume_at = Time.time + wait.seconds;
            }
        }

        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original is Component part ? part.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<(Component, Component)> pairs = new List<(Component, Component)>();
            GameObject copy = CopyTree(source, map, pairs);
            copy.name = source.name + "(Clone)";
            foreach ((Component from, Component to) in pairs)
            {
                for (Type t = from.GetType(); t != null; t = t.BaseType)
                {
                    bool engine_field = t.Assembly == typeof(Engine).Assembly;
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Only public fields of the game's scripts are copied, unlike Unity's
                        // Instantiate, which also copies private fields marked SerializeField.
                        if (!field.IsNotSerialized && (engine_field || field.IsPublic))
                        {
                            field.SetValue(to, Remap(field.GetValue(from), map));
                        }
                    }
                }
            }
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            if (InScene(copy))
            {
                Awaken(copy);
            }
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.active_self = source.active_self;
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add((source.transform, copy.transform));
            foreach (Component c in source.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(made);
                map[c] = made;
                pairs.Add((c, made));
            }
            foreach (Transform child in source.transform.children)
            {
                Transform child_copy = CopyTree(child.gameObject, map, pairs).transform;
                child_copy.parent_transform = copy.transform;
                copy.transform.children.Add(child_copy);
            }
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
            {
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            }
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Remap(item, map));
                }
                return copy;
            }
            // Other values, such as instances of plain serializable classes, end up shared by
            // original and copy here, whereas Unity gives the copy its own instance.
            return value;
        }
    }
}
