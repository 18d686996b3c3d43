// The example host: loads the level and plays it from keys typed on standard input.
Runner.Run(new Level(), System.Console.In, System.Console.Out);
