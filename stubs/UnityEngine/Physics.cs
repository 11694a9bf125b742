// A stand-in for the Unity engine's plainest physics: gravity, drag, resting on boxes.
using System;

namespace UnityEngine;

public enum ForceMode
{
    Acceleration, Impulse
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public float mass = 1, drag;
    public Vector3 position { get => transform.position; set => transform.position = value; }

    public void AddForce(Vector3 force, ForceMode mode)
    {
        velocity += mode == ForceMode.Impulse ? force / mass : force * Time.deltaTime;
    }
}

public class BoxCollider : Component
{
}

public static class LayerMask
{
    // "Ground" is the project's own user layer, 8.
    public static int GetMask(string layerName) => layerName == "Ground" ? 1 << 8 : 0;
}

public static class Physics
{
    public static Vector3 gravity = new Vector3(0, -9.81f, 0);

    public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
    {
        // A ray whose origin is inside a box hits it here, since near starts at 0, unlike Unity,
        // which does not detect colliders that contain the origin.
        foreach(BoxCollider box in Scene.Find<BoxCollider>()){
            Vector3 o = origin - box.transform.position, s = box.transform.localScale / 2;
            float near = 0, far = maxDistance;
            if((layerMask & 1 << box.gameObject.layer) != 0 && Slab(o.x, direction.x, s.x, ref near, ref far)
                && Slab(o.y, direction.y, s.y, ref near, ref far) && Slab(o.z, direction.z, s.z, ref near, ref far)){
                return true;
            }
        }
        return false;
    }

    // Narrows near..far to where the ray is inside the box on one axis.
    static bool Slab(float origin, float direction, float half, ref float near, ref float far)
    {
        if(direction == 0){
            return Math.Abs(origin) <= half;
        }
        float a = (-half - origin) / direction, b = (half - origin) / direction;
        near = Math.Max(near, Math.Min(a, b));
        far = Math.Min(far, Math.Max(a, b));
        return near <= far;
    }

    internal static void Step()
    {
        foreach(Rigidbody body in Scene.Find<Rigidbody>()){
            body.velocity = (body.velocity + gravity * Time.deltaTime) * (1 - body.drag * Time.deltaTime);
            Vector3 p = body.position + body.velocity * Time.deltaTime;
            float half = body.transform.localScale.y / 2;
            foreach(BoxCollider box in Scene.Find<BoxCollider>()){
                Vector3 c = box.transform.position, s = box.transform.localScale / 2;
                // Bodies only land on box tops and pass through their sides and undersides here,
                // unlike Unity, which resolves contact on every face.
                if(Math.Abs(p.x - c.x) <= s.x && Math.Abs(p.z - c.z) <= s.z && p.y > c.y && p.y - half < c.y + s.y){
                    p.y = c.y + s.y + half;
                    body.velocity.y = 0;
                }
            }
            body.position = p;
        }
    }
}
