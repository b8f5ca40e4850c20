// The console host: it starts the game as the Unity player does (scene 0, then a frame at a time)
// and reads one command a line from standard input: wait S, down KEY, up KEY, click NAME, show.
// PlayerPrefs are kept in playerprefs.txt in the working folder, so progress carries to the next run.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

PlayerPrefs.file = "playerprefs.txt";
PlayerPrefs.Load();
Scenes.Register();
SceneManager.LoadScene(0);

string line;
while (!Application.quitRequested && (line = Console.ReadLine()) != null)
{
    var parts = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    if (parts.Length == 0) continue;
    string arg = parts.Length > 1 ? parts[1].Trim() : "";
    switch (parts[0])
    {
        case "wait": Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
        case "down": Input.Press(Enum.Parse<KeyCode>(arg, true)); break;
        case "up": Input.Release(Enum.Parse<KeyCode>(arg, true)); break;
        case "click": if (!EventSystem.Click(arg)) Console.WriteLine("no button takes the click: " + arg); break;
        case "show": Console.Write(Engine.Show()); break;
        default: Console.WriteLine("commands: wait S, down KEY, up KEY, click NAME, show"); break;
    }
}
PlayerPrefs.Save();
