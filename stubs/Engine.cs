// Stand-in for the engine's player loop, not an engine API: it loads the scenes that the start registers,
// runs the frames and physics steps, sends the scripts their messages (Awake, Start, Update, FixedUpdate,
// the trigger and application messages), runs coroutines and keeps the saved prefs, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double wakeAt;
            public int wakeFrame;
            public bool stopped;
        }

        /// <summary>The builder of each scene, by scene index.</summary>
        public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        public static string prefsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "city-bus", "prefs");
        public static int loadedScene { get; private set; } = -1;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static AsyncOperation sceneLoad;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
        static double gameTime, physicsTime;
        static int frame;

        /// <summary>Reads the saved prefs and loads scene 0.</summary>
        public static void Launch()
        {
            PlayerPrefs.Load(prefsFile);
            Time.timeScale = 1f;
            Load(0);
        }

        public static void Pause(bool paused)
        {
            Send("OnApplicationPause", paused);
            if (paused)
            {
                PlayerPrefs.Save(prefsFile);
            }
        }

        public static void Quit()
        {
            Send("OnApplicationQuit");
            PlayerPrefs.Save(prefsFile);
        }

        /// <summary>One frame of 0.02 s: a pending scene load, Start, the physics steps that game time allows, Update, coroutines.</summary>
        public static void Frame()
        {
            frame++;
            if (sceneLoad != null && sceneLoad.progress >= 0.9f)
            {
                AsyncOperation done = sceneLoad;
                Load(done.scene);
                // Unlike Unity, where a finished load reports progress 1, progress stays at 0.9
                // here once isDone is true.
                done.isDone = true;
            }
            else if (sceneLoad != null)
            {
                sceneLoad.progress = Math.Min(0.9f, sceneLoad.progress + 0.1f);
            }
            // deltaTime is always 0.02 × timeScale here, whereas Unity measures the real frame
            // time.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            gameTime += Time.deltaTime;
            Send(null);
            while (physicsTime + Time.fixedDeltaTime <= gameTime + 1e-6)
            {
                physicsTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
                Triggers();
            }
            Send("Update");
            // Coroutines keep running here after their owner is hidden; Unity stops them when the
            // object is deactivated.
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.stopped && frame >= routine.wakeFrame && gameTime + 1e-6 >= routine.wakeAt)
                {
                    Step(routine);
                }
            }
            routines.RemoveAll(r => r.stopped);
        }

        static void Load(int scene)
        {
            objects.Clear();
            routines.Clear();
            overlaps.Clear();
            sceneLoad = null;
            loadedScene = scene;
            scenes[scene]();
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().ToArray())
            {
                Wake(behaviour);
            }
        }

        static void Wake(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
        }

        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

        /// <summary>Sends a message to every component of the active objects, each after its Awake and Start.</summary>
        static void Send(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().ToArray())
            {
                if (!behaviour.gameObject.activeInHierarchy)
                {
                    continue;
                }
                Wake(behaviour);
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                if (message != null)
                {
                    Call(behaviour, message, args);
                }
            }
        }

        /// <summary>Calls the named method, whatever its access; an exception is printed and play goes on.</summary>
        public static object Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            (Type, string) key = (behaviour.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo info))
            {
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (info == null)
            {
                return null;
            }
            ParameterInfo[] parameters = info.GetParameters();
            try
            {
                return info.Invoke(behaviour, parameters.Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        static void Triggers()
        {
            Collider[] colliders = Active<Collider>().ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider, Collider) pair in now)
            {
                Touch(pair, overlaps.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            // A collider that was switched off leaves no exit, as in the engine.
            foreach ((Collider, Collider) pair in overlaps.Where(p => !now.Contains(p) && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy))
            {
                Touch(pair, "OnTriggerExit");
            }
            overlaps = now;
        }

        static void Touch((Collider a, Collider b) pair, string message)
        {
            foreach ((Collider self, Collider other) in new[] { (pair.a, pair.b), (pair.b, pair.a) })
            {
                foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (self.gameObject.activeInHierarchy)
                    {
                        Call(behaviour, message, other);
                    }
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopRoutines(MonoBehaviour owner, string name)
        {
            foreach (Routine routine in routines.Where(r => r.owner == owner && r.name == name))
            {
                routine.stopped = true;
            }
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds game seconds.</summary>
        static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    routine.stopped = true;
                    return;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                routine.stopped = true;
                return;
            }
            routine.wakeFrame = frame + 1;
            routine.wakeAt = gameTime + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }
}
