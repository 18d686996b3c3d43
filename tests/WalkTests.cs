using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's level afresh and plays it through the runner, as typed lines.
public class LevelTest
{
    protected Level level = new Level();
    protected StringWriter screen = new StringWriter();

    protected void Play(params string[] lines) => Runner.Run(level, new StringReader(string.Join("\n", lines)), screen);

    protected Vector3 Player => level.player.transform.position;
}

public class WalkTests : LevelTest
{
    [Fact]
    public void HoldingWMovesThePlayerForwardAlongItsFacing()
    {
        Play("wait 200", "mouse 90 0", "W 50");
        Assert.InRange(Player.x, 2.5f, 3.5f);
        Assert.InRange(Player.z, -0.1f, 0.1f);
    }
}
