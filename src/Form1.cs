/*
 * Main window; loading it starts Discord presence with the menu state string.
 */
using System.Windows.Forms;

namespace XSLauncher
{
    public class Form1 : Form
    {
        public static string version = "1.0.0";

        public Form1()
        {
            Load += (sender, e) => discord.initializediscord("W menu");
        }
    }
}
