// Stand-in for the Unity engine: game objects, components and scripts, with only the members that
// the scripts in src/, the start program and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine{

public class Object{
    public string name;
    // The live game objects, in the order they were made.
    internal static List<GameObject> live = new List<GameObject>();

    public static void Destroy(Object target){
        live.Remove(target as GameObject);
    }

    public static void DontDestroyOnLoad(Object target){
        ((GameObject)target).kept = true;
    }

    public static Object[] FindObjectsOfType(Type type){
        return live.SelectMany(thing => thing.components.Prepend<Object>(thing)).Where(type.IsInstanceOfType).ToArray();
    }
}

public class GameObject:Object{
    internal bool kept;
    internal List<Component> components = new List<Component>();
    public Transform transform;

    public GameObject(string name){
        this.name = name;
        transform = AddComponent<Transform>();
        live.Add(this);
    }

    public T AddComponent<T>() where T:Component, new(){
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public Component GetComponent(Type type){
        return components.FirstOrDefault(type.IsInstanceOfType);
    }
}

public class Component:Object{
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

    public Component GetComponent(Type type){
        return gameObject.GetComponent(type);
    }
}

public class Behaviour:Component{
    public virtual bool enabled { get; set; } = true;
}

// Awake, Start, Update and OnLevelWasLoaded are found by name on each script by Application's loop.
public class MonoBehaviour:Behaviour{
    internal bool awake, started;

    public void StartCoroutine(IEnumerator routine){
        Application.startCoroutine(this, routine);
    }

    public static void print(object message){
        Console.WriteLine(message);
    }
}

public class Transform:Component{
    public Vector3 position;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Vector3 eulerAngles;

    public void Rotate(float x, float y, float z){
        eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
    }
}

public class TextMesh:Component{
    public string text;
}

public class AudioClip:Object{
}

public class AudioSource:Behaviour{
    private AudioClip assigned;
    public bool loop;
    public bool isPlaying { get; private set; }

    // A different clip stops the source; the same clip leaves it playing.
    public AudioClip clip {
        get { return assigned; }
        set { if (value != assigned) isPlaying = false; assigned = value; }
    }

    // Turning the source off stops it.
    public override bool enabled {
        get { return base.enabled; }
        set { base.enabled = value; if (!value) isPlaying = false; }
    }

    public void Play(){
        if (enabled && clip != null) isPlaying = true;
    }
}

public class WaitForSeconds{
    internal float seconds;

    public WaitForSeconds(float seconds){
        this.seconds = seconds;
    }
}
}
