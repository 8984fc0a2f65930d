/*
 * Counts earned keys from stored preference flags and shows the count in the object's TextMesh
 * when it starts.
 */
using UnityEngine;

[System.Serializable]
public class keysOnMenu:MonoBehaviour{
    [System.NonSerialized]
    public static int keys;
    
    public virtual void Awake(){   
    }

    /// <summary>
    /// Resets the shared static count, then adds one per flag equal to exactly 1, so the result
    /// ranges from 0 to 11; an unset flag reads as 0 and adds nothing.
    /// </summary>
    public static int countAllKeys(){
        keys = 0;
        if(PlayerPrefs.GetInt("isGameCompletedDisplayFlag") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedEnemiesDisplayFlag_lvl_1") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedEnemiesDisplayFlag_lvl_2") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedEnemiesDisplayFlag_lvl_3") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedFriendsDisplayFlag_lvl_1") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedFriendsDisplayFlag_lvl_2") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedFriendsDisplayFlag_lvl_3") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedBoxesDisplayFlag_lvl_1") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedBoxesDisplayFlag_lvl_2") == 1) keys++;
        if(PlayerPrefs.GetInt("knockedBoxesDisplayFlag_lvl_3") == 1) keys++;
        if(PlayerPrefs.GetInt("totalAchievementWonDisplayFlag") == 1) keys++;
        // Stores the total under playerKeys so it persists beyond this scene.
        PlayerPrefs.SetInt("playerKeys",keys);
        return keys;        
    }
    
    public virtual void Start(){
        ((TextMesh)GetComponent(typeof(TextMesh))).text = countAllKeys().ToString();
    }
    
    public virtual void Update(){   
    }
}
