/*
 * Picks one clip at random from bgMusicArray in Awake, then in Start sets it as the looping clip
 * and plays it unless already playing.
 */
using UnityEngine;

[System.Serializable]
public class bgAudioManager:MonoBehaviour{    
    public AudioClip[] bgMusicArray ;		
    private AudioClip currentMusic;
    
    public virtual void Awake(){
        currentMusic = bgMusicArray[Random.Range(0,bgMusicArray.Length)];				
    }
    
    public virtual void Start(){
        playAndDestroy();
    }
    
    public virtual void playAndDestroy(){
        audio.clip = currentMusic;
        audio.loop = true;

        if (!audio.isPlaying)
        audio.Play();
    }
}
