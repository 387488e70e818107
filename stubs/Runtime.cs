// Stand-in for Unity's runtime services: Time, coroutines and their yield instructions, Debug,
// PlayerPrefs (kept in memory for the process), scene loading and Screen. It is not Unity: a plain
// replacement written from the callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Scaled game time, advanced by the host one frame at a time.</summary>
    public static class Time
    {
        static float scale = 1f;
        internal static bool inFixedStep;
        internal static float frameDelta;
        public static float time { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } }
        public static float timeScale
        {
            get { return scale; }
            set { if (value < 0f) throw new ArgumentException("timeScale can't be negative"); scale = value; }
        }

        internal static void BeginFrame(float dt)
        {
            frameDelta = dt * scale;
            time += frameDelta;
        }
        internal static void Reset()
        {
            scale = 1f;
            time = frameDelta = 0f;
            fixedDeltaTime = 0.02f;
            inFixedStep = false;
        }
    }

    public class YieldInstruction { }

    /// <summary>Resumes a coroutine after the given scaled seconds.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of iterators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal bool Done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float resumeAt;
        int yieldedFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            stack.Push(routine);
        }

        internal bool Ready()
        {
            switch (waitingFor)
            {
                case WaitForSeconds w: return Time.time >= resumeAt;
                case Coroutine c: return c.Done;
                case AsyncOperation a: return a.isDone;
                default: return Engine.frame > yieldedFrame;
            }
        }

        internal void Advance()
        {
            try
            {
                while (stack.Count > 0 && !Done)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext()) { stack.Pop(); continue; }
                    object y = top.Current;
                    if (y is IEnumerator nested) { stack.Push(nested); continue; }
                    waitingFor = y;
                    yieldedFrame = Engine.frame;
                    if (y is WaitForSeconds ws) resumeAt = Time.time + ws.seconds;
                    return;
                }
            }
            catch (Exception e) { Debug.LogException(e); }
            Done = true;
        }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    /// <summary>Logging: errors and exceptions go to standard error, messages are kept quiet; each is
    /// handed to Application.logMessageReceived.</summary>
    public static class Debug
    {
        public static void Log(object message) { Application.Report(message, LogType.Log); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); Application.Report(message, LogType.Error); }
        public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); Application.Report(exception, LogType.Exception); }
    }

    /// <summary>Saved settings, kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Report(object message, LogType type) { logMessageReceived?.Invoke(message + "", "", type); }
        internal static void Reset() { logMessageReceived = null; }
    }

    /// <summary>The fixed screen of the stand-in.</summary>
    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    /// <summary>Progress of a scene loaded in the background; done on a later frame.</summary>
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects { get { return true; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    /// <summary>Loads the scenes registered with Engine.AddScene, on the next frame.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.sceneName, buildIndex = Engine.sceneIndex }; }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(Engine.SceneIndex(sceneName), false); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.RequestLoad(sceneBuildIndex, true); }
    }
}
