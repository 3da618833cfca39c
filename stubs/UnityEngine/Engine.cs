// Stand-in for Unity's player loop and scene system: the frames, messages, coroutines, the box
// physics, key presses and scene loads, kept plain. The host (example/) registers the scenes and
// runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<Component> components = new();
    internal static readonly List<(string name, Action build)> scenes = new();
    internal static readonly HashSet<string> down = new();
    internal static int scene = -1;
    static readonly HashSet<string> pressed = new();
    static readonly List<Routine> routines = new();
    static HashSet<(BoxCollider, BoxCollider)> touching = new();
    static int frame;
    static int pending = -1;

    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator steps;
        public int frame;
        public float until;
        public bool endOfFrame;
    }

    // Destroys every object and forgets the scenes and keys, so the host starts afresh.
    public static void Reset()
    {
        objects.ForEach(o => o.gone = true);
        scenes.Clear();
        pressed.Clear();
        Time.timeScale = 1;
    }

    // Scenes are registered in build order.
    public static void Register(string name, Action build) => scenes.Add((name, build));

    public static void Open(string name)
    {
        SceneManager.LoadScene(name);
        SwitchScene();
    }

    public static void PressKey(string key) => pressed.Add(key);

    internal static void Load(int index) => pending = index;

    public static void Frame()
    {
        frame++;
        Time.deltaTime = Time.timeScale / 60f;
        Time.time += Time.deltaTime;
        down.Clear();
        down.UnionWith(pressed);
        pressed.Clear();
        while (Alive().Any(b => !b.started))
        {
            foreach (MonoBehaviour behaviour in Alive().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }
        Physics();
        Each("Update");
        Resume(false);
        Each("LateUpdate");
        Resume(true);
        if (pending >= 0)
        {
            SwitchScene();
        }
    }

    // The enabled behaviours on active objects, checked again as each is reached.
    static IEnumerable<MonoBehaviour> Alive()
    {
        return components.OfType<MonoBehaviour>().ToList().Where(b => b.enabled && b.gameObject.activeInHierarchy);
    }

    static void Each(string message)
    {
        foreach (MonoBehaviour behaviour in Alive().Where(b => b.started))
        {
            Send(behaviour, message);
        }
    }

    // Calls the most derived method of that name, whatever its access; none is fine.
    internal static void Send(object target, string message, params object[] args)
    {
        MethodInfo method = null;
        for (Type type = target.GetType(); method == null && type != null; type = type.BaseType)
        {
            method = type.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        method?.Invoke(target, args);
    }

    internal static void Run(MonoBehaviour owner, IEnumerator steps)
    {
        var routine = new Routine { owner = owner, steps = steps };
        routines.Add(routine);
        Step(routine);
    }

    static void Step(Routine routine)
    {
        if (!routine.steps.MoveNext())
        {
            routines.Remove(routine);
            return;
        }
        routine.endOfFrame = routine.steps.Current is WaitForEndOfFrame;
        routine.frame = routine.endOfFrame ? frame : frame + 1;
        routine.until = routine.steps.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
    }

    static void Resume(bool endOfFrame)
    {
        foreach (Routine routine in routines.ToList())
        {
            if (routine.owner.Gone)
            {
                routines.Remove(routine);
            }
            else if (routine.owner.gameObject.activeInHierarchy && routine.endOfFrame == endOfFrame && frame >= routine.frame && Time.time >= routine.until)
            {
                Step(routine);
            }
        }
    }

    // Each active BoxCollider is a 1 m cube at its object's position; a pair that starts to
    // overlap sends OnCollisionEnter to both objects.
    static void Physics()
    {
        var boxes = components.OfType<BoxCollider>().Where(b => b.gameObject.activeInHierarchy).ToList();
        HashSet<(BoxCollider, BoxCollider)> now = new();
        for (int i = 0; i < boxes.Count; i++)
        {
            for (int j = i + 1; j < boxes.Count; j++)
            {
                Vector3 d = boxes[i].transform.position - boxes[j].transform.position;
                if (Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 1 && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
                {
                    Collide(boxes[i], boxes[j]);
                    Collide(boxes[j], boxes[i]);
                }
            }
        }
        touching = now;
    }

    static void Collide(BoxCollider self, BoxCollider other)
    {
        self.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList().ForEach(b => Send(b, "OnCollisionEnter", new Collision { gameObject = other.gameObject }));
    }

    // Destroys every object of the old scene but those kept with DontDestroyOnLoad, then
    // builds the new one.
    static void SwitchScene()
    {
        objects.Where(o => o.transform.parent is null && !o.kept).ToList().ForEach(o => o.gone = true);
        objects.RemoveAll(o => o.Gone);
        components.RemoveAll(c => c.Gone);
        scene = pending;
        pending = -1;
        scenes[scene].build();
        Console.WriteLine("scene: " + scenes[scene].name);
    }
}

public static class Time
{
    public static float timeScale = 1;
    public static float deltaTime;
    public static float time;
}

public static class Input
{
    // True during the one frame after the key was pressed.
    public static bool GetKeyDown(string key) => Engine.down.Contains(key);
}

public static class Application
{
    public static string dataPath => Path.Combine(Directory.GetCurrentDirectory(), "BikeGame_Data");

    public static void OpenURL(string url) => Console.WriteLine("open URL: " + url);

    public static void LoadLevel(string name) => SceneManager.LoadScene(name);
}

// Nothing is drawn: the screen stays black.
public static class Screen
{
    public const int width = 1280;
    public const int height = 720;
    public static int sleepTimeout;
    internal static readonly byte[] pixels = new byte[width * height * 3];
}

public static class SleepTimeout
{
    public const int NeverSleep = -1;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Random
{
    static readonly System.Random random = new System.Random();

    // The maximum is excluded.
    public static int Range(int min, int max) => random.Next(min, max);
}

public class SerializeField : Attribute
{
}

public class AddComponentMenu : Attribute
{
    public AddComponentMenu(string menuName)
    {
    }
}
