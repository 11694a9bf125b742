using UnityEngine;

public class AssetSpawner : MonoBehaviour
{
    public Transform world;
    public float distanceToSpawn;
    public float scaleSpeed;
    public float vectorDis(Vector3 a, Vector3 b){
        return Vector3.Distance(a, b);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The spawn radius grows and shrinks with the world's x scale, so shrinking the world
        // pulls assets out of range.
        if(vectorDis(transform.position, world.position) < distanceToSpawn*world.localScale.x){
            // scaleSpeed is a fixed Lerp fraction per frame (0 to 1), so this eases toward full
            // size and never overshoots.
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.one, scaleSpeed);
        }else{
            transform.localScale = Vector3.Lerp(transform.localScale, Vector3.zero, scaleSpeed);
        }
    }
}
