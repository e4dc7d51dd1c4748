// Stand-in for UnityEngine (the Unity host is not available here): the frame loop and object registry that Unity's player would own.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// STAND-IN ONLY: not part of Unity's API. The console host and the tests drive the scripts through this class:
    /// register scenes, call <see cref="Tick"/> per frame or <see cref="Run"/> until Application.Quit(), and <see cref="Reset"/> between tests.
    /// </summary>
    public static class Engine
    {
        /// <summary>Virtual duration of one frame: Time.time advances by this (times Time.timeScale) on every Tick.</summary>
        public static float FrameTime = 1f / 30f;

        /// <summary>
        /// The lists are only appended to while frames run, and destroyed entries stay until
        /// ProcessDestroys purges them. That is why the loops over them iterate a ToArray copy and
        /// skip entries flagged destroyed.
        /// </summary>
        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static List<Component> frameWorkers = new List<Component>();
        static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> sceneOrder = new List<string>();
        static string pendingScene;
        static AsyncOperation pendingOperation;
        static int loading;                    // > 0 while a scene builder runs: Awake is held back
        static List<GameObject> createdWhileLoading;
        static bool purgeNeeded;
        static bool quitRequested;

        /// <summary>Registers the builder of a scene for Application.LoadLevel; build index = registration order.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
            scenes[name] = build;
        }

        /// <summary>Runs one frame.</summary>
        public static void Tick()
        {
            Time.BeginFrame(FrameTime);
            Input.BeginFrame();
            if (pendingScene != null) LoadPendingScene();

            RunStarts();
            // This loop catches fixed steps up to Time.time. For example, if fixedDeltaTime were
            // 0.02, a frame at Time.time 0.0333 runs one step (fixedTime reaches 0.02). The next
            // frame, at 0.0667, runs two steps (0.04 and 0.06).
            while (Time.fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
            {
                Time.fixedTime += Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    CallAll("FixedUpdate");
                    Coroutines.Resume(Coroutines.Phase.Fixed);
                }
                finally { Time.inFixedStep = false; }
            }
            CallAll("Update");
            Invokes.Run();
            Coroutines.Resume(Coroutines.Phase.Update);
            foreach (var c in frameWorkers.ToArray())
                if (!c.destroyed && c.gameObject.activeInHierarchy) c.FrameWork();
            CallAll("LateUpdate");
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            ProcessDestroys();
        }

        /// <summary>Runs frames, sleeping to pace them at FrameTime, until Application.Quit() is called; then quits the scripts.</summary>
        public static void Run()
        {
            var clock = Stopwatch.StartNew();
            double next = 0;
            while (!quitRequested)
            {
                Tick();
                next += FrameTime;
                double wait = next - clock.Elapsed.TotalSeconds;
                if (wait > 0) Thread.Sleep(TimeSpan.FromSeconds(wait));
                else if (wait < -1.0) next = clock.Elapsed.TotalSeconds;   // far behind: don't try to catch up
            }
            Shutdown();
        }

        /// <summary>Destroys every object and clears all engine state (for tests).</summary>
        public static void Reset()
        {
            // Reset only flags objects destroyed and stops their coroutines and invokes. Unlike
            // Shutdown, it sends no OnDisable, OnDestroy or OnApplicationQuit.
            foreach (var go in objects) MarkDestroyed(go);
            objects = new List<GameObject>();
            behaviours = new List<MonoBehaviour>();
            frameWorkers = new List<Component>();
            pendingDestroy = new List<KeyValuePair<Object, float>>();
            scenes.Clear();
            sceneOrder.Clear();
            pendingScene = null;
            pendingOperation = null;
            loading = 0;
            createdWhileLoading = null;
            quitRequested = false;
            Coroutines.Reset();
            Invokes.Reset();
            Time.Reset();
            Input.Reset();
            Application.Reset();
            Screen.Reset();
            PlayerPrefs.Reset();
            Random.Reset();
            Camera.Reset();
            Physics.Reset();
        }

        // ---- scene loading ----

        internal static int SceneIndex(string name) => sceneOrder.IndexOf(name);

        internal static AsyncOperation RequestLoad(string name)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            pendingScene = name;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        static void LoadPendingScene()
        {
            string name = pendingScene;
            var op = pendingOperation;
            pendingScene = null;
            pendingOperation = null;
            foreach (var go in objects.ToArray())
                if (!go.destroyed && !go.isAsset && !go.dontDestroyOnLoad && go.transform.parentTransform == null) DestroyNow(go);
            Application.loadedLevel = SceneIndex(name);
            Application.loadedLevelName = name;
            // like Unity's scene load: everything is built and wired first, then awoken
            createdWhileLoading = new List<GameObject>();
            loading++;
            try
            {
                scenes[name]();
                var roots = new HashSet<GameObject>();
                foreach (var go in createdWhileLoading.ToArray())
                {
                    if (go.destroyed) continue;
                    var root = go.transform.root.gameObject;
                    // Each root hierarchy is wired once, after the builder has returned.
                    // References the builder assigned are kept, and only null ones get
                    // placeholders.
                    if (!root.isAsset && roots.Add(root)) Wire(root);
                }
            }
            catch (Exception e) { Debug.LogException(e); }
            finally { loading--; createdWhileLoading = null; }
            foreach (var b in behaviours.ToArray())
                if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy) Activate(b);
            if (op != null) op.isDone = true;
            Broadcast("OnLevelWasLoaded", SceneIndex(name));
        }

        // ---- registry ----

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            createdWhileLoading?.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            foreach (var go in objects.ToArray())
                if (!go.destroyed && !go.transform.root.gameObject.isAsset) yield return go;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.HasFrameWork) frameWorkers.Add(c);
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (b.gameObject.activeInHierarchy) Activate(b);
            }
        }

        // ---- lifecycle ----

        static void Invoke(MonoBehaviour b, string name, object arg = null)
        {
            var m = Messages.Magic(b.GetType(), name, arg == null ? 0 : 1);
            if (m == null) return;
            var result = Messages.Call(b, m, arg == null ? null : new[] { arg });
            if (result is System.Collections.IEnumerator routine && !b.destroyed) Coroutines.Start(b, routine, name);
        }

        static void Activate(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                // While a scene builder runs, Awake is skipped and awoken stays false. The pass
                // after the builder returns then sends Awake once everything exists.
                if (loading > 0) return;
                b.awoken = true;
                Invoke(b, "Awake");
            }
            if (!b.destroyed && b.enabledFlag && !b.enableSent && b.gameObject.activeInHierarchy)
            {
                b.enableSent = true;
                Invoke(b, "OnEnable");
            }
        }

        static void Deactivate(MonoBehaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            Invoke(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour behaviour)
        {
            if (!(behaviour is MonoBehaviour b) || !b.awoken || b.destroyed) return;
            if (b.enabledFlag) { if (b.gameObject.activeInHierarchy) Activate(b); }
            else Deactivate(b);
        }

        // After SetActive or re-parenting: sends Awake/OnEnable or OnDisable through the subtree whose state flipped.
        internal static void ActiveMaybeChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now) ActivateTree(go); else DeactivateTree(go);
        }

        internal static void ActivateTree(GameObject go)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed && go.activeInHierarchy) Activate(b);
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.selfActive) ActivateTree(child.gameObject);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    Deactivate(b);
                    Coroutines.Stop(b, co => true);
                }
            foreach (var child in go.transform.children.ToArray()) DeactivateTree(child.gameObject);
        }

        static void RunStarts()
        {
            // Start calls may add or enable scripts. Up to 16 passes give those their Start in the
            // same frame; any still unstarted after that wait for the next Tick.
            for (int round = 0; round < 16; round++)
            {
                bool any = false;
                foreach (var b in behaviours.ToArray())
                {
                    if (b.started || b.destroyed || !b.awoken || !b.enabledFlag || !b.gameObject.activeInHierarchy) continue;
                    b.started = true;
                    any = true;
                    Invoke(b, "Start");
                }
                if (!any) break;
            }
        }

        static void CallAll(string method)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && !b.destroyed && b.enabledFlag && b.gameObject.activeInHierarchy) Invoke(b, method);
        }

        static void Broadcast(string method, object arg)
        {
            foreach (var b in behaviours.ToArray())
                if (b.awoken && !b.destroyed && b.gameObject.activeInHierarchy) Invoke(b, method, arg);
        }

        /// <summary>Sends OnApplicationQuit and destroys every scene object (Run ends with this; a host driving Tick itself calls it after Application.Quit()).</summary>
        public static void Shutdown()
        {
            Broadcast("OnApplicationQuit", null);
            foreach (var go in objects.ToArray())
                if (!go.destroyed && !go.isAsset && go.transform.parentTransform == null) DestroyNow(go);
            ProcessDestroys();
        }

        internal static void RequestQuit() => quitRequested = true;

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (obj == null) return;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroys()
        {
            if (pendingDestroy.Count > 0)
            {
                // A destroy is due at or before Time.time, with 1e-6 slack. So a Destroy with
                // delay 0 made during Update takes effect at the end of that same Tick.
                var due = pendingDestroy.FindAll(p => p.Value <= Time.time + 1e-6f);
                pendingDestroy.RemoveAll(p => p.Value <= Time.time + 1e-6f);
                foreach (var p in due) DestroyNow(p.Key);
            }
            if (purgeNeeded)
            {
                purgeNeeded = false;
                objects.RemoveAll(o => o.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                frameWorkers.RemoveAll(c => c.destroyed);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            switch (obj)
            {
                case GameObject go: DestroyGameObject(go); break;
                case Transform t: Debug.LogError("Can't destroy Transform component of '" + t.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead."); break;
                case Component c: DestroyComponent(c); break;
                default: obj.destroyed = true; break;
            }
            purgeNeeded = true;
        }

        static void DestroyGameObject(GameObject go)
        {
            // an object destroyed while its parent is being deactivated still gets its OnDisable
            DeactivateTree(go);
            SendOnDestroy(go);
            if (go.destroyed) return;
            go.transform.SetParentRaw(null);
            MarkDestroyed(go);
        }

        static void SendOnDestroy(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b && b.awoken && !b.destroyed) Invoke(b, "OnDestroy");
            foreach (var child in go.transform.children.ToArray()) SendOnDestroy(child.gameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) { Coroutines.Stop(b, co => true); Invokes.Cancel(b, null); }
            }
            foreach (var child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                Deactivate(b);
                if (b.awoken) Invoke(b, "OnDestroy");
                Coroutines.Stop(b, co => true);
                Invokes.Cancel(b, null);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        // ---- wiring ----

        const int MaxWireDepth = 2;

        /// <summary>
        /// STAND-IN ONLY. Gives every null Inspector reference of the scripts under <paramref name="root"/> a blank placeholder,
        /// as a designer's wiring would: a child GameObject named after the field carrying the field's component type
        /// (just the child for a GameObject field); null arrays/lists of such types become empty. Applied automatically to
        /// scene-builder objects and prefab templates.
        /// </summary>
        public static void Wire(GameObject root)
        {
            if (root == null) return;
            foreach (var c in root.components.ToArray())
                if (c is MonoBehaviour b && !b.destroyed && root.wireDepth <= MaxWireDepth) WireScript(b);
            foreach (var child in root.transform.children.ToArray()) Wire(child.gameObject);
        }

        static bool Wireable(Type t)
            => t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
               && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));

        static bool IsInspectorField(FieldInfo f)
            => !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsNotSerialized
               && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
               && !f.IsDefined(typeof(HideInInspector), true);

        static void WireScript(MonoBehaviour b)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsInspectorField(f)) continue;
                    var ft = f.FieldType;
                    object value = f.GetValue(b);
                    if (Wireable(ft))
                    {
                        if (value is Object o && o != null) continue;
                        var child = new GameObject(f.Name) { wireDepth = b.gameObject.wireDepth + 1 };
                        child.transform.SetParent(b.transform, false);
                        // Unity leaves an unassigned Inspector reference null. This stub instead
                        // fills it: a GameObject field gets the new child, a Transform field gets
                        // the child's Transform, and any other type gets a new component added to
                        // the child.
                        object placeholder = ft == typeof(GameObject) ? child : ft == typeof(Transform) ? (object)child.transform : child.AddComponent(ft);
                        f.SetValue(b, placeholder);
                    }
                    else if (value == null && ft.IsArray && Wireable(ft.GetElementType()))
                        f.SetValue(b, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (value == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && Wireable(ft.GetGenericArguments()[0]))
                        f.SetValue(b, Activator.CreateInstance(ft));
                }
            }
        }
    }
}
