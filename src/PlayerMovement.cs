/*
 * Drives the player with physics on each fixed step. Rounded axis input pushes the rigidbody and
 * turns it to face the move direction, and holding Jump while grounded adds an upward impulse. A
 * short downward ray against the Ground layer sets inTheAir, which the other scripts read. Extra
 * gravity makes falls faster and shortens jumps when Jump is released early.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    Vector3 direction;
    public float moveSpeed;
    public float knockbackDis;
    public float jumpForce;
    public float jumpRayLength;
    Color debugColor;
    public float fallMultiplier;
    public float lowJumpMultiplier;
    public Rigidbody rigidbody;
    public bool inTheAir;
    float horizontal, vertical;
    public Transform headGrower;
    public float growTimer;
    public bool growHead;
    // Start is called before the first frame update
    void Start()
    {
        rigidbody = transform.GetComponent<Rigidbody>();
        inTheAir = false;
        growHead = false;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        horizontal = Mathf.Round(Input.GetAxisRaw("Horizontal"));
        vertical = Mathf.Round(Input.GetAxisRaw("Vertical"));
        direction = new Vector3(horizontal, 0, vertical);

        if(!inTheAir){
            rigidbody.AddForce(direction*moveSpeed, ForceMode.Acceleration);
        }else{
            // In the air the push is direction/10, independent of moveSpeed, so there is only
            // slight steering.
            rigidbody.AddForce(direction/10, ForceMode.Acceleration);
        }

        if(Mathf.Abs(vertical)+Mathf.Abs(horizontal) > 0 && !inTheAir){
            transform.rotation = Quaternion.LookRotation(direction);
        }

        if(growHead){
            headGrower.localScale = Vector3.Lerp(headGrower.localScale, new Vector3(5, 5, 5), growTimer);
        }
        

        if(Input.GetButton("Jump") && !inTheAir){
            // inTheAir here still holds the result of the previous step's raycast.
            rigidbody.AddForce(Vector3.up*jumpForce, ForceMode.Impulse);
        }

        int ground = LayerMask.GetMask("Ground");
        if(Physics.Raycast(rigidbody.position, Vector3.down, jumpRayLength, ground)){
            inTheAir = false;
            debugColor = Color.red;
        }else{
            inTheAir = true;
            debugColor = Color.blue;
        }
        Debug.DrawRay(rigidbody.position, Vector3.down, debugColor, 1000);
        if(rigidbody.velocity.y < 0){
            // Inside FixedUpdate, Time.deltaTime is the fixed step. With gravity -9.81,
            // fallMultiplier 2 and a 0.02 step, each step adds about -0.39 to vertical speed.
            rigidbody.velocity += Vector3.up*Physics.gravity.y * fallMultiplier * Time.deltaTime;
        }

        if(rigidbody.velocity.y > 0 && !Input.GetButton("Jump")){
           rigidbody.velocity += Vector3.up*Physics.gravity.y * lowJumpMultiplier * Time.deltaTime;
        }
    }
}
