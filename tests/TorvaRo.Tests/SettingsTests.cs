/*
 * These tests check that settings survive export and import, that a new profile exports its
 * default choices, that the rotation length is clamped and stored for every DPI setting, and that
 * the autostart helper copies shortcuts. Some tests drive MainForm's private methods through
 * Reach's reflection helpers. Others start the built executables under mono with a chosen home or
 * working folder and then read the files they leave behind. Settings.Default is static and shared
 * by every test, and test parallelization is disabled for the assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorvaRo.Properties;
using Xunit;

namespace TorvaRo.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void ImportBringsBackTheExportedSettings()
        {
            // A fresh Guid in the temp file name keeps repeated runs from reading each other's
            // exports.
            string exported = Path.Combine(Path.GetTempPath(), "torvaro-export-" + Guid.NewGuid() + ".config");
            MainForm form = Reach.Create();
            Settings.Default.ImageFormat = "TIFF";
            Settings.Default.ICAP_User = "Exported";

            Reach.Call(form, "ExportSettings", exported);
            // Changing both values after the export means the assertions below can pass only if
            // the import restores them.
            Settings.Default.ImageFormat = "JPG";
            Settings.Default.ICAP_User = "Changed";
            Reach.Call(form, "ImportSettings", exported);

            Assert.Equal("TIFF", Settings.Default.ImageFormat);
            Assert.Equal("Exported", Settings.Default.ICAP_User);
            // The save on the way out keeps the imported values.
            Settings.Default.Save();
            // Reload throws away the in-memory values and reads the stored ones back, so the next
            // assertion checks what was persisted.
            Settings.Default.Reload();
            Assert.Equal("Exported", Settings.Default.ICAP_User);
            form.Dispose();
            File.Delete(exported);
        }

        [Fact]
        public void ExportFromANewProfileKeepsTheDefaultChoices()
        {
            string home = Path.Combine(Path.GetTempPath(), "torvaro-home-" + Guid.NewGuid());
            string exported = Path.Combine(home, "exported.config");
            Directory.CreateDirectory(home);
            // Quoting both paths keeps temp folders with spaces as single arguments.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorvaRo.exe") + "\" /Export \"" + exported + "\"");
            start.UseShellExecute = false;
            // An empty home folder with XDG_DATA_HOME removed gives the child process no saved
            // user settings.
            start.EnvironmentVariables["HOME"] = home;
            start.EnvironmentVariables.Remove("XDG_DATA_HOME");
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
            }

            string settings = File.ReadAllText(exported);
            // CRLF is folded to LF so the two-line match works with either line ending.
            Assert.Contains("<setting name=\"AutoRepeatFilenamePrefix\" serializeAs=\"String\">\n    <value>Untitled</value>", settings.Replace("\r\n", "\n"));
            Assert.Contains("<value>(Disabled)</value>", settings);
            Directory.Delete(home, true);
        }

        [Fact]
        public void RotationLengthFallsBackTo72AndIsCappedAt74()
        {
            MainForm form = Reach.Create();
            // Setting Text on this combo box runs the form's handler, which stores the length for
            // each DPI.
            ToolStripComboBox length = Reach.Get<ToolStripComboBox>(form, "mnuRotationLengthText");

            length.Text = "6.5";
            Assert.Equal(6.5, Settings.Default.PageHeight300DPI, 5);
            Assert.Equal(6.5, Settings.Default.PageHeight1200DPI, 5);

            length.Text = "7.1";
            // getHeight multiplies the length by the DPI: 7.1 × 100 = 710 and 7.1 × 1200 = 8520.
            Assert.Equal(710, Scanner.Shared.getHeight(100));
            Assert.Equal(8520, Scanner.Shared.getHeight(1200));

            // Text that is not a number falls back to 7.2, and the box shows the corrected value.
            length.Text = "long";
            Assert.Equal(7.2, Settings.Default.PageHeight100DPI, 5);
            Assert.Equal(7.2, Settings.Default.PageHeight600DPI, 5);
            Assert.Equal("7.2", length.Text);

            // 9 is above the cap, so it is stored and shown as 7.4.
            length.Text = "9";
            Assert.Equal(7.4, Settings.Default.PageHeight100DPI, 5);
            Assert.Equal(7.4, Settings.Default.PageHeight1200DPI, 5);
            Assert.Equal("7.4", length.Text);
            form.Dispose();
        }

        [Fact]
        public void SetAutoStartCopiesTheShortcutsBesideItAndReplacesOlderCopies()
        {
            string root = Path.Combine(Path.GetTempPath(), "torvaro-autostart-" + Guid.NewGuid());
            string program = Path.Combine(root, "program");
            string startup = Path.Combine(root, "startup");
            Directory.CreateDirectory(program);
            Directory.CreateDirectory(startup);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SetAutoStart.exe"), Path.Combine(program, "SetAutoStart.exe"));
            File.WriteAllText(Path.Combine(program, "TorvaRo.url"), "[InternetShortcut]\r\nURL=file:///one\r\n");
            File.WriteAllText(Path.Combine(program, "TorvaRo.appref-ms"), "one");
            // The .txt file must not be copied, since the startup folder should end up holding
            // only the two shortcuts.
            File.WriteAllText(Path.Combine(program, "notes.txt"), "not a shortcut");

            // Mono reports no Startup folder, so the copies land in the working directory.
            Run(program, startup);
            // New content between runs shows that the second run overwrites the older copy instead
            // of skipping it.
            File.WriteAllText(Path.Combine(program, "TorvaRo.appref-ms"), "two");
            Run(program, startup);

            // Ordinal sorting makes the check independent of directory listing order.
            Assert.Equal(new[] { "TorvaRo.appref-ms", "TorvaRo.url" }, Directory.GetFiles(startup).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
            Assert.Equal("two", File.ReadAllText(Path.Combine(startup, "TorvaRo.appref-ms")));
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Starts the helper from the program folder with the given working folder and requires it
        /// to exit with 0.
        /// </summary>
        private static void Run(string aProgramFolder, string aWorkingFolder)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(aProgramFolder, "SetAutoStart.exe") + "\"");
            start.WorkingDirectory = aWorkingFolder;
            start.UseShellExecute = false;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
