/*
 * Tests each test by setting saved settings or the static counters, loading a scene, then tapping
 * or running frames. Each then reads the text, audio state, scale, position or loaded scene name
 * of objects found by name. component and playing read parts of a named object. after loads a
 * level, taps a button, runs half a second and returns the scene the tap led to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The scripts driven through the start program's builder, taps and frames. The stand-in's state is
// shared, so the tests of this one class run one at a time, each from no live objects and no saved
// settings.
public class scriptTests{
    public scriptTests(){
        // Destroy removes kept objects too, so no music player carries over from an earlier test.
        // The GlobalAchievementManager counters are not reset here.
        foreach (Object thing in Object.FindObjectsOfType(typeof(GameObject))) Object.Destroy(thing);
        PlayerPrefs.DeleteAll();
    }

    private static T component<T>(string name) where T:Component{
        // The named object must be live, because find returns null otherwise.
        return (T)sceneHost.find(name).GetComponent(typeof(T));
    }

    private static string playing(string name){
        AudioSource source = component<AudioSource>(name);
        // A stopped or disabled source gives null, which the tests use to mean silence.
        return source.isPlaying ? source.clip.name : null;
    }

    private static string after(string level, string button){
        sceneHost.load(level);
        sceneHost.tap(button);
        // The tap alone does not change the scene, but 30 frames are enough for the load it starts
        // to happen.
        sceneHost.run(0.5f);
        return Application.loadedLevelName;
    }

    [Fact]
    public void keysCountTheFlagsSetToOne(){
        PlayerPrefs.SetInt("isGameCompletedDisplayFlag", 1);
        PlayerPrefs.SetInt("knockedFriendsDisplayFlag_lvl_3", 1);
        PlayerPrefs.SetInt("totalAchievementWonDisplayFlag", 1);
        sceneHost.load("PLAY1");
        // Three flags set to 1 give three keys, shown and saved.
        Assert.Equal("3", component<TextMesh>("keys").text);
        Assert.Equal(3, PlayerPrefs.GetInt("playerKeys"));
    }

    [Fact]
    public void medalsShowThePlayersMedals(){
        PlayerPrefs.SetInt("playerMedal", 3);
        sceneHost.load("PLAY2");
        Assert.Equal("Medals:  3", component<TextMesh>("medals").text);
    }

    [Fact]
    public void aNewPlayerHasNoKeysNorMedalsAndAFlagOfTwoIsNoKey(){
        // Only a flag of 1 counts, so this value of 2 adds no key.
        PlayerPrefs.SetInt("knockedBoxesDisplayFlag_lvl_1", 2);
        sceneHost.load("PLAY1");
        Assert.Equal("0", component<TextMesh>("keys").text);
        Assert.Equal("Medals:  0", component<TextMesh>("medals").text);
    }

    [Fact]
    public void developmentTurnsTheBackgroundAudioOn(){
        // Only the exact value "Development" turns the background audio on; "Release" and a
        // missing key leave it off.
        PlayerPrefs.SetString("ReleaseModel", "Development");
        sceneHost.load("PLAY1");
        Assert.True(component<AudioSource>("bgAudio").enabled);
    }

    [Fact]
    public void withoutDevelopmentTheBackgroundAudioIsOffAndSilent(){
        sceneHost.load("PLAY1");
        Assert.False(component<AudioSource>("bgAudio").enabled);
        Assert.Null(playing("bgAudio"));
        PlayerPrefs.SetString("ReleaseModel", "Release");
        sceneHost.load("PLAY2");
        Assert.False(component<AudioSource>("bgAudio").enabled);
        Assert.Null(playing("bgAudio"));
    }

    [Fact]
    public void backgroundAudioLoopsOneOfItsClips(){
        PlayerPrefs.SetString("ReleaseModel", "Development");
        sceneHost.load("PLAY1");
        // Any of the three clips may be playing, so membership is checked rather than a name.
        Assert.Contains(component<bgAudioManager>("bgAudio").bgMusicArray, clip => clip.name == playing("bgAudio"));
        Assert.True(component<AudioSource>("bgAudio").loop);
    }

    [Fact]
    public void musicFollowsTheScenes(){
        sceneHost.load("PLAY1");
        Assert.Equal("menuMusic", playing("musicPlayer"));
        sceneHost.load("level_01");
        Assert.Equal("ingameMusic_01", playing("musicPlayer"));
        // This setting is never set by the test, so the scripts write it while loading.
        Assert.Equal(1, PlayerPrefs.GetInt("soundEnabled"));
    }

    [Fact]
    public void eachGroupOfScenesGetsItsMusic(){
        // Levels 01, 11, 21, 31, 41 and 51 show the in-game track changing every ten levels
        // through four tracks, with 41 back at the first. A null expects silence in that scene.
        var expected = new (string scene, string music)[]{ ("PLAY1", "menuMusic"), ("level_Selection_ep6", "menuMusic"),
            ("achievementScene", null), ("optionScene", "menuMusic"), ("level_11", "ingameMusic_02"),
            ("level_21", "ingameMusic_03"), ("level_31", "ingameMusic_04"), ("level_41", "ingameMusic_01"),
            ("level_51", "ingameMusic_02"), ("introVid_final", null), ("intro_Scene", null), ("introScene", "menuMusic") };
        foreach (var (scene, music) in expected){
            sceneHost.load(scene);
            // Pairing the scene into both sides makes a failure name the scene.
            Assert.Equal((scene, music), (scene, playing("musicPlayer")));
        }
    }

    [Fact]
    public void nextLevelGrowsTheButtonSavesTheCountersAndLoadsTheNextLevel(){
        GlobalAchievementManager.knockedBoxes = 4;
        GlobalAchievementManager.knockedEnemies = 5;
        GlobalAchievementManager.knockedFriends = 6;
        sceneHost.load("level_07");
        sceneHost.tap("nextLevelBtn");
        Vector3 scale = sceneHost.find("nextLevelBtn").transform.localScale;
        // The tap grows the button in x and z only.
        Assert.Equal((1.25f, 1f, 1.25f), (scale.x, scale.y, scale.z));
        Assert.Equal("level_07", Application.loadedLevelName);
        sceneHost.run(0.5f);
        // The scene changes only after the half second of frames, and by then the counters are
        // saved.
        Assert.Equal("level_08", Application.loadedLevelName);
        Assert.Equal((4, 5, 6), (PlayerPrefs.GetInt("knockedBoxes"), PlayerPrefs.GetInt("knockedEnemies"), PlayerPrefs.GetInt("knockedFriends")));
    }

    [Fact]
    public void levelButtonsGoWhereTheLevelLeads(){
        Assert.Equal("level_10", after("level_09", "nextLevelBtn"));
        // Level 10 leads to world selection rather than to level 11, and level 60 leads to the
        // final video.
        Assert.Equal("world_Selection", after("level_10", "nextLevelBtn"));
        Assert.Equal("introVid_final", after("level_60", "nextLevelBtn"));
        // The choose button goes to the episode of the level's group of ten: level 10 goes to
        // episode 1 and level 11 to episode 2.
        Assert.Equal("level_Selection_ep1", after("level_10", "chooseLevelBtn"));
        Assert.Equal("level_Selection_ep2", after("level_11", "chooseLevelBtn"));
        Assert.Equal("level_07", after("level_07", "reloadBtn"));
        // The reload builds a new button, so its scale is back to 1.
        Assert.Equal(1, sceneHost.find("reloadBtn").transform.localScale.x);
    }

    [Fact]
    public void rateUsPulsesAndATapOpensTheStore(){
        sceneHost.load("PLAY1");
        var widths = new List<float>();
        // 120 single frames make two seconds, checked frame by frame.
        for (int frame = 0; frame < 120; frame++){
            sceneHost.run(1 / 60f);
            Vector3 scale = sceneHost.find("rateUsButton").transform.localScale;
            Assert.Equal((scale.x, 1f), (scale.z, scale.y));
            widths.Add(scale.x);
        }
        // The width must reach exactly 1.2, come back to exactly 1 and reach 1.2 again, so at
        // least two pulses happen.
        int grown = widths.IndexOf(1.2f), back = widths.IndexOf(1f, grown);
        Assert.True(widths.IndexOf(1.2f, back) > back);

        var output = new StringWriter();
        // Console output is captured so the tap's printed lines can be checked in order.
        Console.SetOut(output);
        sceneHost.tap("rateUsButton");
        Assert.Contains("rateUsButton" + Environment.NewLine + "OpenURL: " + component<rateUs>("rateUsButton").storeUrl, output.ToString());
    }

    [Fact]
    public void anAlienCrossesFromItsSideAndIsGone(){
        sceneHost.load("PLAY1");
        Transform alien = sceneHost.find("alien").transform;
        float start = alien.position.x;
        // The alien starts between 10.9 and 11 from the centre, on either side, with a negative x
        // scale on the left.
        Assert.InRange(Math.Abs(start), 10.9f, 11f);
        Assert.Equal(start < 0, alien.localScale.x < 0);
        sceneHost.run(1);
        Assert.True(Math.Abs(alien.position.x) < Math.Abs(start));
        // Within 50 more seconds the alien is destroyed, so find returns null.
        sceneHost.run(50);
        Assert.Null(sceneHost.find("alien"));
    }
}
