/*
 * Describes a GET of one page of Xray's test-execution report, filtered by project, version, test
 * plan and environment. prepareParameters rebuilds the query on each read of Parameters. The scope
 * is always sent as filter and the page size is always sent, while the start offset is sent only
 * when given.
 */
using System.Collections.Generic;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Data.Reports
{
    public class ExecutionsReportRequest : BaseRequest
    {
        public readonly long? ProjectId;
        public readonly string ProjectVersionName;
        public readonly string TestEnvironment;
        public readonly string TestPlanKey;

        public readonly int? PageStart;
        public readonly int PageSize;

        public override Method Method => Method.GET;

        public override string Path => "rest/raven/1.0/report/testexecutionreport/testexecutions";

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        public override IDictionary<string, string> Parameters => prepareParameters();

        public ExecutionsReportRequest(long? projectId, string projectVersionName, string testEnvironment, string testPlanKey, int? pageStart, int pageSize)
        {
            ProjectId = projectId;
            ProjectVersionName = projectVersionName;
            TestEnvironment = testEnvironment;
            TestPlanKey = testPlanKey;
            PageStart = pageStart;
            PageSize = pageSize;
        }
        private Dictionary<string, string> prepareParameters()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // projectId is always added; a null ProjectId becomes an empty string, because
            // Nullable ToString returns empty when no value is set.
            dic.Add("projectId", ProjectId.ToString());
            if (ProjectVersionName != null)
            {
                dic.Add("version", ProjectVersionName);
            }
            if (TestPlanKey != null)
            {
                // The key is spelled testplan here, all lower-case, whereas the other report
                // requests use testPlan.
                dic.Add("testplan", TestPlanKey);
            }
            // Both null and empty environments are left out here, while the coverage and
            // traceability requests send an empty one as __NULL__.
            if (!string.IsNullOrEmpty(TestEnvironment))
            {
                dic.Add("environment", TestEnvironment);
            }
            dic.Add("filterscope", "filter");
            if (PageStart.HasValue)
            {
                dic.Add("start", PageStart.ToString());
            }
            dic.Add("pageSize", PageSize.ToString());
            return dic;
        }
    }
}
