using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit.Sdk;

namespace CottageStory.Tests
{
    // Plays the built game in a detached tmux session, as a player in a real terminal does. Each
    // game has a tmux server of its own, so that one game's end never stops the next one's start.
    class Game : IDisposable
    {
        readonly string session = "game" + Guid.NewGuid().ToString("N");

        public Game()
        {
            string dll = Path.Combine(AppContext.BaseDirectory, "CottageStory.dll");
            Tmux("new-session", "-d", "-s", session, "-x", "100", "-y", "20",
                $"dotnet '{dll}'; echo \"exit code $?\"; sleep 60");
        }

        public void Press(params string[] keys)
        {
            foreach (string key in keys)
            {
                Tmux("send-keys", "-t", session, key);
            }
        }

        // The screen, wrapped lines joined and trailing blanks cut.
        public string Screen()
        {
            return string.Join("\n", Tmux("capture-pane", "-p", "-J", "-t", session).Split('\n').Select(line => line.TrimEnd()));
        }

        public string WaitFor(string text)
        {
            var clock = Stopwatch.StartNew();
            string screen;
            while (!(screen = Screen()).Contains(text))
            {
                if (clock.Elapsed.TotalSeconds > 15)
                {
                    throw new XunitException($"not seen:\n{text}\nthe screen:\n{screen}");
                }
                Thread.Sleep(20);
            }
            return screen;
        }

        public void Dispose()
        {
            Tmux("kill-server");
        }

        string Tmux(params string[] args)
        {
            var start = new ProcessStartInfo("tmux") { RedirectStandardOutput = true };
            foreach (string arg in new[] { "-L", session }.Concat(args))
            {
                start.ArgumentList.Add(arg);
            }
            using Process tmux = Process.Start(start)!;
            string output = tmux.StandardOutput.ReadToEnd();
            tmux.WaitForExit();
            return output;
        }
    }
}
