// Stand-in for the Unity engine: scene loading and the frame loop that the host drives, saved
// settings and frame time, with only the members that the scripts in src/, the start program and
// the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine{

public static class Application{
    public static string loadedLevelName { get; private set; }
    // Handed in by the host: the scene names in build order, and the builder of a scene's objects.
    public static List<string> levels = new List<string>();
    public static Action<string> sceneBuilder;

    private class Routine{
        public MonoBehaviour owner;
        public IEnumerator body;
        public float wait;
        public int frame;
    }

    private static string pending;
    private static int frame;
    private static List<Routine> routines = new List<Routine>();

    public static void LoadLevel(string name){
        if (levels.Contains(name)) pending = name;
        else Console.WriteLine("Scene '" + name + "' is not in the build settings; nothing is loaded.");
    }

    // The device opening a link.
    public static void OpenURL(string url){
        Console.WriteLine("OpenURL: " + url);
    }

    internal static void startCoroutine(MonoBehaviour owner, IEnumerator body){
        resume(new Routine{ owner = owner, body = body });
    }

    // Runs the coroutine up to its next yield, and keeps it until then when it yields.
    private static void resume(Routine routine){
        if (!routine.body.MoveNext()) return;
        WaitForSeconds wait = routine.body.Current as WaitForSeconds;
        routine.wait = wait == null ? 0 : wait.seconds;
        routine.frame = frame;
        routines.Add(routine);
    }

    private static void call(MonoBehaviour script, string method, params object[] arguments){
        MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (found != null && Object.live.Contains(script.gameObject))
            found.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    private static MonoBehaviour[] scripts(){
        return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
    }

    // One frame of the engine's loop that lasted deltaTime.
    public static void runFrame(float deltaTime){
        frame++;
        string loaded = pending;
        pending = null;
        if (loaded != null){
            Object.live.RemoveAll(thing => !thing.kept);
            loadedLevelName = loaded;
            sceneBuilder(loaded);
        }
        foreach (MonoBehaviour script in scripts().Where(script => !script.awake)){
            script.awake = true;
            call(script, "Awake");
        }
        if (loaded != null)
            foreach (MonoBehaviour script in scripts()) call(script, "OnLevelWasLoaded", levels.IndexOf(loaded));
        foreach (MonoBehaviour script in scripts().Where(script => !script.started)){
            script.started = true;
            call(script, "Start");
        }
        Time.deltaTime = deltaTime;
        foreach (MonoBehaviour script in scripts()) call(script, "Update");
        foreach (Routine routine in routines.ToArray()){
            if (!Object.live.Contains(routine.owner.gameObject)) routines.Remove(routine);
            else if (routine.frame < frame && (routine.wait -= deltaTime) <= 0){
                routines.Remove(routine);
                resume(routine);
            }
        }
    }
}

// Kept in memory; a missing key reads 0 or "".
public static class PlayerPrefs{
    private static Dictionary<string, object> values = new Dictionary<string, object>();

    public static int GetInt(string key){
        return values.GetValueOrDefault(key) is int value ? value : 0;
    }

    public static void SetInt(string key, int value){
        values[key] = value;
    }

    public static string GetString(string key){
        return values.GetValueOrDefault(key) as string ?? "";
    }

    public static void SetString(string key, string value){
        values[key] = value;
    }

    public static void DeleteAll(){
        values.Clear();
    }
}

public static class Time{
    public static float deltaTime { get; internal set; }
}
}
