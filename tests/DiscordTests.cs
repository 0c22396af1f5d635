/*
 * Tests Discord presence against a Python stub of the Discord IPC endpoint, which is started for
 * each test in a fresh temporary runtime directory and killed on dispose. Activity reads the
 * stub's output line by line as JSON and returns the activity of the next SET_ACTIVITY frame,
 * skipping other commands. The tests check the details, state and button labels, and that
 * SetPresence keeps the timestamps.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace XSLauncher
{
    public class DiscordTests : IDisposable
    {
        private Process stub;

        public DiscordTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            // The client and the stub both find the IPC socket through this variable, so each test
            // gets its own isolated directory.
            Environment.SetEnvironmentVariable("XDG_RUNTIME_DIR", dir);
            stub = Process.Start(new ProcessStartInfo("python3", "../../../../stubs/discord_ipc.py") { UseShellExecute = false, RedirectStandardOutput = true });
        }

        public void Dispose() => stub.Kill();

        private JToken Activity()
        {
            while (true)
            {
                var line = stub.StandardOutput.ReadLineAsync();
                // Fails the test if no line arrives within 10 seconds, rather than blocking
                // forever.
                Assert.True(line.Wait(10000));
                var frame = JObject.Parse(line.Result)["data"];
                if ((string)frame["cmd"] == "SET_ACTIVITY") return frame["args"]["activity"];
            }
        }

        [Fact]
        public void InitializeShowsVersionStateAndButtons()
        {
            discord.initializediscord("W menu");
            var activity = Activity();
            Assert.Equal("XSLauncher | " + Form1.version, (string)activity["details"]);
            Assert.Equal("W menu", (string)activity["state"]);
            Assert.Equal(new[] { "Strona", "Discord" }, activity["buttons"].Values<string>("label"));
        }

        [Fact]
        public void SetPresenceChangesStateAndKeepsStartTime()
        {
            discord.initializediscord("W menu");
            var first = Activity()["timestamps"].ToString();
            discord.SetPresence("W grze");
            var next = Activity();
            Assert.Equal("W grze", (string)next["state"]);
            Assert.Equal(first, next["timestamps"].ToString());
        }
    }
}
