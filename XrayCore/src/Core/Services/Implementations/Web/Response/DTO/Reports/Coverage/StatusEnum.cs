/*
 * Coverage statuses that a coverage report entry can carry.
 */
namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Reports.Coverage
{ 
    public enum StatusEnum
    {
        Nok,
        Notrun,
        Ok,
        Uncovered,
        Unknown
    }
}
