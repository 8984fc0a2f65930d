/*
 * Enables the attached audio component only when the ReleaseModel preference equals "Development",
 * otherwise disables it.
 */
using UnityEngine;

[System.Serializable]
public class controllAudioPlayerInDevelopmentMode:MonoBehaviour{
    
    public virtual void Start(){
        if (PlayerPrefs.GetString("ReleaseModel") == "Development"){
            audio.enabled = true;
        }
        else {
            audio.enabled= false;
        }
    }
}
