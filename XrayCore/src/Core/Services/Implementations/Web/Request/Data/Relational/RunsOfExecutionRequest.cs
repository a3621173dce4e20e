/*
 * Describes a GET of the test runs in one test execution, with optional detail and paging. The
 * query parameters are rebuilt as a new dictionary on each read of Parameters.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Relational
{
    public class RunsOfExecutionRequest : BaseRequest
    {
        public readonly string TestExecutionKey;
        public readonly int Page;
        public readonly bool? Detailed;

        public override Method Method => Method.GET;

        public override string Path => $"/rest/raven/1.0/api/testexec/{TestExecutionKey}/test";

        public override IDictionary<string, string> Parameters
        {
            get
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // detailed is sent only when set, and it is lower-cased, so true goes out as
                // "true" rather than the "True" that bool formatting gives.
                if(Detailed.HasValue)
                {
                    dic.Add("detailed", (Detailed + "").ToLower());
                }
                // Pages start at 1. The default 0, or any negative value, leaves page out
                // entirely.
                if(Page >= 1)
                {
                    dic.Add("page", Page + "");
                }
                return dic;
            }
        }
        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        /// <summary>
        /// Needs a non-null execution, since it reads execution.Key.
        /// </summary>
        public RunsOfExecutionRequest(Domain.TestExecution execution, bool? detailed = null, int page = 0) : this(execution.Key, detailed, page) { }
        public RunsOfExecutionRequest(string testExecutionKey, bool? detailed = null, int page = 0)
        {
            this.TestExecutionKey = testExecutionKey;
            this.Page = page;
            this.Detailed = detailed;
        }
    }
}
