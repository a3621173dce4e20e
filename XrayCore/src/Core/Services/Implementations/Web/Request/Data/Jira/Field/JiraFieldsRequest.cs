using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Field
{
    /// <summary>
    /// Fetches every Jira field, system and custom, with no parameters or body.
    /// </summary>
    public class JiraFieldsRequest : BaseRequest
    {
        public override string Path => "/rest/api/2/field";

        public override Method Method => Method.GET;

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;
    }
}
