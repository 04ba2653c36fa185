/*
 * Copies each .appref-ms and .url file beside the running executable into the user's Startup
 * folder, so they open at logon.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SetAutoStart
{
    static class Program
    {
        public static string GetApplicationExecutable()
        {
            // CodeBase is a file URI, so Main converts it through Uri to a local path before
            // taking its directory.
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
        }

        /// <summary>
        /// Точка входа для приложения.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var dir = Path.GetDirectoryName(new Uri(GetApplicationExecutable()).LocalPath);

            var startUpFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
            var deployFiles = Directory.GetFiles(dir, "*.appref-ms");

            foreach (string depFile in deployFiles)
            {
                // Overwriting lets a second run refresh existing copies instead of throwing.
                File.Copy(depFile, Path.Combine(startUpFolderPath, Path.GetFileName(depFile)), true);
            }

            var urlFiles = Directory.GetFiles(dir, "*.url");

            foreach (string urlFile in urlFiles)
            {
                // Same overwrite rule as for the .appref-ms files.
                File.Copy(urlFile, Path.Combine(startUpFolderPath, Path.GetFileName(urlFile)), true);
            }
        }
    }
}
