// The example host: starts the game at scene 0 and reads commands from standard input, one a
// line, until "quit" or the end of input (see README.md).
using System;
using UnityEngine;

Host.Launch();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Host.Run(line, Console.Out);
}
