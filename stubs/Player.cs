// Stand-in for Unity's player: the frame loop, time, coroutines, GUI, screen, log and resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's part: the objects of the scene, and PlayFrame, which plays one frame of them.
    /// </summary>
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<Routine> routines = new List<Routine>();

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
        }

        /// <summary>
        /// Plays one frame that lasts length seconds of real time.
        /// </summary>
        public static void PlayFrame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            // realtimeSinceStartup moves only by the frame lengths passed in, unlike Unity's
            // wall-clock value.
            Time.realtimeSinceStartup += length;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Send(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToArray())
            {
                routine.wait -= Time.deltaTime;
                // Only a destroyed owner ends a coroutine; unlike Unity, deactivating the owner's
                // object does not stop it.
                if (routine.owner == null)
                {
                    routines.Remove(routine);
                }
                else if (routine.wait <= 0)
                {
                    Resume(routine);
                }
            }
            GUI.labels.Clear();
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                // OnGUI runs once per frame here; Unity may call it several times a frame, once
                // per GUI event.
                Send(behaviour, "OnGUI");
            }
            foreach (Object obj in toDestroy)
            {
                Remove(obj);
            }
            toDestroy.Clear();
        }

        /// <summary>
        /// The behaviours whose objects are active, as the frame starts each step.
        /// </summary>
        private static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        /// <summary>
        /// Calls a message method, private ones and those of base classes included, as Unity does.
        /// </summary>
        internal static void Send(Component target, string message)
        {
            for (Type type = target.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        method.Invoke(target, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        Debug.LogException(e.InnerException);
                    }
                    return;
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
        /// </summary>
        private static void Resume(Routine routine)
        {
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.wait = wait == null ? 0 : wait.seconds;
        }

        internal static void Destroy(Object obj)
        {
            toDestroy.Add(obj);
        }

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            Component component = obj as Component;
            if ((object)component != null)
            {
                component.gameObject.components.Remove(component);
            }
            GameObject gameObject = obj as GameObject;
            if ((object)gameObject == null)
            {
                return;
            }
            objects.Remove(gameObject);
            gameObject.components.ForEach(c => c.destroyed = true);
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.parent.children.Remove(gameObject.transform);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float realtimeSinceStartup { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// What OnGUI drew in the last frame.
        /// </summary>
        public static readonly List<(Rect position, string text)> labels = new List<(Rect position, string text)>();

        public static void Label(Rect position, string text)
        {
            labels.Add((position, text));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here, unlike Unity, where width and height are read-only.
        /// </summary>
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine(message); }
        public static void LogException(Exception exception) { Console.Error.WriteLine(exception); }
    }

    public static class Application
    {
        /// <summary>
        /// The build's folder, which holds a copy of the game's Resources.
        /// </summary>
        public static string dataPath { get { return Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory); } }
    }

    public static class Resources
    {
        /// <summary>
        /// The text of dataPath/Resources/path.txt as a TextAsset, or null if there is none.
        /// </summary>
        public static Object Load(string path)
        {
            // Unlike Unity, which finds assets of any imported type in every Resources folder,
            // only a .txt file answers here, so other assets load as null.
            string file = Application.dataPath + "/Resources/" + path + ".txt";
            return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class HideInInspector : Attribute { }

    public class ExecuteInEditMode : Attribute { }
}
