// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono's
// System.Deployment lacks. It holds only the members LocalStorage calls and answers that the
// program is not network-deployed.
namespace System.Deployment.Application
{
    internal sealed class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed { get { return false; } }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application is not network-deployed."); }
        }

        public string DataDirectory { get; private set; }
    }
}
