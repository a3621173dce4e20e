/*
 * Connectivity checks: internet access in general, whether a URL is reachable, and which HTTP
 * status a URI returns.
 */
using System.Net;
using System.Threading.Tasks;

namespace XrayCore.Core.Services.Interfaces.CrossPlat.Reachability
{
    public interface IReachabilityService
    {
        Task<bool> HasInternetConnectionAsync();
        Task<bool> IsEndpointReachableAsync(string url);
        Task<HttpStatusCode> IsEndpointHealthy(System.Uri url);
    }
}
