using System;
using System.IO;
using System.Windows.Forms;

namespace TorvaRo.Utils
{
    /// <summary>
    /// The program's shortcut in the user's Startup folder, which starts it when the user logs
    /// on. The shortcut is an Internet shortcut (.url) to the executable, like those SetAutoStart
    /// copies.
    /// </summary>
    public class AppShortcut
    {
        private static string ShortcutPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), Application.ProductName + ".url");
            }
        }

        /// <summary>
        /// Puts the shortcut into the Startup folder, or takes it away.
        /// </summary>
        public static void AutoStart(bool aEnable)
        {
            if (aEnable)
            {
                File.WriteAllText(ShortcutPath, "[InternetShortcut]\r\nURL=" + new Uri(Application.ExecutablePath).AbsoluteUri + "\r\n");
            }
            else if (File.Exists(ShortcutPath))
            {
                File.Delete(ShortcutPath);
            }
        }

        /// <summary>
        /// True when the shortcut is in the Startup folder.
        /// </summary>
        public static bool AutoStartStatus()
        {
            return File.Exists(ShortcutPath);
        }
    }
}
