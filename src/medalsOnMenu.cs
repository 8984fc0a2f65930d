/*
 * Reads the stored playerMedal count, 0 if unset, and shows it as "Medals:  N" in the TextMesh.
 */
using UnityEngine;

[System.Serializable]
public class medalsOnMenu:MonoBehaviour{
    private int medals;
    
    public virtual void Start(){
        medals=PlayerPrefs.GetInt("playerMedal");
        ((TextMesh)GetComponent(typeof(TextMesh))).text="Medals:  "+medals;
    }
    
    public virtual void Update(){   
    }
}
