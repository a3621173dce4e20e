/*
 * Describes a GET whose path is the endpoint given at construction, used exactly as passed. A null
 * endpoint becomes an empty path, and no parameters, headers or body are declared.
 */
using System.Collections.Generic;

using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Download.Issue.Attachment
{
    public class IssueAttachmentDownload : BaseRequest
    {
        public readonly string Endpoint;

        public override Method Method => Method.GET;

        public override string Path => Endpoint ?? "";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public IssueAttachmentDownload(string endpoint)
        {
            Endpoint = endpoint;
        }
    }
}
