/*
 * Runs xUnit checks on the scene that GameScene.Load builds, stepping it through the stub player
 * loop and reading the positions, velocities and scales that result. xUnit makes a new instance of
 * the class for each test, so the constructor gives every test a fresh scene, and the static
 * fields of GameScene point at it. Each test holds keys through Run in batches of frames, where
 * one frame is 0.02 seconds, and then checks the values.
 */
using UnityEngine;
using Xunit;
using static GameScene;

public class JobTests
{
    public JobTests()
    {
        Load();
    }

    /// <summary>
    /// Releasing jump for 40 frames after each one-frame press makes every press a fresh
    /// button-down.
    /// </summary>
    static void Jumps(int count)
    {
        for(int i = 0; i < count; i++){
            Run(1, "jump");
            Run(40);
        }
    }

    [Fact]
    public void WalkPushesThePlayerAndTurnsItTheWayItGoes()
    {
        Run(20, "left", "up");
        Assert.True(body.velocity.x < -1 && body.velocity.z > 1);
        Assert.Equal(new Vector3(-1, 0, 1).normalized, body.transform.rotation.forward);
    }

    [Fact]
    public void JumpLiftsThePlayerOnlyFromTheGroundAndItLands()
    {
        Run(1, "jump");
        Assert.True(body.velocity.y > 5);
        Run(5);
        Assert.True(movement.inTheAir);
        float rise = body.velocity.y;
        // A press while in the air neither lifts the player, since its vertical speed keeps
        // falling, nor adds to the hill's count.
        Run(1, "jump");
        Assert.True(body.velocity.y < rise);
        Assert.Equal(1, hill.jumpCount);
        Run(5, "right");
        // Holding a side key in the air leaves the sideways speed under 0.05.
        Assert.True(body.velocity.x < 0.05f);
        Run(60);
        Assert.False(movement.inTheAir);
        // The rest height is the ground top 0 plus the player's half height 1.
        Assert.Equal(1, body.position.y, 2);
    }

    /// <summary>
    /// This reloads the scene and sets both multipliers. From height 1 with jump pressed, it reads
    /// the rise after release; from height 5 with no keys, it reads the fall. Each must end at
    /// least 0.5 lower than with multiplier 0.
    /// </summary>
    static float VelocityAfter(float multiplier, float height, params string[] firstKeys)
    {
        Load();
        movement.fallMultiplier = movement.lowJumpMultiplier = multiplier;
        body.position = new Vector3(0, height, 0);
        Run(1, firstKeys);
        Run(5);
        return body.velocity.y;
    }

    [Fact]
    public void LetGoRiseAndFallArePulledDownHarder()
    {
        Assert.True(VelocityAfter(1, 1, "jump") < VelocityAfter(0, 1, "jump") - 0.5f);
        Assert.True(VelocityAfter(1, 5) < VelocityAfter(0, 5) - 0.5f);
    }

    [Fact]
    public void TickedHeadGrowsTowardFive()
    {
        // One frame first, so every behaviour's Start has run before growHead is set.
        Run(1);
        movement.growHead = true;
        Run(60);
        Assert.Equal(5, head.localScale.y, 1);
    }

    [Fact]
    public void CameraFollowsThePlayerSmoothlyAndLooksAtIt()
    {
        Run(30, "right");
        // The camera has moved right but still trails the player by at least 0.1.
        Assert.InRange(camera.position.x, 0.1f, body.position.x - 0.1f);
        Run(100);
        Vector3 player = body.position;
        // Once settled, the camera sits at the offset (0, 5, -10) from the player and faces it.
        Assert.True(Vector3.Distance(player + new Vector3(0, 5, -10), camera.position) < 0.1f);
        Assert.Equal((player - camera.position).normalized, camera.rotation.forward);
    }

    [Fact]
    public void WorldFollowsThePlayerAndKeepsItsHeight()
    {
        Run(30, "right", "up");
        Run(100);
        Assert.Equal(body.position.x, world.position.x, 1);
        Assert.Equal(body.position.z, world.position.z, 1);
        Assert.Equal(0, world.position.y);
    }

    [Fact]
    public void WorldShrinksWhenThePlayerStandsStillAndGrowsBackWhenItMoves()
    {
        // 45 frames are 0.9 seconds, still under timeTillShrink 1, so the scale is unchanged.
        Run(45);
        Assert.Equal(10, world.localScale.x);
        Run(100);
        Assert.Equal(5, world.localScale.x, 1);
        Run(60, "right");
        Assert.Equal(10, world.localScale.x, 1);
        // A two-frame move between still spells keeps the world at full size.
        Run(45);
        Run(2, "right");
        Run(55);
        Assert.Equal(10, world.localScale.x, 1);
    }

    [Fact]
    public void NoseFlattensWhileSlidingAndGrowsBackWithAKeyHeld()
    {
        Run(40, "right");
        Run(10);
        // Ten frames after the keys are released, the nose has not changed yet.
        Assert.Equal(1, nose.transform.localScale.y);
        Run(30);
        Assert.True(nose.transform.localScale.y < 0.7f);
        Run(60, "right");
        Assert.Equal(1, nose.transform.localScale.y, 1);
    }

    [Fact]
    public void JumpsNearTheWorldStepTheHillUpAndBackDownAsTheCountFalls()
    {
        // The expected steps are 4/3 at three jumps, 2 at six and 4 at nine; a count of 8 gives
        // the same 2 as six.
        Jumps(2);
        Assert.Equal(1, hill.transform.localScale.y);
        Jumps(1);
        Assert.Equal(4f / 3, hill.transform.localScale.y, 1);
        Jumps(3);
        Assert.Equal(2, hill.transform.localScale.y, 1);
        Jumps(3);
        Assert.Equal(4, hill.transform.localScale.y, 1);
        Run(200);
        Assert.Equal(8, hill.jumpCount);
        Assert.Equal(2, hill.transform.localScale.y, 1);
        Run(1200);
        Assert.Equal(0, hill.jumpCount);
        Assert.Equal(1, hill.transform.localScale.y, 1);
        // Moved 100 away from the world, the hill no longer counts jumps.
        hill.transform.position = new Vector3(100, 0, 0);
        Jumps(1);
        Assert.Equal(0, hill.jumpCount);
    }

    [Fact]
    public void AssetShowsNearTheWorldAndHidesWhenTheWorldShrinks()
    {
        // The scale is zeroed first so that the growth shown comes from being near the world; it
        // then shrinks back to 0 once the world has shrunk.
        asset.transform.localScale = Vector3.zero;
        Run(45);
        Assert.Equal(1, asset.transform.localScale.y, 1);
        Run(150);
        Assert.Equal(0, asset.transform.localScale.y, 1);
    }
}
