/*
 * Describes a GET to the Xray settings endpoint that lists test statuses; with no parameters,
 * headers or body, the inherited ToString shows only method and path.
 */
using System.Collections.Generic;

using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.TestStatus
{
    public class TestStatusRequest : BaseRequest
    {
        public override Method Method => Method.GET;

        public override string Path => "/rest/raven/1.0/api/settings/teststatuses";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;
    }
}
