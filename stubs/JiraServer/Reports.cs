// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): the coverage, traceability and executions reports.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace JiraServer
{
    internal static class Reports
    {
        static readonly string[] RequirementStates = { "OK", "NOK", "NOTRUN", "UNKNOWN", "UNCOVERED" };

        /// <summary>
        /// The requirements a report covers (projectId, then the jql filter) and the scope its
        /// test statuses come from (testPlan, version id, environment).
        /// </summary>
        static List<Issue> Requirements(Req r, out Func<TestRun, bool> scope, out Issue plan)
        {
            var projectId = r.Param("projectId");
            var project = string.IsNullOrEmpty(projectId) || projectId == "-1" ? null : r.Data.Project(projectId);
            var requirements = r.Data.Issues.Where(i => r.Data.IsRequirement(i) && (project == null || i.Project == project.Key));
            var jql = r.Param("jql");
            if (!string.IsNullOrWhiteSpace(jql))
                requirements = Jql.Parse(jql, r.Data, r.User.Name).Apply(requirements);
            var planKey = r.Param("execScope") == "testPlan" ? r.Param("testPlan") : null;
            plan = planKey == null ? null : r.Data.Issue(planKey);
            scope = r.Data.Scope(planKey, r.Param("version"), r.Param("environment"));
            return requirements.ToList();
        }

        static List<Issue> Tests(JiraData data, Issue requirement, Issue plan) =>
            data.TestsCovering(requirement).Where(t => plan == null || plan.Tests.Contains(t.Key)).ToList();

        static string RequirementStateOf(JiraData data, Issue test, Func<TestRun, bool> scope) =>
            data.TestStatus(data.TestStatusIn(test, scope))?.RequirementStatus ?? "UNKNOWN";

        static string Keys(IEnumerable<Issue> issues) => $"key in ({string.Join(",", issues.Select(i => i.Key))})";

        /// <summary>Requirements by status and priority: "details" list them, "resultset" counts them.</summary>
        public static IResult Coverage(Req r)
        {
            List<Issue> requirements;
            Func<TestRun, bool> scope;
            Issue plan;
            try
            {
                requirements = Requirements(r, out scope, out plan);
            }
            catch (JqlException e)
            {
                return Api.Json(new JsonObject { ["details"] = new JsonArray(), ["resultset"] = new JsonArray(), ["errors"] = new JsonArray(e.Message) });
            }
            var groups = requirements.GroupBy(i => (Status: r.Data.RequirementStatus(i, scope, plan), i.Priority))
                                     .OrderBy(g => Array.IndexOf(RequirementStates, g.Key.Status)).ThenBy(g => r.Data.Priority(g.Key.Priority).Id).ToList();
            var details = Api.Array(groups, g => new JsonObject
            {
                ["status"] = g.Key.Status,
                ["group"] = new JsonObject { ["id"] = r.Data.Priority(g.Key.Priority).Id.ToString(), ["name"] = g.Key.Priority },
                ["jqlQuery"] = Keys(g),
                ["requirements"] = Api.Array(g, req =>
                {
                    var tests = Tests(r.Data, req, plan);
                    var states = tests.Select(t => (Test: t, State: RequirementStateOf(r.Data, t, scope))).ToList();
                    var ok = states.Where(s => s.State == "OK").Select(s => s.Test).ToList();
                    var nok = states.Where(s => s.State == "NOK").Select(s => s.Test).ToList();
                    var notRun = states.Where(s => s.State == "NOTRUN").Select(s => s.Test).ToList();
                    return new JsonObject
                    {
                        ["issueId"] = req.Id, ["key"] = req.Key, ["summary"] = req.Summary,
                        ["total"] = tests.Count, ["total_jqlQuery"] = Keys(tests), ["ok"] = ok.Count, ["ok_jqlQuery"] = Keys(ok),
                        ["nok"] = nok.Count, ["nok_jqlQuery"] = Keys(nok), ["notRun"] = notRun.Count, ["notRun_jqlQuery"] = Keys(notRun),
                        ["completeness"] = tests.Count == 0 ? 0.0 : Math.Round(ok.Count * 100.0 / tests.Count, 2)
                    };
                })
            });
            var resultset = Api.Array(groups, g => new JsonArray(g.Key.Status == "NOTRUN" ? "NOT RUN" : g.Key.Status, g.Key.Priority, g.Count()));
            return Api.Json(new JsonObject { ["details"] = details, ["resultset"] = resultset, ["errors"] = new JsonArray() });
        }

        /// <summary>One page (start, pageSize) of requirements with their tests, runs and defects.</summary>
        public static IResult Traceability(Req r)
        {
            List<Issue> requirements;
            Func<TestRun, bool> scope;
            Issue plan;
            try
            {
                requirements = Requirements(r, out scope, out plan);
            }
            catch (JqlException e)
            {
                return Api.Error(400, e.Message);
            }
            int start = Math.Max(0, r.IntParam("start", 0)), pageSize = r.IntParam("pageSize", 40);
            bool hideRuns = r.Param("hideTestRuns") == "true";
            var data = r.Data;
            var allTests = requirements.SelectMany(req => Tests(data, req, plan)).Distinct().ToList();

            JsonObject RequirementView(Issue req)
            {
                var tests = Tests(data, req, plan);
                var states = tests.Select(t => (Test: t, State: RequirementStateOf(data, t, scope))).ToList();
                List<Issue> With(string state) => states.Where(s => s.State == state).Select(s => s.Test).ToList();
                long Percent(int n) => tests.Count == 0 ? 0 : (long)Math.Round(n * 100.0 / tests.Count);
                var status = data.RequirementStatus(req, scope, plan);
                var color = data.TestStatuses.FirstOrDefault(s => s.RequirementStatus == status)?.Color ?? "#A2A6AE";
                var project = data.Project(req.Project);
                JsonObject Grouped(Func<TestRun, bool> runs)
                {
                    var o = new JsonObject();
                    if (!hideRuns)
                        foreach (var t in tests)
                            o[t.Key] = Api.Array(data.Runs.Where(run => run.Test == t.Key && runs(run)), r.RunView);
                    return o;
                }
                var o = new JsonObject
                {
                    ["issueKey"] = req.Key, ["issueIcon"] = $"{r.Base}images/icons/issuetypes/{Uri.EscapeDataString(req.Type)}.svg",
                    ["issueSummary"] = req.Summary, ["status"] = status, ["statusStyle"] = $"background-color:{color}",
                    ["wkfStatusColor"] = WorkflowColor(data, req), ["wkfStatusName"] = req.Status,
                    ["start"] = start, ["total"] = requirements.Count, ["pageSize"] = pageSize,
                    ["testIssues"] = Api.Array(tests, t => new JsonObject
                    {
                        ["id"] = t.Id, ["key"] = t.Key, ["summary"] = t.Summary, ["description"] = t.Description, ["type"] = t.TestType,
                        ["wkfStatusName"] = t.Status, ["wkfStatusColor"] = WorkflowColor(data, t),
                        ["status"] = r.TestStatusView(data.TestStatus(data.TestStatusIn(t, scope)), data.TestStatuses),
                        ["defectsFromTest"] = Api.Array(data.Runs.Where(run => run.Test == t.Key && scope(run))
                            .SelectMany(run => run.Defects.Concat(run.Steps.SelectMany(s => s.Defects))).Distinct(), r.DefectView)
                    }),
                    ["fixVersions"] = Api.Array(project.Versions.Where(v => req.FixVersions.Contains(v.Name)),
                                                v => new JsonObject { ["id"] = v.Id.ToString(), ["name"] = v.Name, ["description"] = v.Description ?? "" }),
                    ["statusCount"] = new JsonObject
                    {
                        ["groupedTestRuns"] = Grouped(scope), ["overallGroupedTestRuns"] = Grouped(run => true), ["issueId"] = req.Id,
                        ["okTests"] = Api.Array(With("OK"), t => t.Id), ["nokTests"] = Api.Array(With("NOK"), t => t.Id),
                        ["notRunTests"] = Api.Array(With("NOTRUN"), t => t.Id), ["unknownTests"] = Api.Array(With("UNKNOWN"), t => t.Id)
                    }
                };
                foreach (var (name, state, jql) in new[] { ("ok", "OK", "okJql"), ("nok", "NOK", "nokJql"), ("notrun", "NOTRUN", "notRunJql"), ("unknown", "UNKNOWN", "unknownJql") })
                {
                    o[name] = With(state).Count;
                    o[name + "Percent"] = Percent(With(state).Count);
                    o[jql] = Keys(With(state));
                }
                return o;
            }

            return Api.Json(new JsonObject
            {
                ["testRunsCount"] = data.Runs.Count(run => scope(run) && allTests.Any(t => t.Key == run.Test)),
                ["requirements"] = Api.Array(requirements.Skip(start).Take(pageSize), RequirementView)
            });
        }

        static string WorkflowColor(JiraData data, Issue i)
        {
            var category = data.Status(i.Status)?.Category;
            return category == "done" ? "green" : category == "indeterminate" ? "yellow" : "blue-gray";
        }

        /// <summary>One page (start, pageSize) of test executions with their counts by status and their defects.</summary>
        public static IResult Executions(Req r)
        {
            var data = r.Data;
            string projectId = r.Param("projectId"), version = r.Param("version"), planKey = r.Param("testplan"), environment = r.Param("environment");
            var project = string.IsNullOrEmpty(projectId) ? null : data.Project(projectId);
            var plan = planKey == null ? null : data.Issue(planKey);
            var execs = data.Issues.Where(i => data.IsExecution(i)
                                               && (string.IsNullOrEmpty(projectId) || i.Project == project?.Key)
                                               && (version == null || i.FixVersions.Contains(version))
                                               && (planKey == null || plan?.Executions.Contains(i.Key) == true)
                                               && (string.IsNullOrEmpty(environment) || i.Environments.Contains(environment))).ToList();
            int start = Math.Max(0, r.IntParam("start", 0)), pageSize = r.IntParam("pageSize", 40);

            JsonObject View(Issue exec)
            {
                var runs = data.RunsOf(exec.Key).ToList();
                var defects = runs.SelectMany(run => run.Defects.Concat(run.Steps.SelectMany(s => s.Defects))).Distinct().Select(data.Issue).ToList();
                var open = defects.Where(d => d.Resolution == null).Select(d => d.Key).ToList();
                var closed = defects.Where(d => d.Resolution != null).Select(d => d.Key).ToList();
                var started = runs.Where(run => run.StartedOn.HasValue).Select(run => run.StartedOn.Value).DefaultIfEmpty().Min();
                var finished = runs.Where(run => run.FinishedOn.HasValue).Select(run => run.FinishedOn.Value).DefaultIfEmpty().Max();
                var elapsed = started != default && finished > started ? finished - started : TimeSpan.Zero;
                var counts = new JsonObject();
                foreach (var s in data.TestStatuses)
                    counts[s.Name] = runs.Count(run => run.Status == s.Name);
                return new JsonObject
                {
                    ["key"] = exec.Key, ["summary"] = exec.Summary,
                    ["startDate"] = started == default ? "" : Api.Time(started), ["endDate"] = finished == default ? "" : Api.Time(finished),
                    ["totalTests"] = runs.Count,
                    ["testCountByStatus"] = new JsonObject
                    {
                        ["finalCount"] = runs.Count(run => data.TestStatus(run.Status).Final), ["totalCount"] = runs.Count,
                        ["successCount"] = runs.Count(run => run.Status == "PASS"), ["countByStatus"] = counts
                    },
                    ["elapsedTime"] = elapsed == TimeSpan.Zero ? "" : $"{(int)elapsed.TotalHours}h {elapsed.Minutes}m",
                    ["openDefects"] = open.Count, ["openDefectsLink"] = open.Count == 0 ? null : string.Join(", ", open),
                    ["closedDefects"] = closed.Count, ["closedDefectsLinks"] = closed.Count == 0 ? null : string.Join(", ", closed),
                    ["fixVersions"] = string.Join(", ", exec.FixVersions)
                };
            }

            return Api.Json(Api.Array(execs.Skip(start).Take(pageSize), View));
        }
    }
}
