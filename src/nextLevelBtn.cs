/*
 * Handles the end-of-level buttons. Start works out the next scene name from the number in the
 * current scene's name. Every frame, Update starts touchManager, which raycasts each touch that
 * began this frame. On a hit to one of three named buttons, it enlarges the button, waits briefly,
 * saves the three GlobalAchievementManager counters to preferences, and loads the next level, a
 * level-selection scene or the same level again.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

[System.Serializable]
public class nextLevelBtn:MonoBehaviour{
    
    public  string levelToLoad;  
    
    /// <summary>
    /// Name of the following level, fixed in Start from the current scene name.
    /// </summary>
    private string nextLvl;

    public virtual void Start(){
        // Numbers below 9 keep a leading zero in the next name: level_08 gives 8, so level_09;
        // level_09 gives 9, so level_10.
        if (convertToInt(Application.loadedLevelName)<9){
            nextLvl="level_0"+(convertToInt(Application.loadedLevelName)+1);
        }
        else {
            nextLvl="level_"+(convertToInt(Application.loadedLevelName)+1);
        }
    }
    
    /// <summary>
    /// Parses from the first digit to the end of the string, so the digits must close the name:
    /// "level_07" has its first digit at index 6, leaving "07", which converts to 7.
    /// </summary>
    public virtual int convertToInt ( string stringContainingNumber  ){
        return System.Convert.ToInt32( 
                                                                stringContainingNumber.Substring(  
                                                                    stringContainingNumber.ToList<char>().FindIndex(
                                                                            c  =>char.IsDigit( c  )
                                                                    ) 
                                                                ) 
                                                            );
    }
    
    public virtual void Update(){   
        // A new coroutine starts each frame; it acts only on touches in the Began phase, so each
        // tap is handled in the frame it starts.
        StartCoroutine(touchManager());				
    }
    
    public virtual IEnumerator touchManager(){
        foreach ( Touch touch in Input.touches  ){			
            if (touch.phase  ==TouchPhase.    Began    ){				
                RaycastHit hitInfo = new RaycastHit();
                Ray ray = Camera.main.ScreenPointToRay(touch.position);				
                if( Physics.Raycast ( ray , out hitInfo ) ){					
                    string objectHitName  = hitInfo.transform.gameObject.name;
                    switch (objectHitName){						
                    case "nextLevelBtn":
                        makeButtonBigger (hitInfo.transform.gameObject);
                        // The short wait lets the enlarged button be seen before the scene
                        // changes.
                        yield return new WaitForSeconds(0.15f);
                        // The counters are written to preferences before loading, so the next
                        // scene can read them back.
                        PlayerPrefs.SetInt("knockedBoxes",GlobalAchievementManager.knockedBoxes);
                        PlayerPrefs.SetInt("knockedEnemies",GlobalAchievementManager.knockedEnemies);
                        PlayerPrefs.SetInt("knockedFriends",GlobalAchievementManager.knockedFriends);		
                        // Levels 10, 20, 30, 40 and 50 close a world and lead to world selection;
                        // 60 leads to the closing video; any other number loads nextLvl.
                        if ( convertToInt(Application.loadedLevelName) ==10|| convertToInt(Application.loadedLevelName) ==20|| convertToInt(Application.loadedLevelName) ==30|| convertToInt(Application.loadedLevelName) ==40|| convertToInt(Application.loadedLevelName) ==50 ){								
                            Application.LoadLevel("world_Selection");
                        } else if ( convertToInt(Application.loadedLevelName) ==60 ){								
                            Application.LoadLevel("introVid_final");
                        }
                        else {
                            Application.LoadLevel(nextLvl);
                        }
                        break ;
                        
                    case "chooseLevelBtn":
                        makeButtonBigger (hitInfo.transform.gameObject);
                        yield return new WaitForSeconds(0.15f);
                        PlayerPrefs.SetInt("knockedBoxes",GlobalAchievementManager.knockedBoxes);
                        PlayerPrefs.SetInt("knockedEnemies",GlobalAchievementManager.knockedEnemies);
                        PlayerPrefs.SetInt("knockedFriends",GlobalAchievementManager.knockedFriends);		
                        // Each block of ten levels maps to its episode: 1–10 to ep1, 11–20 to ep2,
                        // and so on up to 51–60 to ep6; numbers above 60 load nothing.
                        if ( convertToInt(Application.loadedLevelName) <11 ){								
                            Application.LoadLevel("level_Selection_ep1");
                        } else if ( convertToInt(Application.loadedLevelName) >= 11 &&  convertToInt(Application.loadedLevelName) <21 ){								
                            Application.LoadLevel("level_Selection_ep2");
                        } else if (   convertToInt(Application.loadedLevelName) >= 21 &&  convertToInt(Application.loadedLevelName) <31 ){								
                            Application.LoadLevel("level_Selection_ep3");
                        } else if (   convertToInt(Application.loadedLevelName) >= 31 &&  convertToInt(Application.loadedLevelName) <41 ){								
                            Application.LoadLevel("level_Selection_ep4");
                        } else if (   convertToInt(Application.loadedLevelName) >= 41 &&  convertToInt(Application.loadedLevelName) <51 ){								
                            Application.LoadLevel("level_Selection_ep5");
                        } else if (   convertToInt(Application.loadedLevelName) >= 51 &&  convertToInt(Application.loadedLevelName) <61 ){								
                            Application.LoadLevel("level_Selection_ep6");
                        }
                        break ;							
                    case "reloadBtn":
                        makeButtonBigger (hitInfo.transform.gameObject);
                        yield return new WaitForSeconds(0.15f);
                        PlayerPrefs.SetInt("knockedBoxes",GlobalAchievementManager.knockedBoxes);
                        PlayerPrefs.SetInt("knockedEnemies",GlobalAchievementManager.knockedEnemies);
                        PlayerPrefs.SetInt("knockedFriends",GlobalAchievementManager.knockedFriends);
                        // Reloading by the current scene name restarts the level.
                        Application.LoadLevel(Application.loadedLevelName);
                        break ;						
                    }					
                }								
            }    	
        }		
    }
    
    /// <summary>
    /// Adds 0.25 to x and z on each call rather than setting a size, so repeated taps keep growing
    /// the button: 1 becomes 1.25, then 1.5.
    /// </summary>
    public virtual void makeButtonBigger ( GameObject _objectHit ){
        Vector3 scaleWithNewX = _objectHit.transform.localScale;
        scaleWithNewX.x += 0.25f;
        _objectHit.transform.localScale = scaleWithNewX;
        Vector3 scaleWithNewZ = _objectHit.transform.localScale;
        scaleWithNewZ.z += 0.25f;
        _objectHit.transform.localScale = scaleWithNewZ;
    }
    
    public virtual void OnMouseDown(){
    }
}
