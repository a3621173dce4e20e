/*
 * String-keyed test run repository that lists runs and edits single runs. RunsOf returns an
 * execution's runs bounded by RangeDetails, with an optional query context and a withDetail flag
 * that defaults to false. CommentOf, StepsOf, DefectsOf and EvidencesOf read parts of one run and
 * take no cancellation token. The write calls change run or step status and comment text, and
 * upload evidence as base64 data with a name and content type. They also delete evidence and link
 * issues by creating a defect, creating a sub-task under a parent issue, or adding existing
 * issues. Writes return bool tasks and accept a cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface ITestRunRepository : IRepository<string, TestRun, TestRunQueryContext>
    {
        Task<TestRun[]> RunsOf(TestExecution execution, RangeDetails range, TestRunQueryContext context = null, bool withDetail = false,
            CancellationToken ct = default(CancellationToken));

        Task<RunComment> CommentOf(TestRun run);

        Task<RunStep[]> StepsOf(TestRun run);

        Task<RunDefect[]> DefectsOf(TestRun run);

        Task<RunFileAttachment[]> EvidencesOf(TestRun run);

        Task<bool> UpdateRunStatus(TestRun run, TestStatus status, CancellationToken ct = default(CancellationToken));

        Task<bool> UpdateStepStatus(TestRun run, RunStep step, TestStatus status,
            CancellationToken ct = default(CancellationToken));

        Task<bool> UploadEvidence(TestRun testRun, string fileName, string base64Data, string contentType,
            CancellationToken ct = default(CancellationToken));

        Task<bool> DeleteEvidence(TestRun testRun, RunFileAttachment evidence,
            CancellationToken ct = default(CancellationToken));

        Task<bool> UpdateComment(TestRun testRun, string comment, CancellationToken ct = default(CancellationToken));

        Task<bool> CreateDefect(TestRun run, Project project, ProjectVersion version, string summary,
            string description,
            IssueType issueType, IssuePriority issuePriority, string assigneeKey, string reporterKey,
            CancellationToken ct = default(CancellationToken));

        Task<bool> CreateSubTask(TestRun run, Project project, ProjectVersion version, string summary,
            string description,
            IssueType issueType, IssuePriority issuePriority, JiraIssue parentIssue,
            string assigneeKey, string reporterKey,
            CancellationToken ct = default(CancellationToken));

        Task<bool> AddSubTask(TestRun run, JiraIssue[] issues, CancellationToken ct = default(CancellationToken));
    }
}
