// The start: plays Unity's part on a phone (screen, folders, scenes, frames) and reads the player's commands.
using System;
using System.IO;

namespace BallCue3D.Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = Path.Combine(Directory.GetCurrentDirectory(), "save");
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data")
                    data = args[i + 1];
            }

            var shell = Shell.Start(data, Console.Out);
            string line;
            while (!shell.HasQuit && (line = Console.ReadLine()) != null)
            {
                shell.Execute(line);
            }
            if (!shell.HasQuit)
                shell.Execute("quit");
            return 0;
        }
    }
}
