/*
 * Operations on the steps of a test run. Most take both the run and the step, but UpdateComment
 * takes the step alone. Reads return a step, found by object or by numeric id, or the run's steps,
 * or a step's evidence files. Writes update a step's status or comment, upload evidence as base64
 * text with a file name and content type, and delete evidence. They also link issues by creating a
 * defect, creating a sub-task under a parent issue, or adding existing issues. Writes return a
 * bool task and take an optional cancellation token; StepsOf and EvidencesOf take none.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface IRunStepRepository
    {
        Task<RunStep> Get(TestRun run, RunStep step, CancellationToken ct = default(CancellationToken));

        Task<RunStep> Get(TestRun run, int stepId, CancellationToken ct = default(CancellationToken));

        Task<RunStep[]> StepsOf(TestRun run);

        Task<RunFileAttachment[]> EvidencesOf(TestRun run, RunStep step);

        Task<bool> UpdateStepStatus(TestRun run, RunStep step, TestStatus status,
            CancellationToken ct = default(CancellationToken));

        Task<bool> UploadEvidence(TestRun run, RunStep step, string fileName, string base64Data, string contentType,
            CancellationToken ct = default(CancellationToken));

        Task<bool> DeleteEvidence(TestRun run, RunStep step, RunFileAttachment evidence,
            CancellationToken ct = default(CancellationToken));

        Task<bool> UpdateComment(RunStep step, string comment, CancellationToken ct = default(CancellationToken));

        Task<bool> CreateDefect(TestRun run, RunStep step, Project project, ProjectVersion version, string summary,
            string description, IssueType issueType, IssuePriority issuePriority, string assigneeKey, string reporterKey,
            CancellationToken ct = default(CancellationToken));

        Task<bool> CreateSubTask(TestRun run, RunStep step, Project project, ProjectVersion version, string summary,
            string description, IssueType issueType, IssuePriority issuePriority, JiraIssue parentIssue,
            string assigneeKey, string reporterKey,
            CancellationToken ct = default(CancellationToken));

        Task<bool> AddSubTask(TestRun run, RunStep step, JiraIssue[] issues, CancellationToken ct = default(CancellationToken));
    }
}
