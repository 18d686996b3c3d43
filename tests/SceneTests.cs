/*
 * Plays the level to check its staging: the intro slides and screen fade, the slide triggers, the
 * quit at the end, sprites turning to the camera, and the signpost and NPC talk triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneTests : LevelTest
{
    [Fact]
    public void TheIntroPlaysFrozenSlideTriggersPlayAndTheEndQuits()
    {
        // Before frame 201 the intro slides show, and W does not move the player.
        Play("W 101");
        Assert.Contains("slide intro 2", Shown);
        Assert.Equal(0, Player.z, 0.01f);
        Play("wait 100", "W 51");
        Assert.DoesNotContain("slide", Shown);
        Assert.Equal(3, Player.z, 0.1f);
        // 1250 more frames put the player 78 m north, inside the gate slide trigger.
        Play("W 1250");
        Assert.Contains("slide gate ahead", Shown);
        bool quit = false;
        Application.quitting += () => quit = true;
        // Another 36 m reaches the end of the level, which quits the application.
        Play("W 600");
        Assert.True(quit);
    }

    [Fact]
    public void TheBlackFadesOutAtTheStartAndFadeInBringsItBack()
    {
        Play("wait 1");
        Assert.Contains("fade 0.98", Shown);
        Play("wait 55");
        Assert.False(level.fade.activeSelf);
        // FadeIn brings the black back over 60 frames and turns the fade object on again.
        ScreenFadeMan.Instance.StartCoroutine(ScreenFadeMan.Instance.FadeIn());
        Play("wait 60");
        Assert.True(level.fade.activeSelf && level.fade.GetComponent<Image>().color.a >= 1);
    }

    [Fact]
    public void BillboardsAndAPlacedHeadTurnToTheCamera()
    {
        TakeFireHead();
        Play("W 400", "E", "A 30");
        Transform camera = Camera.main.transform;
        foreach (Transform sprite in new[] { level.characters[1].transform, level.billboard.transform, level.altars[0].headPosition.transform.Find("fire") })
        {
            // Each sprite's forward must point to within 1 degree of the camera.
            Assert.True(Vector3.Angle(sprite.rotation * Vector3.forward, camera.position - sprite.position) < 1);
        }
    }

    [Fact]
    public void ASignpostTalksOnceWhenEIsPressedBesideIt()
    {
        Play("wait 201", "W 100", "E");
        Assert.Contains("dialogue Signpost: Four spirits wait ahead.", Shown);
        // The Spaces close the signpost's dialogue, and a second E beside it starts no new one.
        Play("Space", "Space", "E");
        Assert.DoesNotContain("dialogue", Shown);
    }

    [Fact]
    public void ASpriteRotateWithNoRendererReportsAndDisablesItself()
    {
        SpriteRotate bare = new GameObject("bare").AddComponent<SpriteRotate>();
        Play("wait 2");
        Assert.Contains("Error: SpriteRenderer not found!", screen.ToString());
        Assert.False(bare.enabled);
    }

    [Fact]
    public void EBesideTheNpcLogsTheInteraction()
    {
        // At the start the NPC is out of reach, and 12 m north the E reaches it.
        Play("wait 201", "E");
        Assert.DoesNotContain("Player interacted with NPC", screen.ToString());
        Play("W 200", "E");
        Assert.Contains("Player interacted with NPC", screen.ToString());
    }
}
