// Stand-in for the Unity engine (UnityEngine): the player loop, and the few host calls (not Unity
// API) with which a program or a test drives it: frames on simulated time, the mouse, a reset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<string> openedUrls = new List<string>();
        internal static double time;
        internal static float deltaTime;
        internal static int frame;
        internal static bool log = true;
        static Collider mouseTarget;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name), out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
            methods[(type, name)] = found;
            return found;
        }

        internal static object Invoke(MethodInfo method, object target, object[] args)
        {
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        internal static object ConvertArg(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return Convert.ChangeType(value, type);
        }

        internal static void Advance(Coroutine co)
        {
            if (co.done) return;
            if (!co.routine.MoveNext()) { co.done = true; return; }
            WaitForSeconds wait = co.routine.Current as WaitForSeconds;
            co.resumeFrame = frame + 1;
            co.resumeAt = wait == null ? 0 : time + wait.seconds;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) all.Add(mb);
            return all;
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static void Step(float dt)
        {
            frame++;
            time += dt;
            deltaTime = dt;
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour mb in behaviours)
                if (Live(mb) && !mb.started) { mb.started = true; mb.Call("Start"); }
            Mouse();
            foreach (MonoBehaviour mb in behaviours)
                if (Live(mb) && mb.started) mb.Call("Update");
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                foreach (Coroutine co in mb.routines.ToArray())
                    if (!co.done && frame >= co.resumeFrame && time >= co.resumeAt - 1e-6) Advance(co);
                mb.routines.RemoveAll(co => co.done);
            }
            if (Application.pendingLevel >= 0)
            {
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null && !go.keepOnLoad) go.DestroyNow();
                Application.loadedLevel = Application.pendingLevel;
                Application.pendingLevel = -1;
            }
        }

        static void Mouse()
        {
            Input.downThisFrame = Input.pressPending;
            Input.pressPending = false;
            if (Input.downThisFrame)
            {
                Input.held = true;
                RaycastHit hit;
                Camera cam = Camera.main;
                mouseTarget = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mouse), out hit) ? hit.transform.GetComponent<BoxCollider>() : null;
                if (mouseTarget) mouseTarget.gameObject.Send("OnMouseDown", null, false);
            }
            else if (Input.held && mouseTarget) mouseTarget.gameObject.Send("OnMouseDrag", null, false);
            if (Input.releasePending)
            {
                Input.releasePending = false;
                Input.held = false;
                if (mouseTarget) mouseTarget.gameObject.Send("OnMouseUp", null, false);
                mouseTarget = null;
            }
        }
    }

    /// <summary>Host calls: not Unity API. A program or a test steps frames, moves and presses the mouse, and resets the world.</summary>
    public static class Host
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>Runs one frame: Start of new behaviours, mouse events, Update, coroutines, then any level load.</summary>
        public static void Frame() { World.Step(FrameTime); }

        /// <summary>Runs frames for this many simulated seconds.</summary>
        public static void Run(float seconds)
        {
            for (double end = World.time + seconds - 1e-6; World.time < end;) Frame();
        }

        /// <summary>Puts the mouse on this screen point (pixels, origin bottom left).</summary>
        public static void MoveMouse(float x, float y) { Input.mouse = new Vector3(x, y, 0); }

        /// <summary>Puts the mouse over this world point, as the main camera sees it.</summary>
        public static void MoveMouseTo(Vector3 world)
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(world);
            MoveMouse(screen.x, screen.y);
        }

        /// <summary>The left button goes down; the next frame sees it.</summary>
        public static void Press() { Input.pressPending = true; }

        /// <summary>The left button comes up; the next frame sees it.</summary>
        public static void Release() { Input.releasePending = true; }

        public static IList<string> OpenedUrls { get { return World.openedUrls; } }

        public static bool ActivityIndicatorRunning { get { return Handheld.indicatorRunning; } }

        public static bool Log { get { return World.log; } set { World.log = value; } }

        /// <summary>A new world: no objects, time 0, mouse released, level 0; saved preferences are read again from their file.</summary>
        public static void Reset()
        {
            foreach (GameObject go in World.objects.ToArray()) go.DestroyNow();
            World.objects.Clear();
            World.openedUrls.Clear();
            World.time = 0;
            World.frame = 0;
            Input.mouse = new Vector3();
            Input.held = Input.pressPending = Input.releasePending = Input.downThisFrame = false;
            Application.pendingLevel = -1;
            Application.loadedLevel = 0;
            Handheld.indicatorRunning = false;
            PlayerPrefs.Unload();
        }
    }
}
