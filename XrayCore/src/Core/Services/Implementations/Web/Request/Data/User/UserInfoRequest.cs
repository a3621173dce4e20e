/*
 * Describes a GET to the Jira endpoint for the calling user's own profile, declaring no query
 * parameters, headers or body, so ToString prints only method and path.
 */
using System.Collections.Generic;

using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.User
{
    public class UserInfoRequest : BaseRequest
    {
        public override Method Method => Method.GET;

        public override string Path => "/rest/api/2/myself";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;
    }
}
