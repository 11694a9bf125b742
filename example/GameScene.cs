// Does the Unity editor's part: the scene, the Inspector's values, and the keys held.
using UnityEngine;

public static class GameScene
{
    /// <summary>
    /// Load points these at the newest scene's objects; Program and JobTests read them between Run
    /// calls and set some of their fields directly.
    /// </summary>
    public static Rigidbody body;
    public static PlayerMovement movement;
    public static Transform head, world, camera;
    public static NoseShrinker nose;
    public static HillGrower hill;
    public static AssetSpawner asset;

    public static void Load()
    {
        // Scene.Clear empties the objects, pending coroutines, held keys and clock, so each call
        // to Load builds one fresh scene instead of adding a second player.
        Scene.Clear();
        // Layer 8 is the bit that LayerMask.GetMask("Ground") sets, so raycasts using that mask
        // can hit this box.
        GameObject ground = new GameObject() { layer = 8 };
        ground.AddComponent<BoxCollider>();
        // Scale y 1 at y -0.5 puts the ground's top at y 0.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.transform.localScale = new Vector3(1000, 1, 1000);

        GameObject player = new GameObject();
        // With scale y 2 the player's half height is 1, so y 1 is exactly where the physics step
        // rests it on the ground.
        player.transform.position = Vector3.up;
        player.transform.localScale = new Vector3(1, 2, 1);
        body = player.AddComponent<Rigidbody>();
        body.drag = 3;
        head = new GameObject().transform;
        movement = player.AddComponent<PlayerMovement>();
        movement.moveSpeed = 20;
        movement.jumpForce = 6;
        movement.jumpRayLength = 1.1f;
        movement.fallMultiplier = 1.5f;
        movement.lowJumpMultiplier = 1;
        movement.headGrower = head;
        movement.growTimer = 0.1f;

        nose = new GameObject().AddComponent<NoseShrinker>();
        nose.player = body;
        nose.moveRef = movement;
        nose.shrinkFactor = 0.5f;
        nose.noseShrinkTimer = 0.3f;
        nose.scaleSpeed = 0.1f;
        nose.movementThreshold = 0.5f;

        world = new GameObject().transform;
        world.localScale = Vector3.one * 10;
        WorldShrinker shrinker = world.gameObject.AddComponent<WorldShrinker>();
        shrinker.player = body;
        shrinker.shrinkFactor = 2;
        shrinker.timeTillShrink = 1;
        shrinker.scaleSpeed = 0.1f;
        shrinker.movementThreshold = 0.5f;
        WorldFollowPlayer follow = world.gameObject.AddComponent<WorldFollowPlayer>();
        follow.player = player.transform;
        follow.smoothSpeed = 0.1f;

        hill = new GameObject().AddComponent<HillGrower>();
        hill.transform.position = new Vector3(5, 0, 0);
        hill.moveRef = movement;
        hill.world = world;
        hill.growFactor = 4;
        hill.jumpCountTimer = 3;
        hill.scaleSpeed = 0.1f;

        asset = new GameObject().AddComponent<AssetSpawner>();
        asset.transform.position = new Vector3(0, 0, 20);
        asset.world = world;
        asset.distanceToSpawn = 3;
        asset.scaleSpeed = 0.1f;

        camera = new GameObject().transform;
        camera.gameObject.AddComponent<Camera>();
        CameraFollow cameraFollow = camera.gameObject.AddComponent<CameraFollow>();
        cameraFollow.player = player.transform;
        cameraFollow.offset = new Vector3(0, 5, -10);
        cameraFollow.smoothSpeed = 0.1f;
    }

    /// <summary>
    /// Replacing the held set keeps these keys down for every frame of this call and releases them
    /// at the next call. A press counts only if the key was not held the frame before, so two
    /// Run(1, "jump") calls in a row make one press, while a Run without keys between them makes
    /// two.
    /// </summary>
    public static void Run(int frames, params string[] keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for(int i = 0; i < frames; i++){
            Scene.Frame();
        }
    }
}
