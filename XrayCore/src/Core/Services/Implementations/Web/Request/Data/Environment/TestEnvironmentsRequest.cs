using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Environment
{
    /// <summary>
    /// Fetches the names of every test environment known to the plug-in, as a JSON array of
    /// strings.
    /// </summary>
    public class TestEnvironmentsRequest : BaseRequest
    {
        public override string Path => "/rest/raven/1.0/testenvironments";

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;
    }
}
