/*
 * Describes a parameterless GET of the whole resolution list at a fixed path. The parameters,
 * header and body members all return null, so the request carries nothing but its method and path.
 */
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Resolution
{
    public class ResolutionsRequest : BaseRequest
    {
        public override Method Method => Method.GET;

        public override string Path => $"/rest/api/2/resolution";

        public override IDictionary<string, string> Parameters => null;
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public ResolutionsRequest() { }
    }
}
