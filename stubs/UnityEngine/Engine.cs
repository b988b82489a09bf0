// Stand-in for Unity's player loop, scene loading and time: the host registers scene builders and runs
// frames; coroutines, Invoke and animation events run in scaled time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static Dictionary<int, Action> builders = new Dictionary<int, Action>();
        internal static float time;
        internal static int frame;
        internal static bool loading;
        internal static List<Timer> timers = new List<Timer>();
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal class Timer
        {
            public Component owner;
            public string invoke;
            public IEnumerator routine;
            public Action action;
            public float at;
            public int frame;
            public bool endOfFrame;
        }

        // A prefab: kept by the host outside the scene, never found and never updated.
        public static GameObject Prefab(GameObject g)
        {
            g.inScene = false;
            scene.Remove(g);
            foreach (Transform c in g.transform.children) Prefab(c.gameObject);
            return g;
        }

        internal static void Call(Component c, string name, object arg = null)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m)) methods[key] = m = c.GetType().GetMethod(name, Flags);
            if (m != null) m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
        }

        internal static void Step(Component owner, IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            object y = routine.Current;
            timers.Add(new Timer
            {
                owner = owner, routine = routine, frame = frame, endOfFrame = y is WaitForEndOfFrame,
                at = y is WaitForSeconds w ? time + w.seconds : 0
            });
        }

        public static void LoadScene(int index)
        {
            foreach (GameObject g in scene.Where(g => !g.kept && g.transform.parent == null).ToArray()) g.Remove();
            scene.RemoveAll(g => g.destroyed);
            int first = scene.Count;
            loading = true;
            // The new scene is built at once inside this call, while Unity completes a LoadScene
            // only in the next frame.
            builders[index]();
            loading = false;
            foreach (GameObject g in scene.Skip(first).ToArray())
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray()) b.Refresh();
        }

        static IEnumerable<MonoBehaviour> Running() =>
            scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.on && !b.destroyed);

        static void Update(string name)
        {
            foreach (MonoBehaviour b in Running()) if (b.started) Call(b, name);
        }

        static void RunTimers(bool endOfFrame)
        {
            foreach (Timer t in timers.ToArray())
            {
                if (t.endOfFrame != endOfFrame || t.frame >= frame && !endOfFrame || time < t.at) continue;
                timers.Remove(t);
                if (t.owner == null || !t.owner.gameObject.activeInHierarchy) continue;
                if (t.routine != null) Step(t.owner, t.routine);
                else if (t.action != null) t.action();
                else Call(t.owner, t.invoke);
            }
        }

        public static void Frame()
        {
            frame++;
            // Every frame lasts exactly timeScale/60 seconds, while Unity measures the real frame
            // time.
            Time.deltaTime = Time.timeScale / 60f;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Running())
                if (!b.started) { b.started = true; Call(b, "Start"); }
            if (Time.timeScale > 0)
            {
                // FixedUpdate runs once per frame here, while Unity runs it on a fixed timestep,
                // zero or more times a frame.
                Update("FixedUpdate");
                // Bodies move only by their velocity, without the gravity and collisions of
                // Unity's 2D physics.
                foreach (Rigidbody2D r in scene.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Rigidbody2D>()))
                    if (!r.isKinematic) r.transform.position += (Vector3)(r.velocity * Time.deltaTime);
            }
            Update("Update");
            RunTimers(false);
            Update("LateUpdate");
            RunTimers(true);
            scene.RemoveAll(g => g.destroyed);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime = 1 / 60f;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.LoadScene(index);
    }
}
