// Host driver for the Unity engine stand-in (not Unity API): it registers and loads scenes,
// plays frames of 1/60 s with Unity's message order, feeds keys, network and contacts, and
// clears everything between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;

namespace StandIn
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<double, UnityEngine.Object>> destroys = new List<KeyValuePair<double, UnityEngine.Object>>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static double now;
        internal static int phase;
        internal static bool building;
        internal static int loadedLevel = -1;
        internal static int pendingLevel = -1;
        static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// The device's network; reachable unless set.
        /// </summary>
        public static NetworkReachability network = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Exceptions thrown by scripts: written out and kept, and the frame goes on, as in Unity.
        /// </summary>
        public static List<Exception> errors = new List<Exception>();

        public static void RegisterScene(string name, Action build)
        {
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.Key == name);
        }

        /// <summary>
        /// Loads a scene at once, as the player does at start-up.
        /// </summary>
        public static void Load(string name)
        {
            pendingLevel = SceneIndex(name);
            LoadPending();
        }

        static void LoadPending()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.keep) Kill(go);
            }
            loadedLevel = index;
            int first = objects.Count;
            building = true;
            try
            {
                scenes[index].Value();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).ToArray())
            {
                if (go.activeInHierarchy) Wake(go, false);
            }
        }

        /// <summary>
        /// One frame: the pending load, fixed-update waits, Start, Update, the coroutines, LateUpdate,
        /// end-of-frame waits, then the destroys that are due.
        /// </summary>
        public static void Frame()
        {
            if (pendingLevel >= 0) LoadPending();
            now += 1.0 / 60.0;
            phase++;
            Resume(w => w is WaitForFixedUpdate);
            phase++;
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour b in scripts)
            {
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start", null);
                }
            }
            foreach (MonoBehaviour b in scripts)
            {
                if (b.live && b.started) Send(b, "Update", null);
            }
            Resume(w => !(w is WaitForFixedUpdate) && !(w is WaitForEndOfFrame));
            foreach (MonoBehaviour b in scripts)
            {
                if (b.live && b.started) Send(b, "LateUpdate", null);
            }
            phase++;
            Resume(w => w is WaitForEndOfFrame);
            foreach (KeyValuePair<double, UnityEngine.Object> d in destroys.ToArray())
            {
                if (d.Key > now + 1e-6) continue;
                destroys.Remove(d);
                Kill(d.Value);
            }
            keysDown.Clear();
            keysUp.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) Frame();
        }

        /// <summary>
        /// The key reads as down in the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static void Release(KeyCode key)
        {
            keysUp.Add(key);
        }

        /// <summary>
        /// Two enabled colliders touch: OnTriggerEnter reaches each side's object and the object of
        /// the Rigidbody above it, with the other collider.
        /// </summary>
        public static void Touch(Collider a, Collider b)
        {
            if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) return;
            Trigger(a, b);
            Trigger(b, a);
        }

        static void Trigger(Collider self, Collider other)
        {
            self.gameObject.SendMessage("OnTriggerEnter", other);
            for (Transform t = self.transform.parent; t != null; t = t.parent)
            {
                if (t.GetComponent<Rigidbody>() == null) continue;
                t.gameObject.SendMessage("OnTriggerEnter", other);
                break;
            }
        }

        /// <summary>
        /// Destroys every object and forgets scenes, time, keys, saved preferences and the store's
        /// answer.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) Kill(go);
            }
            objects.Clear();
            coroutines.Clear();
            destroys.Clear();
            keysDown.Clear();
            keysUp.Clear();
            scenes.Clear();
            errors.Clear();
            PlayerPrefs.DeleteAll();
            UnityEngine.Random.source = new System.Random(0);
            network = NetworkReachability.ReachableViaLocalAreaNetwork;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            StoreStandIn.answersPaid = false;
            now = 0;
            loadedLevel = -1;
            pendingLevel = -1;
        }

        /// <summary>
        /// The first object of that name, an active one before an inactive one.
        /// </summary>
        public static GameObject Find(string name)
        {
            return objects.Where(go => go.name == name).OrderBy(go => go.activeInHierarchy ? 0 : 1).FirstOrDefault();
        }

        public static Component[] Components(GameObject go)
        {
            return go.components.ToArray();
        }

        public static Transform[] Children(Transform t)
        {
            return t.children.ToArray();
        }

        static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Awake and OnEnable for the scripts of an object now active in the hierarchy, and of its
        /// active children when deep.
        /// </summary>
        internal static void Wake(GameObject go, bool deep)
        {
            if (building) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b) Wake(b);
            }
            if (!deep) return;
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active) Wake(child.gameObject, true);
            }
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake", null);
            }
            if (b.enabled && !b.live && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(MonoBehaviour b)
        {
            b.live = true;
            Send(b, "OnEnable", null);
        }

        internal static void Disable(MonoBehaviour b)
        {
            b.live = false;
            Send(b, "OnDisable", null);
        }

        /// <summary>
        /// OnDisable for the live scripts of an object leaving the hierarchy's active part, and the
        /// end of their coroutines.
        /// </summary>
        internal static void Sleep(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b)) continue;
                if (b.live) Disable(b);
                StopAll(b);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active) Sleep(child.gameObject);
            }
        }

        static void StopAll(MonoBehaviour b)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == b) c.done = true;
            }
        }

        internal static void Kill(UnityEngine.Object o)
        {
            if (o is GameObject go)
            {
                if (go.destroyed) return;
                if (go.activeInHierarchy) Sleep(go);
                foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
                foreach (Component c in go.components.ToArray()) Kill(c);
                go.transform.Reparent(null);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (o is Component c && !c.destroyed)
            {
                if (c is MonoBehaviour b)
                {
                    if (b.live) Disable(b);
                    StopAll(b);
                    if (b.awoken) Send(b, "OnDestroy", null);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (o != null) o.destroyed = true;
        }

        /// <summary>
        /// Calls a script's message method by name, with the value when it takes one; a returned
        /// IEnumerator runs as a coroutine.
        /// </summary>
        internal static void Send(MonoBehaviour b, string name, object value)
        {
            Type type = b.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = m;
            }
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException);
                return;
            }
            if (result is IEnumerator routine) b.StartCoroutine(routine);
        }

        static void Error(Exception e)
        {
            errors.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        internal static void Step(Coroutine c)
        {
            c.phase = phase;
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Error(e);
                c.done = true;
                return;
            }
            c.wait = c.routine.Current;
            if (c.wait is WaitForSeconds w) c.until = now + w.seconds;
        }

        /// <summary>
        /// Resumes the coroutines whose wait is of this phase and is over; one that stepped in this
        /// phase waits for the next.
        /// </summary>
        static void Resume(Func<object, bool> ofPhase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.phase >= phase || !ofPhase(c.wait)) continue;
                if (c.wait is WaitForSeconds && now < c.until - 1e-6) continue;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }
    }
}
