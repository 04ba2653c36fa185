using System;
using System.Deployment.Application;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TorvaRo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// The screen's dots per inch, X across and Y down; 96 is the normal font size.
        /// </summary>
        public static PointF SystemDpi()
        {
            using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
            {
                return new PointF(g.DpiX, g.DpiY);
            }
        }

        /// <summary>
        /// True when the display is set to a larger font size than the normal 96 DPI.
        /// </summary>
        public static bool IsLargeSystemFont()
        {
            return SystemDpi().X > 96f;
        }

        /// <summary>
        /// The type, message and stack trace of the exception and of each inner exception.
        /// </summary>
        public static string GetExceptionDetails(Exception aException)
        {
            StringBuilder details = new StringBuilder();
            for (Exception ex = aException; ex != null; ex = ex.InnerException)
            {
                if (ex != aException)
                    details.AppendLine().AppendLine("Caused by:");
                details.AppendLine(ex.GetType().FullName + ": " + ex.Message);
                if (ex.StackTrace != null)
                    details.AppendLine(ex.StackTrace);
            }
            return details.ToString();
        }

        /// <summary>
        /// Setup > Check for Updates: asks the ClickOnce deployment for a newer version, installs it
        /// when the user agrees, and restarts. A copy not installed by ClickOnce cannot update
        /// itself, and the user is told so.
        /// </summary>
        public static void InstallUpdateSyncWithInfo()
        {
            if (!ApplicationDeployment.IsNetworkDeployed)
            {
                MessageBox.Show("This copy of the application was not installed by ClickOnce, so it cannot check for updates.", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                ApplicationDeployment deployment = ApplicationDeployment.CurrentDeployment;
                if (!deployment.CheckForUpdate())
                {
                    MessageBox.Show("No update is available. This version is the latest.", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (MessageBox.Show("An update is available. Would you like to install it now?", "Check for Updates", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                deployment.Update();
                MessageBox.Show("The application has been updated and will now restart.", "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.Restart();
            }
            catch (Exception ee)
            {
                MessageBox.Show("The update could not be installed.\n\nError details...\n\n" + GetExceptionDetails(ee), "Check for Updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
