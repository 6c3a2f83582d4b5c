using System.Linq;
using System.Net.NetworkInformation;

namespace MC406_user_interface
{
    public static class InternetAvailability
    {
        /// <summary>True when a network interface is up, so the update server may be reached.</summary>
        public static bool IsInternetAvailable()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up || n.OperationalStatus == OperationalStatus.Unknown);
            }
            catch (NetworkInformationException)
            {
                return false;
            }
        }
    }
}
