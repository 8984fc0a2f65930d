/*
 * Moves an object sideways across the view and removes it once it leaves. Start picks, at random,
 * an entry side (x = 11 or -11, mirroring the scale on the left), a size factor for x and z, and a
 * speed. Update then slides it toward the opposite side, spins it about y, and destroys it past x
 * = ±12.
 */
using UnityEngine;

[System.Serializable]
public class alienAnimator:MonoBehaviour{
    
    private float startPositionX;
    private float startPositionZ;
    
    private float speed;
    private float scale;
    private bool fullSinMove;
    
    private float randomValue;
    
    public virtual void Start(){		
        if (Random.value > 0.5f){
            startPositionX = 11;
        }
        else {			
            startPositionX = -11;			
            Vector3 flippedScale = transform.localScale;
            flippedScale.x = -1* flippedScale.x;
            transform.localScale = flippedScale;			
        }
        Vector3 startPosition = transform.position;
        startPosition.x = startPositionX;
        transform.position = startPosition;
        
        startPositionZ	= Random.Range(0.2f,4.2f);		
        if (Random.value > 0.5f){
            fullSinMove = true;
        }
        else {
            fullSinMove = false;
        }		
        scale = Random.Range(0.5f,1f);
        Vector3 scaledSize = transform.localScale;
        // The factor multiplies the possibly mirrored x, so its sign is kept: -1 times 0.7 gives
        // -0.7.
        scaledSize.x = scaledSize.x * scale;
        transform.localScale = scaledSize;
        scaledSize = transform.localScale;
        scaledSize.z = scaledSize.z * scale;
        transform.localScale = scaledSize;
        
        speed = Random.Range(0.5f,2.3f);
        
        
        randomValue = Random.Range(0.01f,5.01f);				
    }
    
    public virtual void Update(){		
        Vector3 position = transform.position;
        // The side chosen in Start sets the direction; e.g. from 11 at speed 2.3 the object covers
        // the 23 units to -12 in about 10 seconds.
        if (startPositionX>0){
            position.x -= Time.deltaTime * speed ;
        }
        else {
            position.x += Time.deltaTime * speed ;	
        }
        transform.position = position;
        
        transform.Rotate(0,-45*Time.deltaTime,0);
        if(transform.position.x > 12 || transform.position.x < -12){
            Destroy(gameObject);
        }
    }
}
