// Stand-in for the Unity engine (a host, not rebuilt), with a frame loop (Engine, not Unity's API).
// It prints, with the game time, what a player would see change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    static double time;
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> scripts = new();
    static readonly List<(double due, Action run)> waits = new();

    // One 0.02 s frame: on active objects, Start where not yet run, then Update; then the Invoke
    // calls and coroutine waits that are due.
    public static void Step()
    {
        // Each frame lasts a fixed 0.02 s times timeScale here; in Unity, deltaTime follows the
        // real frame time.
        Time.deltaTime = 0.02f * Time.timeScale;
        time += Time.deltaTime;
        List<MonoBehaviour> active = scripts.FindAll(s => s.gameObject.activeSelf);
        foreach (MonoBehaviour script in active.FindAll(s => !s.started))
        {
            script.started = true;
            script.Call("Start");
        }
        active.ForEach(s => s.Call("Update"));
        foreach ((double due, Action run) wait in waits.FindAll(w => w.due <= time + 1e-6))
        {
            waits.Remove(wait);
            wait.run();
        }
    }

    public static void Run(double seconds)
    {
        for (long frames = (long)Math.Round(seconds / 0.02); frames > 0; frames--)
        {
            Step();
        }
    }

    public static void Reset()
    {
        objects.Clear();
        scripts.Clear();
        waits.Clear();
        PlayerPrefs.ints.Clear();
        time = 0;
    }

    internal static void After(float seconds, Action run) => waits.Add((time + seconds, run));

    public static void Log(string what) => Console.WriteLine(time.ToString("F2", CultureInfo.InvariantCulture) + "s " + what);
}

public class GameObject
{
    public string name;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);

    public void SetActive(bool value)
    {
        if (value != activeSelf)
        {
            Engine.Log(name + (value ? " on" : " off"));
        }
        activeSelf = value;
    }

    public T AddComponent<T>() where T : MonoBehaviour, new()
    {
        // Awake is never called here; Unity calls it inside AddComponent.
        T script = new T { gameObject = this };
        Engine.scripts.Add(script);
        return script;
    }
}

public class MonoBehaviour
{
    public GameObject gameObject;
    internal bool started;

    internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Only WaitForSeconds yields work here. Any other yielded value, such as null, throws
            // on this cast, whereas Unity waits a frame.
            Engine.After(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
        }
    }

    public void Invoke(string methodName, float time) => Engine.After(time, () => Call(methodName));
}

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float timeScale = 1f;
    public static float deltaTime;
}

public static class AudioListener
{
    public static bool pause;
}

public static class PlayerPrefs
{
    internal static readonly Dictionary<string, int> ints = new();

    public static int GetInt(string key) => ints.GetValueOrDefault(key);

    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Application
{
    public static int loadedLevel;
    public static string openedURL;
    public static bool quitRequested;

    public static void LoadLevel(int index)
    {
        // Only the index is recorded: no scene loads and every object stays, unlike Unity.
        loadedLevel = index;
        Engine.Log("level " + index + " loaded");
    }

    public static void OpenURL(string url)
    {
        openedURL = url;
        Engine.Log("opened " + url);
    }

    public static void Quit()
    {
        quitRequested = true;
        Engine.Log("quit");
    }
}
