/*
 * Checks enemy and hazard behaviours by building small scenes with the Host helpers, stepping the
 * Engine and asserting positions, velocities, scales and active flags. Each test fills the public
 * fields a behaviour reads and lets time run. It then compares the result with numbers that follow
 * from the layout, such as where a patrol must turn or when a bullet reaches a wall.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Host
{
    [Fact]
    public void PatrolTurnsAtAWallAndAtAnEdge()
    {
        Floor(0, 0, 10);
        Box(Make("Wall", 3, 1, layer: Ground));
        GameObject enemy = Make("Enemy", 0, 0.5f);
        Box(enemy);
        Rigidbody2D body = Body(enemy);
        var patrol = enemy.AddComponent<EnemyPatrol>();
        patrol.moveSpeed = 2;
        // The mask has to include Ground, the layer of both the floor and the wall, or neither
        // check would find anything.
        patrol.groundLayer = 1 << Ground;
        patrol.wallCheckRadius = patrol.edgeCheckRadius = 0.1f;
        // Make sets world positions after parenting, so both checks sit 0.6 to the left of the
        // enemy's centre and the edge check reaches just below the floor top at 0.
        patrol.wallCheck = Make("WallCheck", -0.6f, 0.5f, parent: enemy).transform;
        patrol.edgeCheck = Make("EdgeCheck", -0.6f, -0.1f, parent: enemy).transform;
        Engine.Run(0.1f);
        var turns = new System.Collections.Generic.List<float>();
        // Any change of horizontal velocity from one step to the next counts as a turn.
        for (int frame = 0; frame < 360; frame++)
        {
            float before = body.velocity.x;
            Engine.Step();
            if (body.velocity.x != before)
                turns.Add(enemy.transform.position.x);
            // This checks every frame that localScale.x is +1 while moving left and -1 while
            // moving right, so the mirrored checks stay in front of the enemy.
            Assert.Equal(-System.Math.Sign(body.velocity.x), enemy.transform.localScale.x);
        }
        Assert.Equal(2, turns.Count);
        // The wall's left face is at 2.5. Moving right, the wall check sits at x + 0.6 with radius
        // 0.1, so it touches the wall once x reaches about 1.8.
        Assert.Contains(turns, x => x > 1.6f && x < 1.9f);
        // The floor spans -5 to 5. Moving left, the edge check sits at x - 0.6 and loses the floor
        // once x - 0.7 passes -5, near x -4.3.
        Assert.Contains(turns, x => x > -4.6f && x < -4.3f);
        // The floor top is at 0 and the enemy's half-height is 0.5, so it must still be resting on
        // the floor.
        Assert.InRange(enemy.transform.position.y, 0.49f, 0.51f);
    }

    [Fact]
    public void FloatEnemyFacesThePlayerAndChasesOnlyInRange()
    {
        PlayerController player = Player();
        player.gameObject.layer = 9;
        Floor(0, 0, 20);
        GameObject ghost = Make("Ghost", 4, 0.5f);
        var chase = ghost.AddComponent<FloatEnemy>();
        chase.moveSpeed = 1;
        chase.PlayerLayer = 1 << 9;
        chase.detectRadius = 2;
        // The player is four units away, outside detectRadius 2, so the ghost must stay at x 4
        // while already facing left toward the player.
        Engine.Run(0.5f);
        Assert.Equal((4f, -1f), (ghost.transform.position.x, ghost.transform.localScale.x));
        chase.detectRadius = 5;
        Engine.Run(1);
        // With radius 5 the player is in range, and one second at moveSpeed 1 brings the ghost
        // from 4 to about 3.
        Assert.InRange(ghost.transform.position.x, 2.9f, 3.1f);
    }

    [Fact]
    public void JumpEnemyLeapsAndGoesHomeAndExplosionHidesItself()
    {
        GameObject jumper = Make("Jumper", 1, 2);
        Rigidbody2D body = Body(jumper);
        // The component is added while the object is inactive, so the SetActive(true) below is the
        // enabling whose velocity is checked, without any step in between.
        jumper.SetActive(false);
        jumper.AddComponent<JumpEnemy>().ObliqueForce = new Vector2(50, 500);
        jumper.SetActive(true);
        Assert.Equal((1f, 10f), (body.velocity.x, body.velocity.y));
        Engine.Run(0.5f);
        Assert.NotEqual(2, jumper.transform.position.y);
        // Deactivating must return the jumper to its starting point (1, 2).
        jumper.SetActive(false);
        Assert.Equal((1f, 2f), (jumper.transform.position.x, jumper.transform.position.y));

        GameObject blast = Prefab("Explosion");
        blast.AddComponent<Explosion>();
        blast.SetActive(true);
        Engine.Run(3.4f);
        Assert.True(blast.activeSelf);
        // The explosion must disable its own object between 3.4 and 3.6 seconds after being
        // enabled.
        Engine.Run(0.2f);
        Assert.False(blast.activeSelf);
    }

    [Fact]
    public void PlayerContactStompsEnemiesAndSetsOffTraps()
    {
        Player();
        GameObject enemy = Make("Enemy", 5, 5);
        // Every trigger here, including the head parented to the enemy at (5, 5), sits at the
        // world point (0, 0.5) on the player, so all of them fire on the first contact.
        Trigger<KillEnemy>("Head", parent: enemy).EnemyDeathParticle = Particle();
        GameObject trap = Trigger<PlayerDetecter>("Trap").gameObject;
        Rigidbody2D rock = Body(Make("Rock", 0, 9, parent: trap), 0);
        GameObject emptyTrap = Trigger<PlayerDetecter>("EmptyTrap").gameObject;
        GameObject arena = Trigger<PlayerTrigger>("Arena").gameObject;
        GameObject boss = Make("Boss", 9, 9, parent: arena);
        boss.SetActive(false);
        GameObject gate = Make("Gate", 9, 9);
        Trigger<EnterStopTrigger>("Stop", parent: gate);
        Engine.Run(0.05f);
        Assert.False(enemy.activeSelf);
        // Exactly one active particle copy must exist, and it must be at the enemy's x 5, not at
        // the head's.
        Assert.Equal(5, Engine.objects.Single(go => go.activeSelf && go.GetComponent<ParticleSystem>()).transform.position.x);
        Assert.Equal(8, rock.gravityScale);
        Assert.False(emptyTrap);
        Assert.True(boss.activeSelf);
        Assert.False(gate.activeSelf);
    }

    [Fact]
    public void ShooterFiresBurstsThenPausesAndWallsRemoveBullets()
    {
        GameObject flame = Prefab("Flame");
        Box(flame, true, 0.2f, 0.2f);
        Body(flame, 0);
        flame.AddComponent<BulletController>().flySpeed = 5;
        Box(Make("Wall", -20, 0, layer: Ground));
        GameObject gun = Make("Shooter");
        var maker = gun.AddComponent<BulletsMaker>();
        maker.flame = flame;
        maker.BulletStartPosition = gun.transform;
        maker.flameSpawn = gun.AddComponent<AudioSource>();
        maker.fireRate = 0.5f;
        maker.maxfireDelay = 2;
        maker.maxBulletsNumberPerTime = 3;
        Engine.Run(1.2f);
        // Count skips the inactive flame prefab, so three copies is the full first burst.
        Assert.Equal(3, Count<BulletController>());
        Assert.True(maker.flameSpawn.isPlaying);
        GameObject first = Engine.objects.First(go => go.activeSelf && go.GetComponent<BulletController>());
        Assert.Equal(-5, first.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(2.2f);
        // The burst limit of three holds through 3.4 s, and the fourth bullet appears by 3.65 s.
        Assert.Equal(3, Count<BulletController>());
        Engine.Run(0.25f);
        Assert.Equal(4, Count<BulletController>());
        Assert.True(first);
        Engine.Run(0.6f);
        // From x 0 at 5 per second, the first bullet reaches the wall face at -19.5, less its
        // half-width 0.1, after about 3.9 s. It therefore survives to 3.65 s and is gone by 4.25
        // s.
        Assert.False(first);
    }
}
