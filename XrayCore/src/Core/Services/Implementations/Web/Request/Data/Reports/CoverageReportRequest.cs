/*
 * Describes a GET of Xray's overall requirement-coverage report for one project, optionally
 * narrowed by scope version, fix version, test plan and environment. The constructor only stores
 * values. Parameters calls prepareParameters on every read, which turns the values into query
 * parameters, folds the fix version into a JQL filter, and always adds the detail, grouping and
 * flattening flags.
 */
using System;
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;
using XrayCore.Extensions;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Reports
{
    public class CoverageReportRequest : BaseRequest
    {
        public readonly long ProjectId;
        public readonly string ScopeVersion, FixVersion, TestEnvironment, TestPlanKey;

        public override Method Method => Method.GET;

        public override string Path => "rest/raven/1.0/report/requirementCoverage/overall/mobile";

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public override IDictionary<string, string> Parameters => prepareParameters();

        public CoverageReportRequest(long projectId, string scopeVersion, string fixVersion, string testEnvironment, string testPlanKey)
        {
            ProjectId = projectId;
            ScopeVersion = scopeVersion;
            FixVersion = fixVersion;
            TestEnvironment = testEnvironment;
            TestPlanKey = testPlanKey;
        }
        private Dictionary<string, string> prepareParameters()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string jql = "";
            // projectId is a non-nullable long, so it is always sent.
            dic.Add("projectId", ProjectId.ToString());
            if (ScopeVersion != null)
            {
                dic.Add("version", ScopeVersion);
            }
            if (FixVersion != null)
            {
                // FixVersion is not sent directly but as a jql filter, inserted as a quoted string.
                jql += "fixVersion=" + FixVersion.JQLQuote();
            }
            // With a test plan, the plan key is sent and the execution scope is testPlan; without
            // one, the scope falls back to version.
            if (TestPlanKey != null)
            {
                dic.Add("testPlan", TestPlanKey);
                dic.Add("execScope", "testPlan");
            }
            else
            {
                dic.Add("execScope", "version");
            }
            if (TestEnvironment != null)
            {
                // A null environment sends no filter, an empty string is sent as __NULL__, and any
                // other value is sent unchanged.
                dic.Add("environment", (string.IsNullOrEmpty(TestEnvironment)) ? "__NULL__" : TestEnvironment);
            }
            dic.Add("withDetails", "true");
            dic.Add("groupingField", "priority");
            dic.Add("flattenRequirements", "true");
            // jql is added only when the fix version produced a clause, so a null fix version
            // sends no jql key.
            if (!String.IsNullOrWhiteSpace(jql))
            {
                dic.Add("jql", jql);
            }
            return dic;
        }
    }
}
