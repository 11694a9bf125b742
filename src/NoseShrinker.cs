/*
 * Flattens this object while the player coasts and restores it once they steer again. Coasting
 * means no axis input, being grounded, and |vx| + |vz| above movementThreshold. After
 * noseShrinkTimer seconds of coasting, y eases toward shrinkFactor times its starting height.
 */
using UnityEngine;

public class NoseShrinker : MonoBehaviour
{
    public Rigidbody player;
    public PlayerMovement moveRef;
    Vector3 normalScale, shrinkScale;
    public float shrinkFactor;
    public float noseShrinkTimer;
    public float noseGrowTimer;
    private float timer;
    public float scaleSpeed;
    public float movementThreshold;
    bool startShrink;
    bool runOnce;
    // Start is called before the first frame update
    void Start()
    {
        normalScale = transform.localScale;
        shrinkScale = transform.localScale*shrinkFactor;
        // timer keeps the starting delay, which refills the shrink countdown and is also the wait
        // before regrowing.
        timer = noseShrinkTimer;
    }

    // Update is called once per frame
    void Update()
    {
        if(Mathf.Abs(Input.GetAxisRaw("Horizontal")) + Mathf.Abs(Input.GetAxisRaw("Vertical"))==0 && !moveRef.inTheAir && Mathf.Abs(player.velocity.x) + Mathf.Abs(player.velocity.z) > movementThreshold){
            noseGrowTimer = 0;
            noseShrinkTimer -= Time.deltaTime;
            if(noseShrinkTimer < 0){
                transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(transform.localScale.x, shrinkScale.y, transform.localScale.z), scaleSpeed);
            }
        }else if(Mathf.Abs(Input.GetAxisRaw("Horizontal")) + Mathf.Abs(Input.GetAxisRaw("Vertical"))>0 && !moveRef.inTheAir){
            // Airborne frames match neither branch, so both timers hold their values.
            noseShrinkTimer = timer;
            noseGrowTimer += Time.deltaTime;
            if(noseGrowTimer > timer){
                transform.localScale = Vector3.Lerp(transform.localScale, normalScale, scaleSpeed);
            }
        }   
    }
}
