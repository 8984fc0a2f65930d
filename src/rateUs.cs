/*
 * Pulses a button's size in a loop and opens storeUrl when the first touch lifts over an object
 * named rateUsButton. Update checks the touch each frame. While animationFlag is set, Update
 * clears it and starts animateButton, which sets it again only after one full grow-and-shrink
 * cycle, so only one pulse runs at a time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class rateUs:MonoBehaviour{
    
    public string storeUrl;
    
    private bool animationFlag = true;
    private Vector3 startingScale;
    private RaycastHit hitInfo;
    private Ray ray;
    
    private GameObject  objectTapped  ;
    
    public virtual void Awake(){
        // Captured once in Awake as the base that every pulse scales from and returns to.
        startingScale = transform.localScale;
    }
    
    public virtual void Update(){
        touchManager();
        if (animationFlag) {
            animationFlag = false;
            StartCoroutine(animateButton(gameObject));
        }
    }
    
    public virtual void  touchManager  (){				
        if(Input.touches.Length > 0){					
            // Only the first touch is checked, and only when it ends, so the URL opens on release.
            if ( Input.touches[0].phase == TouchPhase.Ended ){
                ray = Camera.main.ScreenPointToRay(Input.touches[0].position);		
                if( Physics.Raycast ( ray , out hitInfo ) ){
                    objectTapped = hitInfo.transform.gameObject;
                    print(objectTapped.name);
                    switch (objectTapped.name){					
                    case "rateUsButton":						
                        Application.OpenURL(storeUrl);
                        break;							
                    }
                }						
            }
        }		
    }
    
    
    public virtual IEnumerator  animateButton  ( GameObject _btn  ){
        yield return new WaitForSeconds(0.1f);	
        float progress = 0;
        while (progress <= 1)    {
            // At 5.5 per second, progress passes 1 after about 0.18 seconds; SmoothStep clamps it,
            // so the last step sets exactly 1.2 times the start scale.
            progress += Time.deltaTime * 5.5f;
            Vector3 scaleWithNewX = _btn.transform.localScale;
            scaleWithNewX.x = Mathf.SmoothStep(startingScale.x, startingScale.x*1.2f, progress);
            _btn.transform.localScale = scaleWithNewX;
            Vector3 scaleWithNewZ = _btn.transform.localScale;
            scaleWithNewZ.z = Mathf.SmoothStep(startingScale.z, startingScale.z*1.2f, progress);
            _btn.transform.localScale = scaleWithNewZ;
            yield return null;
        }
        
        float shrinkProgress = 0;
        if (_btn.transform.localScale.x >= startingScale.x*1.2f){
            // Shrinking back to the start scale takes about 0.25 seconds at 4 per second.
            while (shrinkProgress <= 1)    {
                shrinkProgress += Time.deltaTime * 4;			
                Vector3 scaleWithNewX = _btn.transform.localScale;
                scaleWithNewX.x = Mathf.SmoothStep(startingScale.x*1.2f, startingScale.x, shrinkProgress);
                _btn.transform.localScale = scaleWithNewX;
                Vector3 scaleWithNewZ = _btn.transform.localScale;
                scaleWithNewZ.z = Mathf.SmoothStep(startingScale.z*1.2f, startingScale.z, shrinkProgress);
                _btn.transform.localScale = scaleWithNewZ;
                yield return null;
            }
        }
        
        // Only when the scale is back at its start does the 0.2 second pause end by setting
        // animationFlag, letting Update start the next pulse.
        if (_btn.transform.localScale.x <= startingScale.x ){							
            yield return new WaitForSeconds(0.2f);	
            animationFlag = true;
            
        }		
    }
}
