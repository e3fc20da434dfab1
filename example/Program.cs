using System;

// The start: builds the scenes, loads "Menu", then plays the commands typed on standard input,
// one a line, until it ends.
Scenes.start();
string line;
while ((line = Console.ReadLine()) != null)
{
    Commands.run(line);
}
