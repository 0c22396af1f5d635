/*
 * Shows the launcher's Discord rich presence through one shared static client: initializediscord
 * creates and starts it, then SetPresence reuses it to change the state line.
 */
using DiscordRPC;
using System;
using System.Windows.Forms;

namespace XSLauncher
{
    public static class discord 
    {
        public static DiscordRpcClient client;
        /// <summary>
        /// Set once when the class is first used, so every presence update shares this start time
        /// and the elapsed time keeps counting across state changes.
        /// </summary>
        private static DiscordRPC.Timestamps sessionStart = DiscordRPC.Timestamps.Now;
        /// <summary>
        /// Builds a new client on each call, replacing any earlier one, then publishes the given
        /// state; exceptions only show in a message box.
        /// </summary>
        public static void initializediscord(string state)
        {
            try
            {
                client = new DiscordRpcClient("YOUR_DISCORD_APPLICATION_ID");

                client.OnReady += async (sender, e) =>
                {
                    
                };

                client.OnPresenceUpdate += (sender, e) =>
                {
                    
                };
                
                client.Initialize();

                client.SetPresence(new RichPresence()
                {
                    Details = "XSLauncher | " + Form1.version,
                    State = state,
                    Timestamps = sessionStart,
                    Assets = new Assets()
                    {
                        LargeImageKey = "http://project-home.example/images/logo.png"
                    },
                    Buttons = new[]
                    {
                        new DiscordRPC.Button(){ Label="Strona", Url="https://project-home.example/" },
                        new DiscordRPC.Button(){ Label="Discord", Url="https://discord.gg/YOUR_INVITE_CODE" }
                    }
                });
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
          
        }

        /// <summary>
        /// Requires initializediscord to have run first, since client stays null until then; only
        /// the state text differs from the initial presence.
        /// </summary>
        public static void SetPresence(string state)
        {
            client.SetPresence(new RichPresence()
            {
                Details = "XSLauncher | " + Form1.version,
                State = state,
                Timestamps = sessionStart,
                Assets = new Assets()
                {
                    LargeImageKey = "http://project-home.example/images/logo.png"
                },
                Buttons = new[]
                {
                    new DiscordRPC.Button(){ Label="Strona", Url="https://project-home.example/" },
                    new DiscordRPC.Button(){ Label="Discord", Url="https://discord.gg/YOUR_INVITE_CODE" }
                }
            });
        }
    }
}
