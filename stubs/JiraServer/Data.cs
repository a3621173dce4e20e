// Stand-in for a Jira Server with the test-management plug-in (written for this app's tests and tries): its in-memory data, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace JiraServer
{
    public class User
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
    }

    public class ProjectVersion
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Released { get; set; }
        public bool Archived { get; set; }
    }

    public class Component
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class Project
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Lead { get; set; }
        public List<ProjectVersion> Versions { get; set; } = new List<ProjectVersion>();
        public List<Component> Components { get; set; } = new List<Component>();
    }

    public class IssueType
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Subtask { get; set; }
    }

    public class Priority
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
    }

    public class Status
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        /// <summary>Status category key: new, indeterminate or done.</summary>
        public string Category { get; set; }
    }

    public class Resolution
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class Field
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Items { get; set; }
        /// <summary>Custom field type key; null for system fields.</summary>
        public string Custom { get; set; }
    }

    /// <summary>A test status or a step status of the plug-in.</summary>
    public class TestStatus
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public bool Final { get; set; }
        /// <summary>OK, NOK, NOTRUN or UNKNOWN: what a test in this status means for its requirement.</summary>
        public string RequirementStatus { get; set; }
    }

    public class Attachment
    {
        public int Id { get; set; }
        public string FileName { get; set; }
        public string MimeType { get; set; }
        public string Author { get; set; }
        public DateTime Created { get; set; }
        /// <summary>Seed only: the content as text or as base64.</summary>
        public string Text { get; set; }
        public string Base64 { get; set; }
        public byte[] Bytes { get; set; }
    }

    public class TestStep
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public string Action { get; set; }
        public string Data { get; set; }
        public string Result { get; set; }
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();
    }

    public class Issue
    {
        public int Id { get; set; }
        public string Key { get; set; }
        public string Project { get; set; }
        public string Type { get; set; }
        public string Summary { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// New issues start in the fixed status "Open" in this stub, while Jira takes the first
        /// status from the workflow of the issue's project and type.
        /// </summary>
        public string Status { get; set; } = "Open";
        public string Resolution { get; set; }
        /// <summary>
        /// Priority defaults to the fixed name "Medium" in this stub, while Jira takes the default
        /// priority from the project's priority settings.
        /// </summary>
        public string Priority { get; set; } = "Medium";
        public string Assignee { get; set; }
        public string Reporter { get; set; }
        public DateTime Created { get; set; }
        public DateTime Updated { get; set; }
        public List<string> FixVersions { get; set; } = new List<string>();
        public List<string> Components { get; set; } = new List<string>();
        /// <summary>Test executions: the "Test Environments" custom field.</summary>
        public List<string> Environments { get; set; } = new List<string>();
        public List<Attachment> Attachments { get; set; } = new List<Attachment>();
        /// <summary>Sub-tasks and sub test executions: the parent issue key.</summary>
        public string Parent { get; set; }
        /// <summary>Tests: Manual, Cucumber or Generic; pre-conditions: their type too.</summary>
        public string TestType { get; set; }
        /// <summary>Cucumber scenario, generic test definition, or a pre-condition's condition.</summary>
        public string Definition { get; set; }
        public List<TestStep> Steps { get; set; } = new List<TestStep>();
        /// <summary>Tests: keys of their pre-conditions.</summary>
        public List<string> Preconditions { get; set; } = new List<string>();
        /// <summary>Tests: keys of the requirements they cover.</summary>
        public List<string> Requirements { get; set; } = new List<string>();
        /// <summary>Test plans: keys of their tests and of their test executions.</summary>
        public List<string> Tests { get; set; } = new List<string>();
        public List<string> Executions { get; set; } = new List<string>();
    }

    public class RunStep
    {
        public int Id { get; set; }
        public int Index { get; set; }
        public string Status { get; set; }
        public string Comment { get; set; }
        public string ActualResult { get; set; }
        public List<string> Defects { get; set; } = new List<string>();
        public List<Attachment> Evidences { get; set; } = new List<Attachment>();
    }

    public class TestRun
    {
        public int Id { get; set; }
        public string Exec { get; set; }
        public string Test { get; set; }
        public string Status { get; set; } = "TODO";
        public string Assignee { get; set; }
        public string ExecutedBy { get; set; }
        public DateTime? StartedOn { get; set; }
        public DateTime? FinishedOn { get; set; }
        public string Comment { get; set; }
        public List<string> Defects { get; set; } = new List<string>();
        public List<Attachment> Evidences { get; set; } = new List<Attachment>();
        public List<RunStep> Steps { get; set; } = new List<RunStep>();
    }

    /// <summary>Seed only: generated items, so that lists run past one page.</summary>
    public class BulkSeed
    {
        public string Project { get; set; }
        public int Tests { get; set; }
        public string Execution { get; set; }
        public string FixVersion { get; set; }
        public string Environment { get; set; }
        public string Assignee { get; set; }
    }

    /// <summary>
    /// Everything the server knows. Requests change it while the server runs; tests read it to see
    /// what the app changed. Lock on this object when reading it while requests may be running.
    /// </summary>
    public class JiraData
    {
        public string ConsumerKey { get; set; }
        public string XrayVersion { get; set; }
        public DateTime Epoch { get; set; }
        public List<User> Users { get; set; } = new List<User>();
        public List<Project> Projects { get; set; } = new List<Project>();
        public List<IssueType> IssueTypes { get; set; } = new List<IssueType>();
        public List<Priority> Priorities { get; set; } = new List<Priority>();
        public List<Status> Statuses { get; set; } = new List<Status>();
        public List<Resolution> Resolutions { get; set; } = new List<Resolution>();
        public List<Field> Fields { get; set; } = new List<Field>();
        public List<TestStatus> TestStatuses { get; set; } = new List<TestStatus>();
        public List<TestStatus> StepStatuses { get; set; } = new List<TestStatus>();
        public List<string> Environments { get; set; } = new List<string>();
        public List<string> RequirementTypes { get; set; } = new List<string>();
        public List<string> DefectTypes { get; set; } = new List<string>();
        public List<Issue> Issues { get; set; } = new List<Issue>();
        public List<TestRun> Runs { get; set; } = new List<TestRun>();
        public BulkSeed Bulk { get; set; }

        int lastIssueId = 10000, lastRunId, lastStepId, lastAttachmentId;

        public static JiraData Load(string path = null)
        {
            path ??= Path.Combine(Path.GetDirectoryName(typeof(JiraData).Assembly.Location), "seed.json");
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip };
            var data = JsonSerializer.Deserialize<JiraData>(File.ReadAllText(path), options);
            data.Prepare();
            return data;
        }

        void Prepare()
        {
            if (Bulk != null)
                Generate(Bulk);
            foreach (var issue in Issues)
            {
                issue.Id = ++lastIssueId;
                if (issue.Created == default)
                    issue.Created = Epoch.AddHours(issue.Id - 10000);
                if (issue.Updated == default)
                    issue.Updated = issue.Created;
                issue.Project ??= issue.Key.Split('-')[0];
                issue.Reporter ??= Projects.First(p => p.Key == issue.Project).Lead;
                foreach (var a in issue.Attachments)
                    PrepareAttachment(a, issue.Reporter, issue.Created);
                int index = 0;
                foreach (var step in issue.Steps)
                {
                    step.Id = ++lastStepId;
                    step.Index = ++index;
                    foreach (var a in step.Attachments)
                        PrepareAttachment(a, issue.Reporter, issue.Created);
                }
            }
            foreach (var run in Runs)
            {
                run.Id = ++lastRunId;
                var exec = Issue(run.Exec);
                run.Assignee ??= exec.Assignee;
                if (run.Status != "TODO")
                {
                    run.ExecutedBy ??= run.Assignee;
                    run.StartedOn ??= exec.Created.AddHours(1);
                    if (TestStatus(run.Status).Final)
                        run.FinishedOn ??= run.StartedOn.Value.AddMinutes(10 + run.Id % 50);
                }
                foreach (var a in run.Evidences)
                    PrepareAttachment(a, run.ExecutedBy ?? run.Assignee, run.StartedOn ?? exec.Created);
                var testSteps = Issue(run.Test).Steps;
                var steps = new List<RunStep>();
                for (int i = 0; i < testSteps.Count; i++)
                {
                    // Steps not given in the seed follow the run's status where that is a step status.
                    var step = i < run.Steps.Count ? run.Steps[i] : new RunStep();
                    step.Id = ++lastStepId;
                    step.Index = testSteps[i].Index;
                    step.Status ??= StepStatus(run.Status) != null ? run.Status : "TODO";
                    foreach (var a in step.Evidences)
                        PrepareAttachment(a, run.ExecutedBy ?? run.Assignee, run.StartedOn ?? exec.Created);
                    steps.Add(step);
                }
                run.Steps = steps;
            }
        }

        /// <summary>Adds the bulk tests and one execution holding a run of each.</summary>
        void Generate(BulkSeed bulk)
        {
            int number = Issues.Where(i => i.Key.StartsWith(bulk.Project + "-")).Max(i => int.Parse(i.Key.Split('-')[1]));
            var statuses = new[] { "TODO", "PASS", "TODO", "FAIL", "TODO", "EXECUTING", "TODO", "PASS", "ABORTED" };
            var exec = new Issue
            {
                Key = $"{bulk.Project}-{number + bulk.Tests + 1}", Type = "Test Execution", Summary = bulk.Execution,
                Assignee = bulk.Assignee, FixVersions = { bulk.FixVersion }, Environments = { bulk.Environment },
                Description = "Generated regression run."
            };
            for (int i = 1; i <= bulk.Tests; i++)
            {
                var key = $"{bulk.Project}-{number + i}";
                Issues.Add(new Issue
                {
                    Key = key, Type = "Test", TestType = "Manual", Summary = $"Regression check {i:00}",
                    Description = $"Generated regression test number {i}.", FixVersions = { bulk.FixVersion },
                    Priority = i % 3 == 0 ? "High" : "Medium",
                    Steps = { new TestStep { Action = $"Run regression check {i}", Data = $"input {i}", Result = "The check passes" } }
                });
                Runs.Add(new TestRun { Exec = exec.Key, Test = key, Status = statuses[i % statuses.Length] });
            }
            Issues.Add(exec);
        }

        void PrepareAttachment(Attachment a, string author, DateTime created)
        {
            a.Id = ++lastAttachmentId;
            a.Author ??= author;
            if (a.Created == default)
                a.Created = created;
            a.Bytes ??= a.Base64 != null ? Convert.FromBase64String(a.Base64) : Encoding.UTF8.GetBytes(a.Text ?? "");
            a.Text = null;
            a.Base64 = null;
            a.MimeType ??= MimeOf(a.FileName);
        }

        /// <summary>
        /// Only six extensions map to a type here, and any other name gives
        /// application/octet-stream, whereas Jira knows many more file types, such as .gif or .pdf.
        /// </summary>
        public static string MimeOf(string fileName)
        {
            switch (Path.GetExtension(fileName ?? "").ToLowerInvariant())
            {
                case ".png": return "image/png";
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".txt":
                case ".log": return "text/plain";
                case ".json": return "application/json";
                default: return "application/octet-stream";
            }
        }

        #region Look-ups

        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);

        public User User(string name) => Users.FirstOrDefault(u => Same(u.Name, name));

        public Issue Issue(string keyOrId) => Issues.FirstOrDefault(i => Same(i.Key, keyOrId) || i.Id.ToString() == keyOrId);

        public TestRun Run(int id) => Runs.FirstOrDefault(r => r.Id == id);

        public Project Project(string keyIdOrName) =>
            Projects.FirstOrDefault(p => Same(p.Key, keyIdOrName) || p.Id.ToString() == keyIdOrName || Same(p.Name, keyIdOrName));

        public IssueType IssueType(string nameOrId) => IssueTypes.FirstOrDefault(t => Same(t.Name, nameOrId) || t.Id.ToString() == nameOrId);

        public Priority Priority(string nameOrId) => Priorities.FirstOrDefault(p => Same(p.Name, nameOrId) || p.Id.ToString() == nameOrId);

        public Status Status(string nameOrId) => Statuses.FirstOrDefault(s => Same(s.Name, nameOrId) || s.Id.ToString() == nameOrId);

        public Resolution Resolution(string nameOrId) => Resolutions.FirstOrDefault(r => Same(r.Name, nameOrId) || r.Id.ToString() == nameOrId);

        public TestStatus TestStatus(string name) => TestStatuses.FirstOrDefault(s => Same(s.Name, name));

        public TestStatus StepStatus(string name) => StepStatuses.FirstOrDefault(s => Same(s.Name, name));

        public Field FieldNamed(string name) => Fields.FirstOrDefault(f => Same(f.Name, name));

        public ProjectVersion Version(string projectKey, string nameOrId) =>
            Project(projectKey)?.Versions.FirstOrDefault(v => Same(v.Name, nameOrId) || v.Id.ToString() == nameOrId);

        public ProjectVersion VersionById(int id) => Projects.SelectMany(p => p.Versions).FirstOrDefault(v => v.Id == id);

        public Project ProjectOfVersion(int id) => Projects.FirstOrDefault(p => p.Versions.Any(v => v.Id == id));

        public RunStep RunStep(int id, out TestRun run)
        {
            run = Runs.FirstOrDefault(r => r.Steps.Any(s => s.Id == id));
            return run?.Steps.First(s => s.Id == id);
        }

        /// <summary>Every stored file: issue attachments, test step attachments and evidences.</summary>
        public IEnumerable<Attachment> AllAttachments() =>
            Issues.SelectMany(i => i.Attachments.Concat(i.Steps.SelectMany(s => s.Attachments)))
                  .Concat(Runs.SelectMany(r => r.Evidences.Concat(r.Steps.SelectMany(s => s.Evidences))));

        public Attachment Attachment(int id) => AllAttachments().FirstOrDefault(a => a.Id == id);

        public bool IsSubtask(Issue issue) => IssueType(issue.Type)?.Subtask == true;

        public bool IsExecution(Issue issue) => issue.Type == "Test Execution" || issue.Type == "Sub Test Execution";

        #endregion

        #region Changes

        public Issue CreateIssue(Issue issue)
        {
            // The new key's number is the highest number now in the project plus one (PRJ-7 as the
            // highest gives PRJ-8), whereas Jira keeps a counter per project and never gives out a
            // number again, even after its issue is gone.
            int number = Issues.Where(i => i.Project == issue.Project).Select(i => int.Parse(i.Key.Split('-')[1])).DefaultIfEmpty(0).Max();
            issue.Id = ++lastIssueId;
            issue.Key = $"{issue.Project}-{number + 1}";
            issue.Created = issue.Updated = DateTime.UtcNow;
            Issues.Add(issue);
            return issue;
        }

        public Attachment NewAttachment(string fileName, string mimeType, byte[] bytes, string author) =>
            new Attachment { Id = ++lastAttachmentId, FileName = fileName, MimeType = mimeType ?? MimeOf(fileName), Bytes = bytes, Author = author, Created = DateTime.UtcNow };

        /// <summary>Sets a run's status as the plug-in does: the start, finish and executor follow it.</summary>
        public void SetRunStatus(TestRun run, string status, string user)
        {
            run.Status = status;
            if (status == "TODO")
            {
                run.StartedOn = run.FinishedOn = null;
                run.ExecutedBy = null;
                return;
            }
            run.ExecutedBy = user;
            run.StartedOn ??= DateTime.UtcNow;
            run.FinishedOn = TestStatus(status).Final ? DateTime.UtcNow : null;
        }

        /// <summary>After a step changed: any failed step fails the run, all passed passes it, else it is executing.</summary>
        public void FollowSteps(TestRun run, string user)
        {
            string status;
            if (run.Steps.Any(s => s.Status == "FAIL"))
                status = "FAIL";
            else if (run.Steps.All(s => s.Status == "PASS"))
                status = "PASS";
            else if (run.Steps.Any(s => s.Status != "TODO"))
                status = "EXECUTING";
            else
                status = "TODO";
            if (status != run.Status)
                SetRunStatus(run, status, user);
        }

        #endregion

        #region Coverage

        public IEnumerable<TestRun> RunsOf(string execKey) => Runs.Where(r => Same(r.Exec, execKey));

        public IEnumerable<Issue> TestsCovering(Issue requirement) =>
            Issues.Where(i => i.Type == "Test" && i.Requirements.Contains(requirement.Key));

        public bool IsRequirement(Issue issue) => RequirementTypes.Contains(issue.Type);

        /// <summary>
        /// The executions a report or coverage function looks at: those of a test plan or of a
        /// version (by name or id), in an environment ("__NULL__" for none; null, "" or "-1" for any).
        /// </summary>
        public Func<TestRun, bool> Scope(string planKey, string version, string environment)
        {
            var plan = planKey != null ? Issue(planKey) : null;
            return run =>
            {
                var exec = Issue(run.Exec);
                if (planKey != null && (plan == null || !plan.Executions.Contains(exec.Key)))
                    return false;
                if (!string.IsNullOrEmpty(version) && !exec.FixVersions.Any(v => Same(v, version) || Version(exec.Project, v)?.Id.ToString() == version))
                    return false;
                if (environment == "__NULL__")
                    return exec.Environments.Count == 0;
                if (!string.IsNullOrEmpty(environment) && environment != "-1")
                    return exec.Environments.Any(e => Same(e, environment));
                return true;
            };
        }

        /// <summary>The latest run of the test in scope (the one finished last, then the newest).</summary>
        public TestRun LatestRun(Issue test, Func<TestRun, bool> scope) =>
            Runs.Where(r => r.Test == test.Key && scope(r))
                .OrderBy(r => r.FinishedOn ?? r.StartedOn ?? DateTime.MinValue).ThenBy(r => r.Id).LastOrDefault();

        public string TestStatusIn(Issue test, Func<TestRun, bool> scope) => LatestRun(test, scope)?.Status ?? "TODO";

        /// <summary>OK, NOK, NOTRUN, UNKNOWN or UNCOVERED for a requirement in scope.</summary>
        public string RequirementStatus(Issue requirement, Func<TestRun, bool> scope, Issue plan = null)
        {
            // With a test plan only the plan's tests count.
            var states = TestsCovering(requirement).Where(t => plan == null || plan.Tests.Contains(t.Key)).Select(t => TestStatus(TestStatusIn(t, scope))?.RequirementStatus ?? "UNKNOWN").ToList();
            if (states.Count == 0)
                return "UNCOVERED";
            foreach (var s in new[] { "NOK", "NOTRUN", "UNKNOWN" })
                if (states.Contains(s))
                    return s;
            return "OK";
        }

        #endregion
    }
}
