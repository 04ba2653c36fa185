// Stand-in for ClickOnce deployment (System.Deployment.Application): Mono's System.Deployment
// has no ApplicationDeployment, and ClickOnce does not run here. It stands for a program that was
// not installed by ClickOnce: IsNetworkDeployed is false, and asking for the deployment throws
// InvalidDeploymentException, as it does for such a program.
using System;

namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message)
            : base(message)
        {
        }
    }

    public sealed class ApplicationDeployment
    {
        private const string NotDeployed = "Application identity is not set: this application was not installed by ClickOnce.";

        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException(NotDeployed); }
        }

        public Version CurrentVersion
        {
            get { throw new InvalidDeploymentException(NotDeployed); }
        }

        public bool CheckForUpdate()
        {
            throw new InvalidDeploymentException(NotDeployed);
        }

        public bool Update()
        {
            throw new InvalidDeploymentException(NotDeployed);
        }
    }
}
