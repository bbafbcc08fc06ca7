// The host's part: loads scene 0 (or the scene or script class given) on the stand-in engine, then
// turns typed commands into input, one a line. See README.md.
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Host.Configure(
                Environment.GetEnvironmentVariable("GAME_PREFS") ?? "playerprefs.txt",
                Environment.GetEnvironmentVariable("GAME_SONGS"),
                Environment.GetEnvironmentVariable("GAME_PICKED_SONG"),
                Environment.GetEnvironmentVariable("GAME_LEADERBOARD"),
                Environment.GetEnvironmentVariable("GAME_OFFLINE") == "1");
            Host.Start(args.Length > 0 ? args[0] : "0");
            string line;
            while (!UnityEngine.Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                string reply = Host.Execute(line);
                if (reply.Length > 0) Console.WriteLine(reply);
            }
            UnityEngine.Engine.CallAll("OnApplicationQuit");
            return 0;
        }
    }
}
