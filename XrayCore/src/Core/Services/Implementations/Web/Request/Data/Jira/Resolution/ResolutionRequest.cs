/*
 * Describes a GET for one Jira resolution, with its numeric id placed in the path. It sends no
 * query parameters, headers or body. The id comes either from a plain int or from an
 * IssueResolution's Id, so that overload needs a non-null resolution.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Resolution
{
    public class ResolutionRequest : BaseRequest
    {
        public readonly int ResolutionID;
        public override Method Method => Method.GET;
        public override string Path => $"/rest/api/2/resolution/{ResolutionID}";
        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public ResolutionRequest(int resolutionID)
        {
            ResolutionID = resolutionID;
        }
        public ResolutionRequest(IssueResolution resolution)
        {
            ResolutionID = resolution.Id;
        }
    }
}
