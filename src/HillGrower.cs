/*
 * Raises this object's height in steps as the player keeps jumping near the world. Update counts
 * grounded jumps made within 35 units of the world, drops the count by one whenever a countdown of
 * jumpCountTimer seconds runs out, and eases the y scale toward one of four band targets. Whether
 * the player is grounded comes from the inTheAir flag on PlayerMovement.
 */
using UnityEngine;

public class HillGrower : MonoBehaviour
{
    public Rigidbody player;
    public PlayerMovement moveRef;
    public Transform world;
    Vector3 normalScale, growScale;
    public float growFactor;
    public float jumpCountTimer;
    private float timer;
    public float scaleSpeed;
    public float movementThreshold;
    bool startShrink;
    bool runOnce;
    public int jumpCount;

    public float vectorDis(Vector3 a, Vector3 b){
        return Vector3.Distance(a, b);
    }
    void Start()
    {
        //code here is to set values
        normalScale = transform.localScale;
        growScale = transform.localScale*growFactor;
        jumpCount = 0;
        // timer keeps the inspector period so the countdown can be refilled to it.
        timer = jumpCountTimer;
    }

    // Update is called once per frame
    void Update()
    {
        jumpCount = Mathf.Clamp(jumpCount, 0, 12);
        jumpCountTimer -= Time.deltaTime;
        if(jumpCountTimer <= 0){
            jumpCount--;
            jumpCountTimer = timer;
        }
        if(Input.GetButtonDown("Jump") && !moveRef.inTheAir && vectorDis(transform.position, world.transform.position) < 35){
            jumpCountTimer = timer;
            jumpCount++;
        }

        //Jump Count == 12 or above just means it is the max size
        if(jumpCount <= 2){
            transform.localScale = Vector3.Lerp(transform.localScale, normalScale, scaleSpeed);
        }
        if(jumpCount > 2 && jumpCount <= 5){
            // Example with a starting y scale of 1 and growFactor 3: growScale.y is 3, so counts 3
            // to 5 aim at 3 - 2 = 1, counts 6 to 8 at 1.5, and 9 and above at 3. In these bands x
            // and z keep their current values.
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(transform.localScale.x, growScale.y-(growFactor - growFactor/3), transform.localScale.z), scaleSpeed);
        }
        if(jumpCount > 5 && jumpCount <= 8){
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(transform.localScale.x, growScale.y-growFactor/2, transform.localScale.z), scaleSpeed);
        }
        if(jumpCount > 8 &&jumpCount < 15){
            transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(transform.localScale.x, growScale.y, transform.localScale.z), scaleSpeed);
        }
    }
    void ShrinkWorld(){
        //code for shrinking
        transform.localScale = Vector3.Lerp(transform.localScale, growScale, scaleSpeed);
    }
    void UnShrinkWorld(){
        //code for growing
        transform.localScale = Vector3.Lerp(transform.localScale, normalScale, scaleSpeed);
    }
}
