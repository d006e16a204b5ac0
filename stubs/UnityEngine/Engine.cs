// Stand-in for the Unity engine's player loop: the object registry, scene building and loading, the frame order
// (scene load, Start, FixedUpdate with physics, Update, Invoke and coroutines, LateUpdate, visibility, destroys),
// Instantiate's copy and message sending. Engine is the host's side of it: the host registers scenes and prefabs,
// feeds input through Input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal const int AssetScene = -1, DontDestroyScene = -2;
        internal static int SceneForNewObjects => makingPrefab ? AssetScene : currentScene;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int currentScene;
        static bool building, makingPrefab;
        static string pendingScene;
        static float fixedAccumulator;
        internal static string currentSceneName = "";
        internal static int frameCount;
        internal static float time;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Coroutine handle = new Coroutine();
            public float until;
            public bool endOfFrame;
            public int lastFrame;
        }

        // ---------- host side ----------
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // Objects made inside build are prefab assets: in no scene, given no messages, kept across loads.
        public static GameObject Prefab(Func<GameObject> build)
        {
            makingPrefab = true;
            try { return build(); }
            finally { makingPrefab = false; }
        }

        // Drops every object, prefab, scene, pending call and input state, as a fresh start of the player.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear();
            invokes.Clear();
            destroys.Clear();
            scenes.Clear();
            Resources.prefabs.Clear();
            pendingScene = null;
            currentSceneName = "";
            currentScene++;
            time = fixedAccumulator = 0;
            frameCount = 0;
            Time.timeScale = 1;
            Application.quitRequested = false;
            Input.Clear();
        }

        public static void Frame(float dt = 1f / 60f)
        {
            frameCount++;
            if (pendingScene != null) LoadPending();
            float scaled = dt * Time.timeScale;
            RunStarts();
            fixedAccumulator += scaled;
            // Every whole fixed step is run with no upper limit. Unity caps a long frame at
            // Time.maximumDeltaTime, so a large dt here gives more FixedUpdate calls than Unity
            // would.
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
            }
            Time.deltaTime = scaled;
            Time.smoothDeltaTime = Time.smoothDeltaTime == 0 ? scaled : Time.smoothDeltaTime * 0.8f + scaled * 0.2f;
            time += scaled;
            CallAll("Update");
            foreach (Animator a in Live<Animator>().ToArray()) if (a.enabled) a.Advance(scaled);
            RunInvokes();
            RunRoutines(false);
            CallAll("LateUpdate");
            Renderer.UpdateVisibility();
            RunRoutines(true);
            RunDestroys();
            Input.EndFrame();
        }

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        // Every live component of type T on an active object, in creation order.
        public static IEnumerable<T> Live<T>()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || go.IsAsset || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && c is T t) yield return t;
            }
        }

        // ---------- objects ----------
        internal static void Register(GameObject go) => objects.Add(go);

        internal static int EffectiveScene(GameObject go) => go.transform.root.gameObject.scene;

        internal static void AwakeOne(Component c)
        {
            if (building || !(c is MonoBehaviour mb) || mb.awoken || mb.destroyed) return;
            if (EffectiveScene(mb.gameObject) == AssetScene || !mb.gameObject.activeInHierarchy) return;
            mb.awoken = true;
            Call(mb, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            foreach (MonoBehaviour mb in go.transform.GetComponentsInChildren<MonoBehaviour>()) AwakeOne(mb);
        }

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component from, Component to)>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CloneTree(source, map, pairs);
            Func<object, object> mapper = v => v is Object o && map.TryGetValue(o, out Object m) ? m : v;
            foreach (var (from, to) in pairs)
            {
                if (to is MonoBehaviour && !(to.GetType().Assembly == typeof(Engine).Assembly))
                {
                    ((Behaviour)to).enabled = ((Behaviour)from).enabled;
                    CopyFields(from, to, from.GetType(), mapper);
                }
                else to.CopyFrom(from, mapper);
            }
            copy.name = source.name + "(Clone)";
            Transform t = copy.transform;
            if (position.HasValue)
            {
                t.localPosition = position.Value;
                t.localRotation = rotation.Value;
                if (parent != null) t.SetParent(parent, true);
            }
            else if (parent != null)
            {
                if (worldSpace)
                {
                    t.localPosition = source.transform.position;
                    t.localRotation = source.transform.rotation;
                    t.localScale = source.transform.lossyScale;
                    t.SetParent(parent, true);
                }
                else t.SetParent(parent, false);
            }
            else
            {
                t.localPosition = source.transform.position;
                t.localRotation = source.transform.rotation;
            }
            building = wasBuilding;
            if (!building) AwakeTree(copy);
            return original is GameObject ? (Object)copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var copy = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfValue = source.activeSelfValue;
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add((source.transform, copy.transform));
            foreach (Component c in source.components.Skip(1))
            {
                if (c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(n);
                map[c] = n;
                pairs.Add((c, n));
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map, pairs);
                childCopy.transform.parentValue = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        static void CopyFields(object from, object to, Type type, Func<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute))) || f.IsDefined(typeof(SerializeField));
                    if (!serialized || f.IsInitOnly) continue;
                    if (TryCopy(f.GetValue(from), f.FieldType, map, out object value)) f.SetValue(to, value);
                }
            }
        }

        static bool TryCopy(object value, Type type, Func<object, object> map, out object result)
        {
            result = value;
            if (value == null || value is string || type.IsPrimitive || type.IsEnum || value is ValueType) return true;
            if (value is Object) { result = map(value); return true; }
            if (value is Array array)
            {
                Type element = type.GetElementType();
                var copy = Array.CreateInstance(element, array.Length);
                for (int i = 0; i < array.Length; i++)
                    if (TryCopy(array.GetValue(i), element, map, out object e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                var copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                    copy.Add(TryCopy(item, element, map, out object e) ? e : null);
                result = copy;
                return true;
            }
            if (type.IsDefined(typeof(SerializableAttribute)) && !typeof(Delegate).IsAssignableFrom(type))
            {
                object copy = Activator.CreateInstance(value.GetType());
                // Only public fields of a nested [Serializable] object are copied, whereas Unity
                // also copies its [SerializeField] private fields.
                foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (TryCopy(f.GetValue(value), f.FieldType, map, out object e)) f.SetValue(copy, e);
                result = copy;
                return true;
            }
            return false;
        }

        internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                go.transform.parentValue?.children.Remove(go.transform);
                go.transform.parentValue = null;
                Kill(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) Forget(mb);
            }
            else obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb) Forget(mb);
            }
            objects.Remove(go);
        }

        static void Forget(MonoBehaviour mb)
        {
            mb.routines.Clear();
            invokes.RemoveAll(i => i.target == mb);
        }

        // ---------- messages ----------
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methods[(type, name)] = found;
        }

        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                // Only Start is run as a coroutine when it returns IEnumerator. An IEnumerator
                // returned from other messages, such as OnCollisionEnter, is dropped, while Unity
                // runs those as coroutines too.
                if (result is IEnumerator routine && name == "Start") mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        // Sends a message to every script on the object, enabled or not, as Unity does for SendMessage and physics events.
        public static void Send(GameObject go, string name, object arg = null, bool requireReceiver = false)
        {
            if (!go) return;
            bool received = false;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed) received |= Call(mb, name, arg);
            if (!received && requireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        // ---------- frame phases ----------
        static IEnumerable<MonoBehaviour> Running() => Live<MonoBehaviour>().Where(mb => mb.enabled);

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Running().ToArray())
            {
                if (!mb.awoken || mb.started || mb.destroyed || !mb.enabled) continue;
                mb.started = true;
                Call(mb, "Start");
            }
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in Running().ToArray())
                if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, name);
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
            => invokes.Add(new Invocation { target = mb, method = method, due = time + delay });

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.Where(i => i.due <= time + 1e-5f).OrderBy(i => i.due).ToArray())
            {
                if (!invokes.Remove(i) || !i.target) continue;
                Call(i.target, i.method);
            }
        }

        internal static void Advance(Routine r)
        {
            r.lastFrame = frameCount;
            r.endOfFrame = false;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                r.owner.routines.Remove(r);
                return;
            }
            // Only WaitForSeconds and WaitForEndOfFrame are treated specially. Any other yielded
            // value, such as a nested IEnumerator, a Coroutine or WaitForFixedUpdate, resumes the
            // routine next frame. Unity would instead wait for the nested routine to finish, or
            // for the next FixedUpdate.
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
        }

        static void RunRoutines(bool endOfFrame)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>().Where(m => m.routines.Count > 0).ToArray())
                foreach (Routine r in mb.routines.ToArray())
                {
                    if (!mb.routines.Contains(r) || r.endOfFrame != endOfFrame || mb.destroyed) continue;
                    if (!endOfFrame && (r.lastFrame == frameCount || r.until > time + 1e-5f)) continue;
                    Advance(r);
                }
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.Where(d => d.time <= time + 1e-5f).ToArray())
            {
                destroys.Remove(d);
                if (d.obj) DestroyNow(d.obj);
            }
        }

        // ---------- scenes ----------
        internal static void RequestScene(string name) => pendingScene = name;

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered.");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentValue == null && go.scene == currentScene) Kill(go);
            destroys.RemoveAll(d => !d.obj);
            currentScene++;
            currentSceneName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            // The scene's objects are taken before any Awake: one that DontDestroyOnLoad moves keeps its children's Awake.
            foreach (GameObject go in objects.Where(go => !go.destroyed && EffectiveScene(go) == currentScene).ToArray())
                foreach (Component c in go.components.ToArray()) AwakeOne(c);
            SceneManager.RaiseLoaded();
        }
    }
}
