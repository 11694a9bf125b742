using UnityEngine;

public class WorldFollowPlayer : MonoBehaviour
{
    public Transform player;
    public float smoothSpeed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Tracks the player on x and z only, keeping the world's own height.
        Vector3 smoothedPos = Vector3.Lerp(transform.position, new Vector3(player.position.x, transform.position.y, player.position.z), smoothSpeed);
        transform.position = smoothedPos;
    }
}
