// The start: makes the game's objects and runs the first frame, then does each command read from
// standard input, one a line, until the input ends (see README).
using System;

GameScene.Build();
string line;
while ((line = Console.ReadLine()) != null)
	if (line.Trim().Length > 0 && !GameScene.Command(line))
		Console.WriteLine("cannot read: " + line);
