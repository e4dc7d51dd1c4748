using System;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: makes the data files from their sources, registers the scenes,
/// loads the launch scene and runs frames until the game quits. With --make-data it only makes the
/// data files. The console shows what the screen would (changed label texts) and takes commands
/// (see HostConsole).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        DataMaker.Make(AssetLoader.resourceRoot);
        if (Array.IndexOf(args, "--make-data") >= 0)
            return;
        Scenes.Register();
        HostConsole.Open();
        Application.LoadLevel("Launch");
        Engine.Run();
    }
}
