using System;
using UnityEngine;

// The start: the game's scripts on the engine stand-in, driven by typed commands. An optional
// argument names the menu's starting screen (main, settings, runners, ...).
if (args.Length > 0)
	Scenes.startingScreen = Enum.Parse<MenuSelect_Script.Screens>(args[0]);
Host.Start();
Console.WriteLine(Host.Commands);
Host.Wait(0.1f);
string line;
while ((line = Console.ReadLine()) != null && Host.Run(line))
{
}
PlayerPrefs.Save();
