/*
 * Describes a GET of one page of Xray's requirement traceability report, filtered by assignee,
 * project, versions, test plan and environment. prepareParameters runs on each read of Parameters
 * and converts the stored values to query parameters. Optional values are sent only when set, the
 * fix version goes in as a quoted JQL clause, and the paging, run-visibility and
 * requirement-flattening parameters are always sent.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Extensions;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Reports
{
    public class TraceabilityReportRequest : BaseRequest
    {
        public readonly string AssignedUserKey;
        public readonly long? ProjectId;
        public readonly string ScopeVersion, FixVersion, TestEnvironment, TestPlanKey;

        public readonly int? PageStart;
        public readonly int PageSize;

        public override Method Method => Method.GET;

        public override string Path => "rest/raven/1.0/report/traceability/requirements/mobile";

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public override IDictionary<string, string> Parameters => prepareParameters();

        /// <summary>
        /// A request for the Traceability-Report-Rest-Method
        /// </summary>
        /// <param name="assignedUserKey">The key of the User, this report shall be applied to</param>
        /// <param name="projectId">The id of the Project</param>
        /// <param name="testEnvironment">null => no environment filter, empty => only tests without environment, otherwise the environment-key</param>
        public TraceabilityReportRequest(string assignedUserKey, long? projectId, string scopeVersion, string fixVersion, string testEnvironment, string testPlanKey, int? pageStart, int pageSize)
        {
            AssignedUserKey = assignedUserKey;
            ProjectId = projectId;
            ScopeVersion = scopeVersion;
            FixVersion = fixVersion;
            TestEnvironment = testEnvironment;
            TestPlanKey = testPlanKey;
            PageStart = pageStart;
            PageSize = pageSize;
        }
        private Dictionary<string, string> prepareParameters()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string jql = "";
            // Assignee and project id are both optional here, unlike the coverage report, which
            // always sends the project id.
            if(AssignedUserKey != null)
            {
                dic.Add("assignee", AssignedUserKey);
            }
            if (ProjectId.HasValue)
            {
                dic.Add("projectId", ProjectId.ToString());
            }
            if (ScopeVersion != null)
            {
                dic.Add("version", ScopeVersion);
            }
            if (FixVersion != null)
            {
                // As in the coverage report, the fix version is not sent as its own parameter; it
                // becomes fixVersion= followed by the JQLQuote result, added as jql later only
                // when non-blank.
                jql += "fixVersion=" + FixVersion.JQLQuote();
            }
            // The execution scope follows the test plan: testPlan when a key is given, otherwise
            // version.
            if (TestPlanKey != null)
            {
                dic.Add("testPlan", TestPlanKey);
                dic.Add("execScope", "testPlan");
            }
            else
            {
                dic.Add("execScope", "version");
            }
            // The environment parameter is always sent. null maps to -1, the empty string maps to
            // __NULL__, and any other value is sent as given.
            if (TestEnvironment != null)
            {
                dic.Add("environment", (string.IsNullOrEmpty(TestEnvironment)) ? "__NULL__" : TestEnvironment);
            }
            else
            {
                dic.Add("environment", "-1");
            }
            // start is left out when PageStart is null, while pageSize is always sent, so a
            // PageSize of 0 goes out as 0.
            if (PageStart.HasValue)
            {
                dic.Add("start", PageStart.ToString());
            }
            if (!String.IsNullOrWhiteSpace(jql))
            {
                dic.Add("jql", jql);
            }
            dic.Add("pageSize", PageSize.ToString());
            // Test runs are always shown and requirements always flattened; no constructor
            // argument changes either flag.
            dic.Add("hideTestRuns", "false");
            dic.Add("flattenRequirements", "true");
            return dic;
        }
    }
}
