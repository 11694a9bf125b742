using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorldShrinker : MonoBehaviour
{
    public Rigidbody player;
    Vector3 normalScale, shrunkScale;
    public int shrinkFactor;
    public float timeTillShrink;
    public float scaleSpeed;
    public float movementThreshold;
    bool startShrink;
    bool runOnce;
    // Start is called before the first frame update
    void Start()
    {
        normalScale = transform.localScale;
        // Each axis is divided by an integer factor, which must be non-zero.
        shrunkScale = transform.localScale/shrinkFactor;
    }

    // Update is called once per frame
    void Update()
    {
        //code here is to get player movement
        if(Mathf.Abs(player.velocity.x)+Mathf.Abs(player.velocity.z) < movementThreshold){
            // This is called on every slow frame, but runOnce lets only the first coroutine wait
            // and set startShrink.
            StartCoroutine(ShrinkTimer());
        }else{
            // Moving again cancels the pending wait and clears both flags, so the next stop waits
            // the full timeTillShrink.
            StopAllCoroutines();
            startShrink = false;
            runOnce = false;
        }
        //code here is to move the world as the player moves
        if(startShrink){
            ShrinkWorld();
        }else{
            // At a speed exactly equal to the threshold, the flags reset but the scale neither
            // shrinks nor regrows.
            if(Mathf.Abs(player.velocity.x)+Mathf.Abs(player.velocity.z) > movementThreshold){
                UnShrinkWorld();
            }
        }
    }
    void ShrinkWorld(){
        //code for shrinking
        transform.localScale = Vector3.Lerp(transform.localScale, shrunkScale, scaleSpeed);
    }
    void UnShrinkWorld(){
        //code for growing
        transform.localScale = Vector3.Lerp(transform.localScale, normalScale, scaleSpeed);
    }
    IEnumerator ShrinkTimer(){
        if(!runOnce){
            // The flag is set before waiting, so repeated calls during the wait end at once.
            runOnce = true;
            yield return new WaitForSeconds(timeTillShrink);
            startShrink = true;   
        }         
    }
}
