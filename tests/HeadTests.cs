/*
 * Walks the level through typed key lines to check the head quest: talking to a spirit, carrying
 * its head in the four inventory slots, placing it on its own altar, and the gate doors. Most
 * tests read the last printed screen through Shown.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeadTests : LevelTest
{
    [Fact]
    public void TalkingShowsEachSentenceOnAKeyAndFreezesThePlayerUntilTheLast()
    {
        // Walking 300 frames at six metres a hundred frames puts the player 18 m north, beside the
        // fire spirit.
        Play("wait 201", "W 300", "E");
        Assert.Contains("dialogue fire spirit: I kept my head for you.", Shown);
        // These W frames do not move the player, because z stays at 18 while the dialogue is open.
        Play("W 50");
        Assert.Contains("dialogue fire spirit: Lay it on the fire altar.", Shown);
        Assert.Equal(18, Player.z, 0.1f);
        // Space closes the last sentence, and only after that do 51 frames of W add 3 m, giving
        // 21.
        Play("Space", "W 51");
        Assert.False(level.dialogue.gameObject.activeSelf);
        Assert.Equal(21, Player.z, 0.1f);
    }

    [Fact]
    public void TheNextETakesTheHeadIntoTheFirstFreeSlotOnlyOnce()
    {
        TakeFireHead();
        Play("E", "E");
        Assert.Contains("slots fire head, -, -, -", Shown);
        Assert.Contains("characters fire headless, air, water, earth", Shown);
    }

    [Fact]
    public void AnAltarTakesOnlyItsOwnHeadAndStaysOpenUntilItIsThere()
    {
        TakeFireHead();
        // The E after W 500 leaves the fire head in its slot, so the altar reached there does not
        // take it.
        Play("W 500", "E");
        Assert.Contains("slots fire head, -, -, -", Shown);
        // These steps place the fire head, then take the air head and place it, leaving every slot
        // empty.
        Play("S 100", "E", "S 300", "E", "E", "Space", "W 400", "E");
        Assert.Contains("slots -, -, -, -", Shown);
        Assert.Contains("altars fire fire head, air air head, water -, earth -", Shown);
        Transform position = level.altars[0].headPosition.transform;
        // Comparing ToString output checks that the placed head sits at its altar's head position.
        Assert.Equal(position.position.ToString(), position.Find("fire").position.ToString());
    }

    [Fact]
    public void PlacingTheFourthHeadTurnsTheDoorsOpen()
    {
        List<string> lines = new List<string> { "wait 201", "W 300" };
        // Each round talks to a spirit, takes its head, closes the dialogue and walks 6 m on.
        for (int i = 0; i < 4; i++)
        {
            lines.AddRange(new[] { "E", "E", "Space", "W 100" });
        }
        for (int i = 0; i < 4; i++)
        {
            // Each round places a carried head with E and walks on to the next altar.
            lines.AddRange(new[] { "E", "W 100" });
        }
        Play(lines.ToArray());
        Play("wait 150");
        Assert.Equal(270, level.leftDoor.eulerAngles.y, 1f);
        Assert.Equal(90, level.rightDoor.eulerAngles.y, 1f);
    }

    [Fact]
    public void TheGateCountsEachElementOnceAndOpensOnlyOnTheFourth()
    {
        // Repeated names do not add to the count, so after these five calls the door has still not
        // moved.
        foreach (string element in new[] { "fire", "air", "air", "Water", "water" })
        {
            level.gate.CheckBool(element);
        }
        Play("wait 250");
        Assert.Equal(0, level.rightDoor.eulerAngles.y, 0.1f);
        level.gate.CheckBool("earth");
        Play("wait 250");
        Assert.Equal(90, level.rightDoor.eulerAngles.y, 1f);
    }

    [Fact]
    public void ADialogWithNoSentencesEndsAtOnceAndFreesThePlayer()
    {
        Play("wait 201");
        Dialog silent = level.player.AddComponent<Dialog>();
        // With no sentences the dialogue ends at once, so the W frames that follow move the player
        // 3 m.
        silent.sentences = new string[0];
        level.dialogue.StartDialogue(silent);
        Play("W 51");
        Assert.False(level.dialogue.gameObject.activeSelf);
        Assert.Equal(3, Player.z, 0.1f);
    }

    [Fact]
    public void AFullInventoryKeepsAFifthHeadUnshownAndGivesItBackByName()
    {
        Play("wait 1");
        foreach (Head head in Object.FindObjectsByType<Head>(FindObjectsSortMode.None))
        {
            level.inventory.AddHead(head);
        }
        // The scene's heads already fill all four slots, so this fifth head is kept unshown but
        // can still be found by name.
        Head spare = new GameObject("spare").AddComponent<Head>();
        spare.Name = "spare";
        level.inventory.AddHead(spare);
        Assert.Same(spare, level.inventory.RemoveHead("spare"));
        Assert.Null(level.inventory.RemoveHead("spare"));
        Play();
        Assert.Contains("slots fire head, air head, water head, earth head", Shown);
    }

    [Fact]
    public void RemovingTwoSameNamedHeadsEmptiesBothTheirSlots()
    {
        Play("wait 1");
        Head fire = level.characters[0].GetComponentInChildren<Head>();
        // Adding the same head twice fills two slots, and each RemoveHead by name empties one of
        // them.
        level.inventory.AddHead(fire);
        level.inventory.AddHead(fire);
        level.inventory.RemoveHead("fire");
        level.inventory.RemoveHead("fire");
        Play();
        Assert.Contains("slots -, -, -, -", Shown);
    }
}
