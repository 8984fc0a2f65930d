// The host: does the Unity engine's part for the scripts in src/, through the stand-in in
// stubs/UnityEngine. It holds the build list and the scene builder, runs the frames, delivers the
// taps and prints each scene.
//   dotnet run --project example -- [KEY=VALUE ...] SCENE [tap:NAME | load:SCENE | SECONDS ...]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game's scenes from the command line and from the tests. The static constructor fills
/// the build list with 80 scene names and hands it, with build, to Application. Main stores the
/// leading KEY=VALUE arguments as saved settings and loads the named scene. It then plays each
/// later step as a tap, a scene load or a number of seconds, printing the live objects after each.
/// build makes a scene's objects whenever the frame loop loads one, and load, run and tap each
/// advance that loop by whole frames of frameTime.
/// </summary>
public static class sceneHost{
    // Every frame lasts as long as one at 60 frames a second.
    private const float frameTime = 1 / 60f;
    /// <summary>
    /// Order matters: the index is what OnLevelWasLoaded receives and what show prints, e.g. PLAY1
    /// is 1 and level_01 is 17 (11 names, then 6 episodes).
    /// </summary>
    public static readonly List<string> levels = new List<string>{ "intro_Scene", "PLAY1", "PLAY2", "PLAY3",
        "LoadingScene", "gamePlayScene1", "gamePlayScene2", "gamePlayScene3", "loadingScreen", "achievementScene",
        "world_Selection" };

    static sceneHost(){
        // Appending here keeps the build order, with the episode selections at indices 11 to 16.
        for (int episode = 1; episode <= 6; episode++) levels.Add("level_Selection_ep" + episode);
        // The "00" format pads to two digits, so 7 gives "level_07" while 60 stays "level_60".
        for (int level = 1; level <= 60; level++) levels.Add("level_" + level.ToString("00"));
        levels.AddRange(new[]{ "introScene", "optionScene", "introVid_final" });
        // Without this LoadLevel would reject every scene, since Application starts with an empty
        // list.
        Application.levels = levels;
        Application.sceneBuilder = build;
    }

    public static void Main(string[] args){
        int first = 0;
        // Settings come first, and the loop stops at the first argument without '=', so a scene
        // name must follow them.
        for (; args[first].Contains('='); first++){
            // A count of 2 keeps later '=' in the value: "A=b=c" gives key A and value "b=c".
            string[] pair = args[first].Split('=', 2);
            // The parsed type decides which getter sees it: "soundEnabled=1" is stored as an int,
            // "ReleaseModel=Development" as a string.
            if (int.TryParse(pair[1], out int number)) PlayerPrefs.SetInt(pair[0], number);
            else PlayerPrefs.SetString(pair[0], pair[1]);
        }
        load(args[first]);
        show();
        foreach (string step in args.Skip(first + 1)){
            if (step.StartsWith("tap:")) tap(step.Substring(4));
            else if (step.StartsWith("load:")) load(step.Substring(5));
            else run(float.Parse(step, CultureInfo.InvariantCulture));
            show();
        }
    }

