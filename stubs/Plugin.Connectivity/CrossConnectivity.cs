// Stand-in for Plugin.Connectivity (Xam.Plugin.Connectivity): network state from the machine's interfaces, reachability by a real TCP connect.
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }

        Task<bool> IsRemoteReachable(Uri uri, TimeSpan timeout);
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        static readonly IConnectivity current = new Connectivity();

        public static bool IsSupported => true;

        public static IConnectivity Current => current;

        class Connectivity : IConnectivity
        {
            /// <summary>
            /// True when any interface is up; loopback counts (Linux reports it as Unknown).
            /// </summary>
            public bool IsConnected => NetworkInterface.GetAllNetworkInterfaces().Any(ni =>
                ni.OperationalStatus == OperationalStatus.Up || ni.NetworkInterfaceType == NetworkInterfaceType.Loopback);

            /// <summary>
            /// Opens a TCP connection to the URI's host and port (the scheme's default port when
            /// none is given) and reports whether it succeeded within the timeout.
            /// </summary>
            public async Task<bool> IsRemoteReachable(Uri uri, TimeSpan timeout)
            {
                using (var client = new TcpClient())
                using (var cts = new CancellationTokenSource(timeout))
                {
                    try
                    {
                        await client.ConnectAsync(uri.Host, uri.Port, cts.Token).ConfigureAwait(false);
                        return true;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }
        }
    }
}
