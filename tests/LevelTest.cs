using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's level afresh and plays it through the runner from typed lines; the screen and the
// Debug lines are kept to read.
public class LevelTest
{
    protected Level level = new Level();
    protected StringWriter screen = new StringWriter();

    public LevelTest()
    {
        Console.SetOut(screen);
    }

    protected void Play(params string[] lines) => Runner.Run(level, new StringReader(string.Join("\n", lines)), screen);

    protected Vector3 Player => level.player.transform.position;

    // The last screen printed.
    protected string Shown => screen.ToString().Substring(screen.ToString().LastIndexOf("player ("));

    // The intro ends on frame 201; the fire spirit is 18 m north, six metres a hundred frames.
    protected void TakeFireHead() => Play("wait 201", "W 300", "E", "E", "Space");
}
