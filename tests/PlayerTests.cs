/*
 * Plays the level with typed keys and mouse moves to check walking, sprinting, camera tilt,
 * jumping, checkpoint recovery and the magnets' push and pull.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : LevelTest
{
    [Fact]
    public void HoldingWMovesThePlayerForwardAlongItsFacing()
    {
        // After a 90 degree turn, W carries the player 3 m along +x instead of north.
        Play("wait 201", "mouse 90 0", "W 51");
        Assert.Equal(90, level.player.transform.eulerAngles.y, 0.1f);
        Assert.Equal(3, Player.x, 0.1f);
        Assert.Equal(0, Player.z, 0.1f);
    }

    [Fact]
    public void KeysMoveRelativeToTheCameraSprintIsFasterAndStepsAreHeard()
    {
        // While facing +x, D steps toward -z.
        Play("wait 201", "mouse 90 0", "D 51");
        Assert.Equal(-3, Player.z, 0.1f);
        Assert.True(level.walkingSound.isPlaying);
        Play("wait 2");
        Assert.False(level.walkingSound.isPlaying);
        // Sprinting covers 5 m, from -3 to 2, in the 51 frames that walking needs for 3 m.
        Play("A LeftShift 51");
        Assert.Equal(2, Player.z, 0.1f);
    }

    [Fact]
    public void MouseTiltsTheCameraNoFurtherThanTheLimit()
    {
        // Without the clamp these two moves would net 60 degrees, so ending at 30 shows that the
        // first move stopped at the limit.
        Play("wait 201", "mouse 0 -120", "mouse 0 60");
        Assert.Equal(30, level.cameraHolder.localRotation.eulerAngles.x, 0.1f);
    }

    [Fact]
    public void SpaceJumpsOnlyFromTheGround()
    {
        Rigidbody body = level.player.GetComponent<Rigidbody>();
        Play("wait 201", "Space", "wait 5");
        Assert.True(Player.y > 1.3f && level.jumpSound.isPlaying);
        float rising = body.linearVelocity.y;
        // Stopping the sound means that a second jump would show up as the sound playing again.
        level.jumpSound.Stop();
        Play("Space");
        Assert.True(body.linearVelocity.y < rising && !level.jumpSound.isPlaying);
    }

    [Fact]
    public void CheckpointsCatchFallsAndCMovesThePlayerBack()
    {
        // 1200 frames carry the player 72 m north.
        Play("wait 201", "W 1200");
        Assert.True(level.checkpoints[1].isActive && !level.checkpoints[0].isActive);
        Play("D 150", "wait 50");
        Assert.Contains("Player out of bounds", screen.ToString());
        Assert.Equal(0, Player.x, 0.1f);
        Assert.Equal(1, Player.y, 0.1f);
        // C puts the player back at the active checkpoint at z 72.
        Play("S 50", "C");
        Assert.Equal(new Vector3(0, 1, 72).ToString(), Player.ToString());
    }

    [Fact]
    public void OppositeMagnetsPullAndLikeOnesPush()
    {
        Play("wait 100");
        Assert.Equal(67, level.magneticBody.position.z, 0.1f);
        level.magneticBody.GetComponent<Magnet>().Type = Magnet.MagnetType.Positive;
        Play("wait 100");
        Assert.True(level.magneticBody.position.z > 69);
    }

    [Fact]
    public void ToggleTurnsTheMagnetsPushOnThePlayerIntoAPull()
    {
        // The magnetic body is switched off so that only the player's magnet acts.
        level.magneticBody.gameObject.SetActive(false);
        Play("wait 201", "W 1100", "wait 100");
        float pushed = Player.x;
        level.playerMagnet.Toggle();
        Play("wait 100");
        Assert.True(pushed < -0.1f && Player.x > pushed + 0.1f);
    }
}
