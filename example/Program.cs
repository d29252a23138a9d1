using System;
using System.Globalization;
using UnityEngine;

// Starts the first scene in the build, or the one named, then plays the commands read from
// standard input: "click NAME", "key Escape", "wait SECONDS".
Scenes.Register();
bool quit = false;
Application.quitting += () => quit = true;
Host.Load(args.Length > 0 ? args[0] : Host.scenes[0].name);
Host.Frame(0);
Scenes.Show();
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    if (words.Length < 2)
        continue;
    Console.WriteLine("> " + line);
    if (words[0] == "click" && !Scenes.Click(words[1]))
        Console.WriteLine("No active button " + words[1]);
    else if (words[0] == "key")
    {
        Host.Press(Enum.Parse<KeyCode>(words[1]));
        Host.Frame(0);
    }
    else if (words[0] == "wait")
        Host.Frame(float.Parse(words[1], CultureInfo.InvariantCulture));
    Scenes.Show();
}
