// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): the plug-in's REST API (rest/raven/1.0), reports and attachment servlet.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace JiraServer
{
    /// <summary>The JSON views of the plug-in's entities.</summary>
    internal partial class Req
    {
        public JsonObject TestStatusView(TestStatus s, List<TestStatus> list) => new JsonObject
        {
            ["id"] = s.Id, ["rank"] = list.IndexOf(s) + 1, ["name"] = s.Name, ["description"] = s.Description,
            ["color"] = s.Color, ["isFinal"] = s.Final, ["isNative"] = true, ["requirementStatusName"] = s.RequirementStatus
        };

        public JsonObject EvidenceView(Attachment a) => new JsonObject
        {
            ["id"] = a.Id, ["fileName"] = a.FileName, ["fileSize"] = Api.Size(a.Bytes.Length), ["created"] = Api.Time(a.Created),
            ["author"] = a.Author, ["fileURL"] = $"{Base}plugins/servlet/raven/attachment/{a.Id}/{Uri.EscapeDataString(a.FileName)}"
        };

        public JsonObject DefectView(string key)
        {
            var i = Data.Issue(key);
            return new JsonObject
            {
                ["id"] = i.Id, ["key"] = i.Key, ["summary"] = i.Summary, ["status"] = i.Status, ["resolution"] = i.Resolution,
                ["iconUrl"] = $"{Base}images/icons/issuetypes/{Uri.EscapeDataString(i.Type)}.svg"
            };
        }

        public JsonObject RunStepView(TestRun run, RunStep step)
        {
            var testStep = Data.Issue(run.Test).Steps.First(s => s.Index == step.Index);
            return new JsonObject
            {
                ["id"] = step.Id, ["index"] = step.Index, ["step"] = Api.Wiki(testStep.Action), ["data"] = Api.Wiki(testStep.Data),
                ["result"] = Api.Wiki(testStep.Result), ["attachments"] = Api.Array(testStep.Attachments, EvidenceView),
                ["status"] = step.Status, ["comment"] = Api.Wiki(step.Comment), ["actualResult"] = Api.Wiki(step.ActualResult),
                ["defects"] = Api.Array(step.Defects, DefectView), ["evidences"] = Api.Array(step.Evidences, EvidenceView)
            };
        }

        public JsonObject RunView(TestRun run)
        {
            var exec = Data.Issue(run.Exec);
            var project = Data.Project(exec.Project);
            return new JsonObject
            {
                ["id"] = run.Id, ["status"] = run.Status, ["color"] = Data.TestStatus(run.Status)?.Color, ["testKey"] = run.Test,
                ["testExecKey"] = run.Exec, ["assignee"] = run.Assignee, ["executedBy"] = run.ExecutedBy,
                ["startedOnIso"] = Api.Iso(run.StartedOn), ["finishedOnIso"] = Api.Iso(run.FinishedOn), ["comment"] = run.Comment,
                ["testEnvironments"] = Api.Strings(exec.Environments),
                ["fixVersions"] = Api.Array(project.Versions.Where(v => exec.FixVersions.Contains(v.Name)),
                                            v => new JsonObject { ["id"] = v.Id.ToString(), ["name"] = v.Name, ["description"] = v.Description ?? "" }),
                ["defects"] = Api.Array(run.Defects, DefectView), ["evidences"] = Api.Array(run.Evidences, EvidenceView),
                ["steps"] = Api.Array(run.Steps, s => RunStepView(run, s))
            };
        }

        /// <summary>A test as api/test returns it: manual tests carry their steps, the others their definition text.</summary>
        public JsonObject TestView(Issue t)
        {
            JsonNode definition = t.Definition;
            if (t.TestType == "Manual")
                definition = new JsonObject
                {
                    ["steps"] = Api.Array(t.Steps, s => new JsonObject
                    {
                        ["id"] = s.Id, ["index"] = s.Index, ["step"] = Api.Wiki(s.Action), ["data"] = Api.Wiki(s.Data), ["result"] = Api.Wiki(s.Result),
                        ["attachments"] = Api.Array(s.Attachments, EvidenceView), ["attatchments"] = Api.Array(s.Attachments, EvidenceView)
                    })
                };
            var o = new JsonObject
            {
                ["id"] = t.Id, ["key"] = t.Key, ["self"] = $"{Base}rest/api/2/issue/{t.Id}", ["reporter"] = t.Reporter, ["assignee"] = t.Assignee,
                ["type"] = t.TestType, ["status"] = Data.TestStatusIn(t, Data.Scope(null, null, null)),
                ["precondition"] = Api.Array(t.Preconditions.Select((k, n) => (k, n)), p => new JsonObject
                {
                    ["rank"] = p.n + 1, ["preconditionKey"] = p.k, ["self"] = $"{Base}rest/api/2/issue/{Data.Issue(p.k).Id}",
                    ["reporter"] = Data.Issue(p.k).Reporter, ["type"] = Data.Issue(p.k).TestType
                }),
                ["definition"] = definition
            };
            if (t.TestType == "Cucumber")
                o["scenarioType"] = (t.Definition ?? "").Contains("Scenario Outline") ? "scenario_outline" : "scenario";
            return o;
        }

        public JsonObject ExecutionStatusView(List<string> statuses)
        {
            return new JsonObject
            {
                ["count"] = statuses.Count,
                ["statuses"] = Api.Array(Data.TestStatuses, s =>
                {
                    int count = statuses.Count(x => x == s.Name);
                    return new JsonObject
                    {
                        ["id"] = s.Id, ["name"] = s.Name, ["description"] = s.Description, ["isFinal"] = s.Final, ["color"] = s.Color,
                        ["isNative"] = true, ["statusCount"] = count, ["statusPercent"] = statuses.Count == 0 ? 0 : (int)Math.Round(count * 100.0 / statuses.Count)
                    };
                })
            };
        }
    }

    internal static class XrayApi
    {
        const int RunPageSize = 50;
        const string Api1 = "/rest/raven/1.0/api";

        public static void Map(IEndpointRouteBuilder app, JiraData data)
        {
            void Get(string pattern, Func<Req, IResult> handler) => Api.Map(app, data, "GET", pattern, handler);
            void Put(string pattern, Func<Req, IResult> handler) => Api.Map(app, data, "PUT", pattern, handler);
            void Post(string pattern, Func<Req, IResult> handler) => Api.Map(app, data, "POST", pattern, handler);
            void Delete(string pattern, Func<Req, IResult> handler) => Api.Map(app, data, "DELETE", pattern, handler);

            Get($"{Api1}/settings/installation", r => Api.Json(new JsonObject { ["xray"] = new JsonObject { ["version"] = r.Data.XrayVersion } }));
            Get($"{Api1}/settings/teststatuses", r => Api.Json(Api.Array(r.Data.TestStatuses, s => r.TestStatusView(s, r.Data.TestStatuses))));
            Get($"{Api1}/settings/teststepstatuses", r => Api.Json(Api.Array(r.Data.StepStatuses, s => r.TestStatusView(s, r.Data.StepStatuses))));
            Get($"{Api1}/settings/issuetypemapping", r => Api.Json(new JsonObject
            {
                ["requirements"] = Api.Array(r.Data.RequirementTypes.Select(r.Data.IssueType), r.IssueTypeView),
                ["defects"] = Api.Array(r.Data.DefectTypes.Select(r.Data.IssueType), r.IssueTypeView)
            }));
            Get("/rest/raven/1.0/testenvironments", r => Api.Json(Api.Strings(
                r.Data.Environments.Concat(r.Data.Issues.SelectMany(i => i.Environments)).Distinct().OrderBy(e => e))));

            Get($"{Api1}/test", Tests);
            Get($"{Api1}/test/{{key}}/preconditions", r =>
            {
                var test = r.Data.Issue(r.Route("key"));
                if (test?.Type != "Test")
                    return Api.NotFound($"Test with key {r.Route("key")} not found.");
                return Api.Json(Api.Array(test.Preconditions.Select((k, n) => (p: r.Data.Issue(k), n)), x => new JsonObject
                {
                    ["id"] = x.p.Id, ["rank"] = x.n + 1, ["key"] = x.p.Key, ["self"] = $"{r.Base}rest/api/2/issue/{x.p.Id}",
                    ["reporter"] = x.p.Reporter, ["assignee"] = x.p.Assignee, ["type"] = x.p.TestType, ["condition"] = x.p.Definition,
                    ["attachment"] = Api.Array(x.p.Attachments, r.AttachmentView)
                }));
            });
            Get("/rest/raven/1.0/testexec/{key}/executionStatus", r =>
            {
                var exec = r.Data.Issue(r.Route("key"));
                if (exec == null || !r.Data.IsExecution(exec))
                    return Api.NotFound($"Test Execution with key {r.Route("key")} not found.");
                return Api.Json(r.ExecutionStatusView(r.Data.RunsOf(exec.Key).Select(run => run.Status).ToList()));
            });
            Get($"{Api1}/testplan/{{key}}/executionStatus", r =>
            {
                var plan = r.Data.Issue(r.Route("key"));
                if (plan?.Type != "Test Plan")
                    return Api.NotFound($"Test Plan with key {r.Route("key")} not found.");
                var scope = r.Data.Scope(plan.Key, null, null);
                return Api.Json(r.ExecutionStatusView(plan.Tests.Select(k => r.Data.TestStatusIn(r.Data.Issue(k), scope)).ToList()));
            });
            Get($"{Api1}/testexec/{{key}}/test", RunsOfExecution);
            Get("/rest/raven/1.0/assignedtestruns", AssignedRuns);

            Get($"{Api1}/testrun/{{id}}/", r => WithRun(r, run => Api.Json(r.RunView(run))));
            Put($"{Api1}/testrun/{{id}}/status", r => WithRun(r, run =>
            {
                var status = r.Data.TestStatus(r.Param("status") ?? "");
                if (status == null)
                    return Api.Error(400, $"The status '{r.Param("status")}' is not a valid test status.");
                r.Data.SetRunStatus(run, status.Name, r.User.Name);
                return Results.Ok();
            }));
            Get($"{Api1}/testrun/{{id}}/comment", r => WithRun(r, run => Api.Json(Api.Wiki(run.Comment))));
            Put($"{Api1}/testrun/{{id}}/comment", r => WithRun(r, run =>
            {
                run.Comment = Text(r.Body);
                return Results.Ok();
            }));
            Get($"{Api1}/testrun/{{id}}/defect", r => WithRun(r, run => Api.Json(Api.Array(run.Defects, r.DefectView))));
            Post($"{Api1}/testrun/{{id}}/defect", r => WithRun(r, run =>
            {
                var keys = Keys(r.Body);
                var wrong = keys.Where(k => !CanBeDefect(r.Data, k)).ToList();
                if (wrong.Count > 0)
                    return Api.Error(400, $"These issues cannot be added as defects: {string.Join(", ", wrong)}");
                foreach (var key in keys.Select(k => r.Data.Issue(k).Key).Where(k => !run.Defects.Contains(k)))
                    run.Defects.Add(key);
                return Results.Ok();
            }));
            Delete($"{Api1}/testrun/{{id}}/defect/{{defect}}", r => WithRun(r, run =>
            {
                var defect = r.Data.Issue(r.Route("defect"));
                if (defect == null || !run.Defects.Remove(defect.Key))
                    return Api.NotFound($"The defect {r.Route("defect")} is not linked to the test run.");
                return Results.Ok();
            }));
            Get($"{Api1}/testrun/{{id}}/attachment", r => WithRun(r, run => Api.Json(Api.Array(run.Evidences, r.EvidenceView))));
            Post($"{Api1}/testrun/{{id}}/attachment", r => WithRun(r, run => AddEvidence(r, run.Evidences)));
            Delete($"{Api1}/testrun/{{id}}/attachment/{{attachment}}", r => WithRun(r, run => DeleteEvidence(r, run.Evidences)));
            Get($"{Api1}/testrun/{{id}}/example", r => WithRun(r, run => Api.Json(Examples(r, run))));
            Get($"{Api1}/testrun/{{id}}/step", r => WithRun(r, run => Api.Json(Api.Array(run.Steps, s => r.RunStepView(run, s)))));
            Get($"{Api1}/testrun/{{id}}/step/{{step}}", r => WithStep(r, (run, step) => Api.Json(r.RunStepView(run, step))));
            Put($"{Api1}/testrun/{{id}}/step/{{step}}/status", r => WithStep(r, (run, step) =>
            {
                var status = r.Data.StepStatus(r.Param("status") ?? "");
                if (status == null)
                    return Api.Error(400, $"The status '{r.Param("status")}' is not a valid step status.");
                step.Status = status.Name;
                r.Data.FollowSteps(run, r.User.Name);
                return Results.Ok();
            }));
            Get($"{Api1}/testrun/{{id}}/step/{{step}}/attachment", r => WithStep(r, (run, step) => Api.Json(Api.Array(step.Evidences, r.EvidenceView))));
            Post($"{Api1}/testrun/{{id}}/step/{{step}}/attachment", r => WithStep(r, (run, step) => AddEvidence(r, step.Evidences)));
            Delete($"{Api1}/testrun/{{id}}/step/{{step}}/attachment/{{attachment}}", r => WithStep(r, (run, step) => DeleteEvidence(r, step.Evidences)));
            Put("/rest/raven/1.0/testrun/steps/{step}/comment", r => WithStep(r, (run, step) =>
            {
                step.Comment = Text(r.Body);
                return Results.Ok();
            }));
            Put("/rest/raven/1.0/testrun/steps/{step}/defect", r => WithStep(r, (run, step) => AddStepDefects(r, run, step)));

            Get("/rest/raven/1.0/report/requirementCoverage/overall/mobile", Reports.Coverage);
            Get("/rest/raven/1.0/report/traceability/requirements/mobile", Reports.Traceability);
            Get("/rest/raven/1.0/report/testexecutionreport/testexecutions", Reports.Executions);

            Get("/plugins/servlet/raven/attachment/{id}/{**name}", r => Api.File(r.Data.Attachment(r.RouteInt("id"))));
        }

        /// <summary>Tests by keys or ids (";"-separated) and/or a JQL query; with neither, every test.</summary>
        static IResult Tests(Req r)
        {
            IEnumerable<Issue> tests = r.Data.Issues.Where(i => i.Type == "Test");
            var keys = r.Param("keys");
            if (!string.IsNullOrEmpty(keys))
            {
                var wanted = keys.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(k => r.Data.Issue(k.Trim())?.Key).ToList();
                tests = tests.Where(t => wanted.Contains(t.Key));
            }
            var jql = r.Param("jql");
            if (!string.IsNullOrWhiteSpace(jql))
            {
                try
                {
                    tests = Jql.Parse(jql, r.Data, r.User.Name).Apply(tests);
                }
                catch (JqlException e)
                {
                    return Api.Error(400, e.Message);
                }
            }
            return Api.Json(Api.Array(tests, r.TestView));
        }

        /// <summary>The runs of an execution; with page=N (from 1) one page of 50 (or limit=N).</summary>
        static IResult RunsOfExecution(Req r)
        {
            var exec = r.Data.Issue(r.Route("key"));
            if (exec == null || !r.Data.IsExecution(exec))
                return Api.NotFound($"Test Execution with key {r.Route("key")} not found.");
            var runs = Page(r, r.Data.RunsOf(exec.Key).OrderBy(run => run.Id)).ToList();
            var all = r.Data.RunsOf(exec.Key).OrderBy(run => run.Id).ToList();
            if (r.Param("detailed") == "true")
                return Api.Json(Api.Array(runs, r.RunView));
            return Api.Json(Api.Array(runs, run => new JsonObject
            {
                ["id"] = run.Id, ["status"] = run.Status, ["key"] = run.Test, ["rank"] = all.IndexOf(run) + 1
            }));
        }

        /// <summary>Runs assigned to a user, filtered by project key, version name, environment and final status.</summary>
        static IResult AssignedRuns(Req r)
        {
            string assignee = r.Param("assignee"), project = r.Param("project"), version = r.Param("version"), environment = r.Param("environment"), final = r.Param("final");
            var runs = r.Data.Runs.Where(run =>
            {
                var exec = r.Data.Issue(run.Exec);
                return (string.IsNullOrEmpty(assignee) || string.Equals(run.Assignee, assignee, StringComparison.OrdinalIgnoreCase))
                       && (project == null || string.Equals(exec.Project, project, StringComparison.OrdinalIgnoreCase))
                       && (version == null || exec.FixVersions.Contains(version))
                       && (environment == null || exec.Environments.Contains(environment))
                       && (final == null || r.Data.TestStatus(run.Status).Final.ToString().Equals(final, StringComparison.OrdinalIgnoreCase));
            }).OrderBy(run => run.Id);
            return Api.Json(Api.Array(Page(r, runs), r.RunView));
        }

        static IEnumerable<TestRun> Page(Req r, IEnumerable<TestRun> runs)
        {
            int page = r.IntParam("page", 0), size = r.IntParam("limit", RunPageSize);
            return page >= 1 ? runs.Skip((page - 1) * size).Take(size) : runs;
        }

        static IResult WithRun(Req r, Func<TestRun, IResult> action)
        {
            var run = r.Data.Run(r.RouteInt("id"));
            return run == null ? Api.NotFound($"Test run with id {r.Route("id")} not found.") : action(run);
        }

        /// <summary>A run step by its id (unique over all runs); a run id in the path must be its run's.</summary>
        static IResult WithStep(Req r, Func<TestRun, RunStep, IResult> action)
        {
            var step = r.Data.RunStep(r.RouteInt("step"), out var run);
            if (step == null || (r.Route("id") != null && run.Id != r.RouteInt("id")))
                return Api.NotFound($"Test run step with id {r.Route("step")} not found.");
            return action(run, step);
        }

        /// <summary>A comment body: raw text, or a JSON string.</summary>
        static string Text(string body) => Api.Parse(body) is JsonValue v && v.TryGetValue(out string s) ? s : body;

        static List<string> Keys(string body) =>
            (Api.Parse(body) as JsonArray ?? new JsonArray()).Select(k => k?.ToString()).Where(k => !string.IsNullOrEmpty(k)).ToList();

        static bool CanBeDefect(JiraData data, string key)
        {
            var issue = data.Issue(key);
            return issue != null && (data.DefectTypes.Contains(issue.Type) || data.IsSubtask(issue));
        }

        /// <summary>One entry per key; a refused one has a messageBean. testExecutionKey names the entry's issue.</summary>
        static IResult AddStepDefects(Req r, TestRun run, RunStep step)
        {
            var result = new JsonArray();
            foreach (var key in Keys(r.Body))
            {
                var entry = new JsonObject { ["key"] = key, ["testExecutionKey"] = key };
                if (!CanBeDefect(r.Data, key))
                    entry["messageBean"] = new JsonObject { ["type"] = "ERROR", ["message"] = $"Issue {key} is not a defect and cannot be added." };
                else
                {
                    var issue = r.Data.Issue(key);
                    entry["key"] = issue.Key;
                    entry["testExecutionKey"] = issue.Key;
                    entry["id"] = issue.Id;
                    if (!step.Defects.Contains(issue.Key))
                        step.Defects.Add(issue.Key);
                }
                result.Add(entry);
            }
            return Api.Json(result);
        }

        /// <summary>Stores {"data": base64, "filename", "contentType"} as an evidence.</summary>
        static IResult AddEvidence(Req r, List<Attachment> evidences)
        {
            var body = Api.Parse(r.Body);
            var name = body?["filename"]?.ToString();
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(body?["data"]?.ToString() ?? "");
            }
            catch (FormatException)
            {
                return Api.Error(400, "The evidence data is not valid base64.");
            }
            if (string.IsNullOrWhiteSpace(name))
                return Api.Error(400, "The evidence needs a filename.");
            var evidence = r.Data.NewAttachment(name, body["contentType"]?.ToString(), bytes, r.User.Name);
            evidences.Add(evidence);
            return Api.Json(r.EvidenceView(evidence));
        }

        static IResult DeleteEvidence(Req r, List<Attachment> evidences)
        {
            int removed = evidences.RemoveAll(a => a.Id == r.RouteInt("attachment"));
            return removed == 0 ? Api.NotFound($"Evidence with id {r.Route("attachment")} not found.") : Results.Ok();
        }

        /// <summary>The examples of a Cucumber scenario outline: one per row of its Examples tables.</summary>
        static JsonArray Examples(Req r, TestRun run)
        {
            var test = r.Data.Issue(run.Test);
            var rows = new List<string>();
            bool inExamples = false, header = false;
            foreach (var line in (test.TestType == "Cucumber" ? test.Definition ?? "" : "").Split('\n').Select(l => l.Trim()))
            {
                if (line.StartsWith("Examples:"))
                {
                    inExamples = header = true;
                    continue;
                }
                if (inExamples && line.StartsWith("|"))
                {
                    if (!header)
                        rows.Add("| " + string.Join(" | ", line.Trim('|').Split('|').Select(cell => cell.Trim())) + " |");
                    header = false;
                }
                else if (line.Length > 0)
                    inExamples = false;
            }
            return Api.Array(rows.Select((row, n) => (row, n)), x => new JsonObject
            {
                ["id"] = run.Id * 1000 + x.n + 1, ["rank"] = x.n + 1, ["type"] = "example", ["keyword"] = "Examples",
                ["name"] = x.row, ["duration"] = run.FinishedOn.HasValue && run.StartedOn.HasValue ? $"{(run.FinishedOn - run.StartedOn).Value.TotalSeconds:0} s" : "",
                ["status"] = run.Status
            });
        }
    }
}
