using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays one scene from standard input: each line "FRAMES [KEY ...] [AXIS=VALUE ...]" holds those
// keys and axes for FRAMES frames, then prints the scene's state.
if (args.Length != 1 || !Scenes.ByName.TryGetValue(args[0], out var build))
{
    Console.Error.WriteLine("usage: dotnet run --project example -- match|endless|platform|menu");
    return 2;
}
build();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || !int.TryParse(words[0], out int frames) || frames < 0 || !Hold(words.Skip(1).ToArray()))
    {
        Console.Error.WriteLine($"skipped, not FRAMES [KEY ...] [AXIS=VALUE ...]: {line}");
        continue;
    }
    for (int i = 0; i < frames; i++)
    {
        Loop.Frame();
        if (SceneManager.loadedIndex < 0) continue;
        // A script loaded a scene: play its first frame, tell it and end, as it has nothing more to play.
        Loop.Frame();
        Console.WriteLine(Scenes.State());
        return 0;
    }
    Console.WriteLine(Scenes.State());
}
return 0;

static bool Hold(string[] words)
{
    var keys = words.Where(w => !w.Contains('=')).ToArray();
    var axes = words.Where(w => w.Contains('=')).Select(w => w.Split('=')).ToArray();
    if (!keys.All(k => Enum.IsDefined(typeof(KeyCode), k))
        || !axes.All(a => a.Length == 2 && float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
        return false;
    Input.held.Clear();
    Input.held.UnionWith(keys.Select(Enum.Parse<KeyCode>));
    Input.axes.Clear();
    foreach (var a in axes) Input.axes[a[0]] = float.Parse(a[1], CultureInfo.InvariantCulture);
    return true;
}
