// The example host: loads the level, runs its first frame (the scripts start and the intro shows) and plays it
// from keys typed on standard input.
Level level = new Level();
UnityEngine.Engine.Frame();
Runner.Run(level, System.Console.In, System.Console.Out);
