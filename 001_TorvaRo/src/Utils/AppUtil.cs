/*
 * Reports the app's version: the ClickOnce deployment version when network-deployed, otherwise the
 * parsed Windows Forms product version.
 */
using System;
using System.Deployment.Application;
using System.Reflection;
using System.Windows.Forms;

namespace TorvaRo.Utils
{
    public class AppUtil
    {
        public static Version AssemblyVersion
        {
            get
            {
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    return ApplicationDeployment.CurrentDeployment.CurrentVersion;
                }
                else
                {
                    // Version.Parse throws unless ProductVersion is a numeric version of two to
                    // four dot-separated parts.
                    return Version.Parse(Application.ProductVersion);
                }
            }
        }
    }
}
