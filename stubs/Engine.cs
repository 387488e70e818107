// The host part: this class is no Unity API. It plays the engine's part for the stand-in: it holds
// the objects of the loaded scene, runs the player loop (Start, FixedUpdate and 2D physics, Update,
// coroutines, Invoke, LateUpdate, destroys) one frame of 1/60 s at a time, and loads the scenes that
// tests and the start register in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Drives the stand-in: frames, scenes and the objects they hold.</summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static int pendingScene = -1;
        static AsyncOperation pendingOperation;
        static bool building;
        static float fixedAccumulator;
        internal static int frame;
        internal static string sceneName = "";
        internal static int sceneIndex = -1;

        class InvokeEntry { public MonoBehaviour owner; public string method; public float time; }

        /// <summary>Forgets every object, scene, coroutine and input state; PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            scenes.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingScene = -1;
            pendingOperation = null;
            building = false;
            fixedAccumulator = 0f;
            frame = 0;
            sceneName = "";
            sceneIndex = -1;
            Time.Reset();
            Physics2D.Reset();
            ControlFreak2.CF2Input.Reset();
            KTInApp.Reset();
            Application.Reset();
            Random.Seed(1);
        }

        /// <summary>Registers a scene; its build index is the order in which it was added.</summary>
        public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

        /// <summary>A GameObject outside the scene, to be cloned by Instantiate: never updated, never found.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            go.isPrefab = true;
            objects.Remove(go);
            return go;
        }

        /// <summary>Runs frames for the given game (unscaled) seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.RoundToInt(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Step();
        }

        /// <summary>One frame of 1/60 s.</summary>
        public static void Step()
        {
            LoadPendingScene();
            frame++;
            Time.BeginFrame(FrameTime);
            ControlFreak2.CF2Input.BeginFrame();
            RunStarts();
            if (Time.timeScale > 0f)
            {
                fixedAccumulator += Time.deltaTime;
                while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f)
                {
                    fixedAccumulator -= Time.fixedDeltaTime;
                    Time.inFixedStep = true;
                    CallAll("FixedUpdate");
                    Physics2D.Simulate(Time.fixedDeltaTime);
                    Time.inFixedStep = false;
                }
            }
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("LateUpdate");
            RunDestroys();
        }

        // ---- objects ----

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>The objects of the scene (prefabs left out), active ones only unless asked.</summary>
        internal static IEnumerable<GameObject> SceneObjects(bool includeInactive)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && !go.InPrefab && (includeInactive || go.activeInHierarchy)) yield return go;
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            foreach (GameObject go in SceneObjects(false))
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.enabled && go.activeInHierarchy) yield return mb;
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in Scripts())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Messages.Call(mb, message);
        }

        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour mb in Scripts())
                {
                    if (mb.started || !mb.awoken || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                    mb.started = any = true;
                    Messages.Call(mb, "Start");
                }
            }
        }

        /// <summary>Runs Awake, OnEnable or OnDisable on the object and its children as their activation now asks.</summary>
        internal static void RefreshActivation(GameObject go)
        {
            if (building || go.destroyed) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) RefreshEnabled(mb);
            foreach (Transform child in go.transform.children.ToArray()) RefreshActivation(child.gameObject);
        }

        internal static void RefreshEnabled(MonoBehaviour mb)
        {
            if (building || mb.destroyed) return;
            GameObject go = mb.gameObject;
            bool active = go.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
                if (mb.destroyed || !go.activeInHierarchy) return;
            }
            bool shouldBeOn = active && mb.enabled;
            if (shouldBeOn && !mb.onEnableCalled)
            {
                mb.onEnableCalled = true;
                Messages.Call(mb, "OnEnable");
            }
            else if (!shouldBeOn && mb.onEnableCalled)
            {
                mb.onEnableCalled = false;
                Messages.Call(mb, "OnDisable");
            }
            if (!active) StopCoroutines(mb);
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            if (obj.destroyQueued) return;
            if (delay <= 0f) obj.destroyQueued = true;
            destroys.Add((obj, Time.time + delay));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (d.time > Time.time && !d.obj.destroyQueued) continue;
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            // Passing a Transform destroys its whole GameObject in this stub; Unity logs an error
            // and destroys nothing when asked to destroy a Transform.
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyComponent(c);
                go.transform.parentTransform?.children.Remove(go.transform);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.onEnableCalled) { mb.onEnableCalled = false; Messages.Call(mb, "OnDisable"); }
                if (mb.awoken) Messages.Call(mb, "OnDestroy");
                StopCoroutines(mb);
                CancelInvokes(mb);
            }
            Physics2D.Forget(c);
            c.destroyed = true;
        }

        // ---- scenes ----

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

        /// <summary>
        /// The async flag is ignored: both kinds of load happen at the start of the next Step, and
        /// the returned operation's isDone turns true then. Unity's LoadSceneAsync loads in the
        /// background over several frames.
        /// </summary>
        internal static AsyncOperation RequestLoad(int index, bool async)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not registered");
                return null;
            }
            pendingScene = index;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        static void LoadPendingScene()
        {
            if (pendingScene < 0) return;
            int index = pendingScene;
            AsyncOperation operation = pendingOperation;
            pendingScene = -1;
            pendingOperation = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.persistent) DestroyNow(go);
            destroys.RemoveAll(d => d.obj.destroyed);
            sceneIndex = index;
            sceneName = scenes[index].name;
            int first = objects.Count;
            building = true;
            try { scenes[index].build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).ToArray())
                if (go.transform.parent == null) RefreshActivation(go);
            if (operation != null) operation.isDone = true;
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.Owner == owner) { co.Done = true; coroutines.Remove(co); }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.Done) { coroutines.Remove(co); continue; }
                if (co.Owner.destroyed || !co.Owner.gameObject.activeInHierarchy) { co.Done = true; coroutines.Remove(co); continue; }
                if (co.Ready()) co.Advance();
                if (co.Done) coroutines.Remove(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + time });
        }
        internal static void CancelInvokes(MonoBehaviour owner) { invokes.RemoveAll(i => i.owner == owner); }

        static void RunInvokes()
        {
            foreach (InvokeEntry entry in invokes.OrderBy(i => i.time).ToArray())
            {
                if (entry.time > Time.time || !invokes.Contains(entry)) continue;
                if (entry.owner.destroyed) { invokes.Remove(entry); continue; }
                invokes.Remove(entry);
                if (Messages.Find(entry.owner.GetType(), entry.method) == null)
                    Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.method + " couldn't be called.");
                else Messages.Call(entry.owner, entry.method);
            }
        }
    }
}
