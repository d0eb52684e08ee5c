// Stand-in for the Unity engine (UnityEngine.MonoBehaviour, coroutines and yield instructions, Time) and its player loop:
// UnityHost.Step(deltaTime) runs one frame (Start, Update, Invoke timers, coroutines, LateUpdate, end of frame, destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// MonoBehaviour sends its coroutine and Invoke calls to UnityHost, whose static lists the host
    /// drives through Step. Each Step advances Time and calls Start once for behaviours that are
    /// enabled but not yet started. It then sends Update, fires due invokes, resumes coroutines and
    /// sends LateUpdate. Finally it resumes WaitForEndOfFrame coroutines, flushes queued destroys
    /// and clears the keys pressed this frame. Awake, OnEnable, OnDisable and the other messages
    /// are looked up by name through Scene.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken, m_onEnabled, m_started;

        public Coroutine StartCoroutine(IEnumerator zRoutine) => UnityHost.StartCoroutine(this, zRoutine);
        public void StopCoroutine(Coroutine zRoutine) { if (zRoutine != null && zRoutine.m_owner == this) zRoutine.m_done = true; }
        public void StopCoroutine(IEnumerator zRoutine) => UnityHost.StopCoroutines(this, zRoutine);
        public void StopAllCoroutines() => UnityHost.StopCoroutines(this, null);
        public void Invoke(string zMethod, float zTime) => UnityHost.AddInvoke(this, zMethod, zTime, -1f);
        public void InvokeRepeating(string zMethod, float zTime, float zRepeatRate) => UnityHost.AddInvoke(this, zMethod, zTime, zRepeatRate);
        public void CancelInvoke() => UnityHost.CancelInvokes(this, null);
        public void CancelInvoke(string zMethod) => UnityHost.CancelInvokes(this, zMethod);
        public bool IsInvoking(string zMethod) => UnityHost.IsInvoking(this, zMethod);

        internal object Message(string zName, object zArg = null)
        {
            MethodInfo m = Scene.FindMethod(GetType(), zName);
            return m == null ? null : Scene.Call(this, m, zArg);
        }

        internal void Activated()
        {
            if (m_destroyed) return;
            if (!m_awoken)
            {
                m_awoken = true;
                Message("Awake");
                if (m_destroyed || !m_go.m_active) return;
            }
            if (m_enabled && !m_onEnabled) { m_onEnabled = true; Message("OnEnable"); }
        }

        internal void Deactivated()
        {
            if (m_onEnabled) { m_onEnabled = false; Message("OnDisable"); }
            UnityHost.StopCoroutines(this, null);
        }

        internal void EnabledChanged()
        {
            if (m_go == null || !m_go.m_active || !m_awoken || m_destroyed) return;
            if (m_enabled && !m_onEnabled) { m_onEnabled = true; Message("OnEnable"); }
            else if (!m_enabled && m_onEnabled) { m_onEnabled = false; Message("OnDisable"); }
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
        internal object m_wait;
        internal int m_frame;
        internal float m_until;
        internal bool m_done;

        internal Coroutine(MonoBehaviour zOwner, IEnumerator zRoutine) { m_owner = zOwner; m_routine = zRoutine; m_stack.Push(zRoutine); }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSeconds(float zSeconds) { m_seconds = zSeconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// isDone is just allowSceneActivation here, so an operation with activation allowed counts
        /// as done at once; in Unity it stays false until the load has finished.
        /// </summary>
        public bool isDone => allowSceneActivation;
    }

    public static class Time
    {
        private static readonly Stopwatch s_clock = Stopwatch.StartNew();
        private static float s_levelLoadTime;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad => time - s_levelLoadTime;
        /// <summary>
        /// This counts from when this class's Stopwatch was started, not from process start as
        /// Unity's realtimeSinceStartup does.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_clock.Elapsed.TotalSeconds;

        /// <summary>
        /// deltaTime and unscaledDeltaTime are both set to the host's step exactly as given: there
        /// is no timeScale and no maximumDeltaTime clamp as in Unity.
        /// </summary>
        internal static void Advance(float zDeltaTime) { frameCount++; deltaTime = unscaledDeltaTime = zDeltaTime; time += zDeltaTime; }
        internal static void LevelLoaded() { s_levelLoadTime = time; }
    }

    public static class UnityHost
    {
        private sealed class Invocation { public MonoBehaviour owner; public string method; public float time, repeat; }

        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<Invocation> s_invokes = new List<Invocation>();
        private static bool s_endOfFrame, s_quitSent;

        public static void Step(float zDeltaTime)
        {
            Time.Advance(zDeltaTime);
            AndroidJavaPlugins.DeliverMessages();
            foreach (MonoBehaviour b in Scene.s_behaviours.ToArray())
            {
                if (!b.m_onEnabled || b.m_started || b.m_destroyed) continue;
                b.m_started = true;
                if (b.Message("Start") is IEnumerator routine && b.m_go.m_active) StartCoroutine(b, routine);
            }
            SendToEnabled("Update");
            RunInvokes();
            RunCoroutines(false);
            SendToEnabled("LateUpdate");
            Camera.RenderTargets();
            RunCoroutines(true);
            Scene.FlushDestroys();
            Input.EndFrame();
            if (Application.quitRequested && !s_quitSent) SendApplicationQuit();
        }

        public static void SendApplicationPause(bool zPaused)
        {
            foreach (MonoBehaviour b in Scene.s_behaviours.ToArray())
                if (b.m_awoken && !b.m_destroyed && b.m_go.m_active) b.Message("OnApplicationPause", zPaused);
            if (zPaused) PlayerPrefs.Save();
        }

        public static void SendApplicationQuit()
        {
            s_quitSent = true;
            foreach (MonoBehaviour b in Scene.s_behaviours.ToArray())
                if (b.m_awoken && !b.m_destroyed) b.Message("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // Loading a scene: activates its root object; objects lower in the hierarchy wake before those above them.
        public static void LoadScene(GameObject zRoot)
        {
            zRoot.m_activeSelf = true;
            Scene.RefreshActive(zRoot, true);
        }

        // Switching scenes: destroys every root object not kept by DontDestroyOnLoad.
        public static void UnloadScene()
        {
            foreach (GameObject go in Scene.s_objects.ToArray())
                if (go.transform.m_parent == null && !go.m_keepOnLoad) Scene.DestroyNow(go);
            Time.LevelLoaded();
        }

        private static void SendToEnabled(string zMessage)
        {
            foreach (MonoBehaviour b in Scene.s_behaviours.ToArray())
                if (b.m_onEnabled && b.m_started && !b.m_destroyed) b.Message(zMessage);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour zOwner, IEnumerator zRoutine)
        {
            if (zRoutine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (zOwner.m_destroyed || zOwner.m_go == null || !zOwner.m_go.m_active)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + zOwner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(zOwner, zRoutine);
            s_coroutines.Add(c);
            Advance(c);
            return c;
        }

        private static void Advance(Coroutine zCoroutine)
        {
            while (!zCoroutine.m_done)
            {
                IEnumerator top = zCoroutine.m_stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); zCoroutine.m_done = true; return; }
                if (zCoroutine.m_done) return;
                if (!more)
                {
                    zCoroutine.m_stack.Pop();
                    if (zCoroutine.m_stack.Count > 0) continue;
                    zCoroutine.m_done = true;
                    foreach (Coroutine waiting in s_coroutines.ToArray())
                        if (!waiting.m_done && ReferenceEquals(waiting.m_wait, zCoroutine)) Advance(waiting);
                    return;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { zCoroutine.m_stack.Push(nested); continue; }
                zCoroutine.m_wait = y;
                zCoroutine.m_frame = Time.frameCount + (y is WaitForEndOfFrame && !s_endOfFrame ? 0 : 1);
                if (y is WaitForSeconds w) zCoroutine.m_until = Time.time + w.m_seconds;
                return;
            }
        }

        private static bool IsReady(Coroutine zCoroutine, bool zEndOfFrame)
        {
            object w = zCoroutine.m_wait;
            if (w is WaitForEndOfFrame) return zEndOfFrame && Time.frameCount >= zCoroutine.m_frame;
            if (zEndOfFrame) return false;
            if (w is Coroutine other) return other.m_done;
            if (w is AsyncOperation op) return op.isDone;
            if (Time.frameCount < zCoroutine.m_frame) return false;
            return !(w is WaitForSeconds) || Time.time >= zCoroutine.m_until;
        }

        private static void RunCoroutines(bool zEndOfFrame)
        {
            s_endOfFrame = zEndOfFrame;
            foreach (Coroutine c in s_coroutines.ToArray())
            {
                if (c.m_done) continue;
                if (!Object.IsAlive(c.m_owner) || !c.m_owner.m_go.m_active) { c.m_done = true; continue; }
                if (IsReady(c, zEndOfFrame)) Advance(c);
            }
            s_coroutines.RemoveAll(c => c.m_done);
            s_endOfFrame = false;
        }

        internal static void StopCoroutines(MonoBehaviour zOwner, IEnumerator zRoutine)
        {
            foreach (Coroutine c in s_coroutines)
                if (ReferenceEquals(c.m_owner, zOwner) && (zRoutine == null || ReferenceEquals(c.m_routine, zRoutine))) c.m_done = true;
        }

        internal static void AddInvoke(MonoBehaviour zOwner, string zMethod, float zTime, float zRepeat) =>
            s_invokes.Add(new Invocation { owner = zOwner, method = zMethod, time = Time.time + zTime, repeat = zRepeat });

        internal static void CancelInvokes(MonoBehaviour zOwner, string zMethod) =>
            s_invokes.RemoveAll(i => ReferenceEquals(i.owner, zOwner) && (zMethod == null || i.method == zMethod));

        internal static bool IsInvoking(MonoBehaviour zOwner, string zMethod) =>
            s_invokes.Exists(i => ReferenceEquals(i.owner, zOwner) && i.method == zMethod);

        private static void RunInvokes()
        {
            foreach (Invocation i in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(i) || Time.time < i.time) continue;
                if (i.repeat > 0f) i.time += i.repeat; else s_invokes.Remove(i);
                if (Object.IsAlive(i.owner) && i.owner.m_go.m_active) i.owner.Message(i.method);
            }
        }
    }
}
