/*
 * Network checks run before login: device connectivity and remote reachability through the
 * Connectivity plugin, where an unsupported platform counts as connected, plus a plain GET whose
 * HTTP status is reported.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Plugin.Connectivity;
using RestSharp;
using XrayCore.Core.Services.Interfaces.CrossPlat.Reachability;
using XrayCore.Extensions;

namespace XrayCore.Core.Services.Implementations.Crossplat
{
    public class ReachabilityService : IReachabilityService
    {
        public async Task<bool> HasInternetConnectionAsync()
        {
            if (!CrossConnectivity.IsSupported)
                return true;

            // The synchronous IsConnected value is wrapped in a completed task.
            return await Task.FromResult(CrossConnectivity.Current.IsConnected);
        }

        public async Task<bool> IsEndpointReachableAsync(string url)
        {
            if (!CrossConnectivity.IsSupported)
                return true;

            var uri = new Uri(url);
            // Waits up to 30 seconds for the remote host.
            return await CrossConnectivity.Current.IsRemoteReachable(uri, TimeSpan.FromSeconds(30)).ConfigureAwait(false);
        }

        public async Task<HttpStatusCode> IsEndpointHealthy(Uri url)
        {
            // RestSharp's synchronous Execute runs on the thread pool so that the caller is not
            // blocked.
            var response = await Task.Run(() =>
            {
                var client = new RestClient(url);
                var request = new RestRequest(Method.GET);
                // no-cache asks intermediaries not to answer from a cached copy.
                request.AddHeader("Cache-Control", "no-cache");
                var restResponse = client.Execute(request);
                return restResponse.StatusCode;
            });

            return response;
        }
    }
}