    // Makes a scene's objects, as the scene's file does in the game.
    public static void build(string scene){
        // runFrame drops every object not kept before calling build, so a music player is found
        // here only if one was kept across the load.
        if (Object.FindObjectsOfType(typeof(musicPlayer)).Length == 0){
            GameObject music = add("musicPlayer", 0, -4);
            music.AddComponent<AudioSource>();
            musicPlayer player = music.AddComponent<musicPlayer>();
            player.menuMusic = clip("menuMusic");
            player.ingameMusic_01 = clip("ingameMusic_01");
            player.ingameMusic_02 = clip("ingameMusic_02");
            player.ingameMusic_03 = clip("ingameMusic_03");
            player.ingameMusic_04 = clip("ingameMusic_04");
        }
        switch (scene){
        // Only "level_" followed by digits matches: "level_07" gets the three buttons, while
        // "level_Selection_ep1" and every other scene get the menu objects.
        case string level when Regex.IsMatch(level, @"^level_\d+$"):
            // Buttons 2 apart at the default scale 1 have boxes of ±0.5, so a tap at x=2 hits only
            // this one.
            add("nextLevelBtn", 2, 0).AddComponent<nextLevelBtn>();
            add("chooseLevelBtn", 0, 0);
            add("reloadBtn", -2, 0);
            break;
        default:
            GameObject keys = add("keys", -6, 3);
            keys.AddComponent<TextMesh>();
            keys.AddComponent<keysOnMenu>();
            GameObject medals = add("medals", -6, 1);
            medals.AddComponent<TextMesh>();
            medals.AddComponent<medalsOnMenu>();
            // The tests compare the OpenURL output with this field rather than with a literal.
            add("rateUsButton", 0, 0).AddComponent<rateUs>().storeUrl = "https://store.example.com/game";
            add("alien", 0, 6).AddComponent<alienAnimator>();
            GameObject bgAudio = add("bgAudio", 6, -2);
            bgAudio.AddComponent<AudioSource>();
            bgAudio.AddComponent<bgAudioManager>().bgMusicArray = new[]{ clip("bgMusic_01"), clip("bgMusic_02"), clip("bgMusic_03") };
            bgAudio.AddComponent<controllAudioPlayerInDevelopmentMode>();
            break;
        }
    }

    private static GameObject add(string name, float x, float y){
        // The constructor adds the object to the live list, so it is part of the scene at once.
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        return thing;
    }

    // A blank placeholder for the music.
    private static AudioClip clip(string name){
        return new AudioClip{ name = name };
    }

    public static GameObject find(string name){
        // Returns the first live match in creation order, or null when none is live.
        return Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(thing => thing.name == name);
    }

    public static void load(string scene){
        // LoadLevel only records the scene, and the frame that follows builds it and runs Awake,
        // OnLevelWasLoaded, Start and Update, so load returns with the scene ready.
        Application.LoadLevel(scene);
        Application.runFrame(frameTime);
    }

    public static void run(float seconds){
        // The frame count is seconds × 60 rounded: 0.5 gives 30 frames and 1/60 gives 1.
        for (int frame = 0; frame < Math.Round(seconds / frameTime); frame++) Application.runFrame(frameTime);
    }

    // A touch that begins on the named object in one frame and ends there in the next.
    public static void tap(string name){
        GameObject target = find(name);
        if (target == null){
            Console.WriteLine("No live object is named " + name);
            return;
        }
        foreach (TouchPhase phase in new[]{ TouchPhase.Began, TouchPhase.Ended }){
            // The camera maps a screen point to the same world x and y, so the touch lands on the
            // centre of the target's box.
            Input.touches = new[]{ new Touch{ phase = phase, position = new Vector2(target.transform.position.x, target.transform.position.y) } };
            Application.runFrame(frameTime);
        }
        // Clearing the touches keeps later frames from seeing the tap again.
        Input.touches = new Touch[0];
    }

    private static void show(){
        Console.WriteLine(Application.loadedLevelName + " (" + levels.IndexOf(Application.loadedLevelName) + ")");
        foreach (GameObject thing in Object.FindObjectsOfType(typeof(GameObject))){
            string line = "  " + thing.name + " at " + thing.transform.position + " scale " + thing.transform.localScale;
            TextMesh text = (TextMesh)thing.GetComponent(typeof(TextMesh));
            if (text != null) line += " text \"" + text.text + "\"";
            AudioSource source = (AudioSource)thing.GetComponent(typeof(AudioSource));
            // A source without a clip prints an empty clip name.
            if (source != null) line += " audio enabled " + source.enabled + ", clip " + source.clip?.name + ", playing " + source.isPlaying;
            Console.WriteLine(line);
        }
    }
}
