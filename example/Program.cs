// The start: does the engine's part for the game in src/. It registers the scenes, loads MainMenu,
// then reads host actions from standard input, one a line, until input ends or the game quits.
// A script that fails is reported and the run goes on, as in the engine.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("MainMenu");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    try { Host.Do(line); }
    catch (Exception e) { Console.WriteLine("error: " + e.Message); }
}
PlayerPrefs.Save();
