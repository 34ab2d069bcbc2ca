/*
 * Checks level props: a platform that hides and returns, a bouncing stone, colour and flip
 * triggers, and the cloud spawner with its edge remover. Each test places objects with the Host
 * helpers, runs the Engine and reads positions, velocities, colours, scales and active counts.
 */
using System;
using UnityEngine;
using Xunit;

public class PropTests : Host
{
    [Fact]
    public void PlatformHidesAfterLandingAndComesBack()
    {
        GameObject platform = Make("Platform", 0, -0.5f);
        Box(platform);
        var hide = platform.AddComponent<DisappearedPlatform>();
        hide.maxAppearTime = 0.5f;
        hide.maxHideTime = 1;
        GameObject lander = Make("Player", 0, 0.5f, "Player");
        Box(lander);
        Body(lander);
        Engine.Run(0.4f);
        Assert.Equal(-0.5f, platform.transform.position.y);
        Engine.Run(0.2f);
        // After the 0.5 s appear time the platform is moved 1000 units up to 999.5 instead of
        // being disabled.
        Assert.Equal(999.5f, platform.transform.position.y);
        Engine.Run(1.2f);
        // It returns to -0.5 once the 1 s hide time has passed.
        Assert.Equal(-0.5f, platform.transform.position.y);
    }

    [Fact]
    public void StoneBouncesOffTheFloor()
    {
        Floor(0, 0, 4, "Floor");
        GameObject stone = Make("Stone", 0, 1);
        Box(stone);
        Rigidbody2D body = Body(stone);
        var jump = stone.AddComponent<JumpStone>();
        jump.startSpeed = 5;
        jump.accelerattion = 0.1f;
        float fastestUp = 0;
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Step();
            fastestUp = Math.Max(fastestUp, body.velocity.y);
        }
        // The highest upward speed seen in 60 frames must equal startSpeed 5 exactly, so the
        // bounce neither falls short of it nor exceeds it.
        Assert.Equal(5, fastestUp);
    }

    [Fact]
    public void TouchingRecoloursThePlayerAndFlowersFlipAsItLeaves()
    {
        PlayerController player = Player();
        var sprite = player.GetComponent<SpriteRenderer>();
        sprite.color = new Color(0.3f, 0.3f, 0.3f);
        Trigger<ChangeColors>("Paint");
        GameObject flower = Trigger<FlipFlower>("Flower").gameObject;
        // With no floor here, the player falls away from both triggers. The flower keeps scale 1
        // while touched and must flip to -1 after the player has left.
        Engine.Run(0.05f);
        Assert.NotEqual(0.3f, sprite.color.r);
        Assert.Equal(1, flower.transform.localScale.x);
        Engine.Run(1);
        Assert.Equal(-1, flower.transform.localScale.x);
    }

    [Fact]
    public void CloudsSpawnInWavesDriftAndAreRemovedAtTheEdge()
    {
        GameObject cloud = Prefab("Cloud", "Cloud", 9);
        Box(cloud, true);
        Body(cloud, 0);
        cloud.AddComponent<Clouds>().moveSpeed = -5;
        var spawner = Make("CloudSpawner").AddComponent<CloudSpawner>();
        spawner.Clouds = new[] { cloud, cloud };
        spawner.spawnPosition = Make("Spawn", 10).transform;
        spawner.SpawnRange = new Vector2(1, 3);
        spawner.startDelay = 0.1f;
        spawner.spawnDelayPerCloud = 0.1f;
        spawner.spawnDelay = 5;
        GameObject edge = Make("Edge", 0, 2);
        Box(edge, true, 1, 10);
        edge.AddComponent<DestroyGameObject>();
        GameObject mist = Make("Mist", 0, 2, layer: 10);
        Box(mist, true);
        Body(mist, 0);
        // startDelay 0.1 plus 0.1 per cloud puts both clouds out by 0.25 s.
        Engine.Run(0.25f);
        Assert.Equal(2, Count<Clouds>());
        Assert.Equal(-5, FindCloud().GetComponent<Rigidbody2D>().velocity.x);
        Assert.InRange(FindCloud().transform.position.y, 1, 3);
        Engine.Run(0.2f);
        // spawnDelay 5 keeps a third cloud from appearing.
        Assert.Equal(2, Count<Clouds>());
        Engine.Run(2);
        // From x 10 at 5 per second, a cloud meets the edge (face at 0.5 plus its half-width 0.5)
        // after about 9 / 5 = 1.8 s.
        Assert.Equal(0, Count<Clouds>());
        Assert.True(mist);
        // The mist on layer 10 still exists but is inactive, so it was switched off rather than
        // destroyed.
        Assert.False(mist.activeSelf);
    }

    static Clouds FindCloud() => UnityEngine.Object.FindObjectOfType<Clouds>();
}
