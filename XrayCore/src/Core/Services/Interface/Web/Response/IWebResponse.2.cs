/*
 * Response variant that carries the payload as a TOutput in Data.
 */
namespace XrayCore.Core.Services.Interface.Web.Response
{
    public interface IWebResponse<TOutput> : IWebResponse where TOutput : class, new()
    {
        TOutput Data { get; }
    }
}
