/*
 * Exercises the player controller's button methods and the camera, background, angle, water and
 * ladder helpers around it. The tests assert velocities, animator State values, scale, parent and
 * gravity scale after short runs. The numbers come from the Player helper's settings: run speed 5,
 * slide speed 1, jump force 8, two jumps and gravity scale 2. Button presses are direct method
 * calls or SendMessage.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerTests : Host
{
    [Fact]
    public void ButtonsRunSlideAndTurnThePlayer()
    {
        Floor(0, 0, 40);
        PlayerController player = Player();
        var body = player.GetComponent<Rigidbody2D>();
        var anim = player.GetComponent<Animator>();
        Engine.Step();
        player.rightBtnPressed();
        Engine.Run(0.2f);
        // Pressing right sets the run speed and State 1.
        Assert.Equal((5f, 1), (body.velocity.x, anim.GetInteger("State")));
        player.rightBtnReleased();
        Engine.Run(0.1f);
        // Releasing keeps moving at slide speed 1 in the last direction, with State 0.
        Assert.Equal((1f, 0), (body.velocity.x, anim.GetInteger("State")));
        player.leftBtnPressed();
        Engine.Run(0.1f);
        // Running left flips the sprite by setting localScale.x to -1.
        Assert.Equal((-5f, -1f), (body.velocity.x, player.transform.localScale.x));
        player.leftBtnReleased();
        Engine.Run(0.1f);
        Assert.Equal(-1, body.velocity.x);
    }

    [Fact]
    public void JumpsStopAtJumpMaxTimesUntilLanding()
    {
        Floor(0, 0, 40);
        // The player starts at y 3, so the first jump happens in mid-air and still counts.
        PlayerController player = Player(0, 3);
        var body = player.GetComponent<Rigidbody2D>();
        Engine.Run(0.1f);
        for (int jump = 1; jump <= 3; jump++)
        {
            player.jumpBtnPressed();
            Engine.Step();
            player.jumpBtnReleased();
            // The first two presses set vertical velocity to jumpForce 8 and the third must not,
            // yet State 2 and the jump audio are expected every time.
            Assert.Equal(jump <= 2, body.velocity.y == 8);
            Assert.Equal(2, player.GetComponent<Animator>().GetInteger("State"));
            Assert.True(player.jumpAudio.isPlaying);
            Engine.Run(0.1f);
        }
        Engine.Run(2);
        player.jumpBtnPressed();
        Engine.Step();
        // Two seconds is enough to land, which restores the jump count.
        Assert.Equal(8, body.velocity.y);
    }

    [Fact]
    public void PlayerRidesAMovingPlatformAndFloatsOff()
    {
        GameObject platform = Floor(0, 0, 4, "movingPlatform");
        PlayerController player = Player();
        var body = player.GetComponent<Rigidbody2D>();
        Engine.Run(0.1f);
        // Standing on a floor tagged "movingPlatform" makes the player its child.
        Assert.Same(platform.transform, player.transform.parent);
        float x = player.transform.position.x;
        platform.transform.position += new Vector3(3, 0, 0);
        // As a child, the player moves the same 3 units as the platform without any step.
        Assert.Equal(x + 3, player.transform.position.x, 3);
        float rise = body.velocity.y;
        player.floatBtnPressed();
        // A float press adds 2 to the vertical velocity at once.
        Assert.Equal(rise + 2, body.velocity.y, 3);
        Engine.Run(0.1f);
        // Floating off the platform clears the parent.
        Assert.Null(player.transform.parent);
    }

    [Fact]
    public void CameraFollowsBackgroundWrapsAndAngleIsLogged()
    {
        PlayerController player = Player(3, 2);
        GameObject camera = Make("Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        var follow = camera.AddComponent<CameraController>();
        follow.xoffset = 1;
        follow.yoffset = 2;
        GameObject background = Make("Background", 4);
        var scroller = Make("Scroller").AddComponent<BGScroller>();
        scroller.background = background;
        scroller.ScrollSpeed = 2;
        scroller.bgSize = 10;
        var angle = Make("Angle").AddComponent<AngelCaculation>();
        angle.first = Make("A").transform;
        angle.two = Make("B").transform;
        angle.two.rotation = Quaternion.Euler(0, 0, 90);
        TextWriter output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Engine.Run(0.5f);
        // Output is restored before the asserts, so a failing assert does not leave Console
        // redirected.
        Console.SetOut(output);
        Vector3 at = player.transform.position;
        // The camera keeps its own z of -10 and sits at the player's position plus the x and y
        // offsets.
        Assert.Equal((at.x + 1, at.y + 2, -10f), (camera.transform.position.x, camera.transform.position.y, camera.transform.position.z));
        // The background starts at local x 4 and moves left at ScrollSpeed 2, wrapping every
        // bgSize 10 units; for example, at Time.time 0.5 it sits at 4 - 1 = 3.
        Assert.Equal(4 - Mathf.Repeat(2 * Time.time, 10), background.transform.localPosition.x, 3);
        // The last logged line must be the 90-degree angle between A's identity rotation and B's
        // turn about z.
        Assert.Equal(90, float.Parse(log.ToString().Trim().Split('\n')[^1]), 3);
    }

    [Fact]
    public void WaterSwapsButtonsAndGravityAndCapsSpeed()
    {
        var counter = Make("Time").AddComponent<TimeCounter>();
        counter.timeText = Make("TimeText").AddComponent<UILabel>();
        // The water box spans y -10 to 0, and the player starting at y 3 falls into it.
        Box(Make("Water", 0, -5, layer: Water), true, 10, 10);
        PlayerController player = Player(0, 3);
        var body = player.GetComponent<Rigidbody2D>();
        var water = player.gameObject.AddComponent<InWater>();
        water.floatBtn = Make("Float");
        water.JumpBtn = Make("Jump");
        water.WaterLayer = 1 << Water;
        water.InWaterCheck = player.transform;
        water.checkRadius = 0.1f;
        water.maxFloatSpeed = 1;
        water.maxDropSpeed = 2;
        Engine.Run(0.2f);
        Assert.Equal((false, 2f, false, true), (counter.InWater, body.gravityScale, water.floatBtn.activeSelf, water.JumpBtn.activeSelf));
        Engine.Run(1);
        // In water, gravity drops to 0.5, the buttons swap and the fall is held at maxDropSpeed 2.
        Assert.Equal((true, 0.5f, true, false), (counter.InWater, body.gravityScale, water.floatBtn.activeSelf, water.JumpBtn.activeSelf));
        Assert.InRange(body.velocity.y, -2.1f, -2);
        for (int press = 0; press < 3; press++)
            player.floatBtnPressed();
        Engine.Run(0.1f);
        // Three float presses push the player upward, but the speed is capped at maxFloatSpeed 1.
        Assert.InRange(body.velocity.y, 0.5f, 1);
        // Moving the player above the water must restore the land settings within 0.1 s.
        player.transform.position = new Vector3(0, 5, 0);
        Engine.Run(0.1f);
        Assert.Equal((false, 2f, false, true), (counter.InWater, body.gravityScale, water.floatBtn.activeSelf, water.JumpBtn.activeSelf));
    }

    [Fact]
    public void ClimbButtonMovesThePlayerOnTheLadder()
    {
        GameObject button = Prefab("ClimbBtn");
        GameObject ladder = Make("Ladder", 0, 2);
        // The ladder spans y 0 to 4 and contains the player's starting point at y 0.5.
        Box(ladder, true, 1, 4);
        var area = ladder.AddComponent<LadderArea>();
        area.ClimbBtn = button;
        area.climbSpeed = 5;
        PlayerController player = Player();
        player.slidespeed = 0;
        var body = player.GetComponent<Rigidbody2D>();
        Engine.Run(0.1f);
        // Inside the ladder the button shows and gravity is switched off.
        Assert.Equal((true, 0f), (button.activeSelf, body.gravityScale));
        button.SendMessage("OnClick");
        // A click climbs at climbSpeed 5 and hides the button.
        Assert.Equal((5f, false), (body.velocity.y, button.activeSelf));
        // The loop steps until gravity returns, and the 120-frame cap keeps a stalled climb from
        // looping forever.
        for (int frame = 0; frame < 120 && body.gravityScale == 0; frame++)
            Engine.Step();
        Assert.Equal((2f, false), (body.gravityScale, button.activeSelf));
        // The climb ends above the ladder top at y 4, with gravity scale 2 back.
        Assert.True(player.transform.position.y > 4);
        Engine.Run(0.2f);
        button.SendMessage("OnClick");
        // A later click must set the velocity to -climbSpeed.
        Assert.Equal(-5, body.velocity.y);
    }
}
