/*
 * Manages the steps of a test run through explicit remote web requests instead of the base
 * repository's generic acquisition paths. Step listing and status updates are passed on to the
 * test run repository, which is resolved from the application container. Creating a defect or a
 * subtask takes two requests: the first creates the issue, and the second links the new issue key
 * to the step through a RunStepDefectUploadRequest. Each method returns false at the first
 * cancellation or failed response, so a caller sees false even when the issue was already created.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Threading;
using Autofac;
using static Autofac.ResolutionExtensions;
using System.Threading.Tasks;
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Implementations.Web.Request;
using XrayCore.Core.Services.Implementations.Web.Response;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Step;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Comment;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Response;
using XrayCore.Core.Services.Interface.Web.Response.Serializer;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Create;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Create;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Evidence;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class RunStepRepository : BaseRepository<string, RunStep, RunStepQueryContext>, IRunStepRepository
    {
        /// <summary>
        /// Resolved from the container when this repository is constructed, so ITestRunRepository
        /// must already be registered by then.
        /// </summary>
        private readonly ITestRunRepository testRepo = App.Container.Resolve<ITestRunRepository>();

        /// <summary>
        /// The base repository keys cached steps by the numeric step Id as a string, for example Id
        /// 42 becomes "42".
        /// </summary>
        protected override string IdFromContent(RunStep content) => content.Id.ToString();

        public Task<RunStep[]> StepsOf(TestRun run) => testRepo.StepsOf(run);

        /// <summary>
        /// Passes a null parent, so the new issue has no parent. Creation must answer exactly 201
        /// Created and linking exactly 200 OK; any other status, including another 2xx code, gives
        /// false.
        /// </summary>
        public async Task<bool> CreateDefect(
            TestRun run, RunStep step, Project project, ProjectVersion version, 
            string summary, string description, IssueType issueType, IssuePriority issuePriority,
            string assigneeKey, string reporterKey, 
            CancellationToken ct = default)
        {
            var request = new CreateJiraIssueRequest(
                project, version, 
                summary, description, issueType, issuePriority, (JiraIssue)null,
                assigneeKey, reporterKey);

            // The second cancellation check comes after the issue exists, so cancelling between
            // the two requests returns false and leaves the created issue unlinked.
            if (ct.IsCancellationRequested) return false;
            var resp = await WebClient.Execute<JiraIssueCreateDTO>(request, ct: ct);
            
            if (resp.StatusCode != System.Net.HttpStatusCode.Created)
            {
                return false;
            }

            var issueKey = resp.Data.IssueKey;
            var addRequest = new RunStepDefectUploadRequest(
                step, new[] { issueKey });

            if (ct.IsCancellationRequested) return false;
            var addResp = await WebClient.Execute(addRequest, ct: ct);

            if (addResp.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Uses the same create-then-link flow as CreateDefect but passes parentIssue. It judges
        /// both responses by IsSuccessful rather than by exact status codes.
        /// </summary>
        public async Task<bool> CreateSubTask(
            TestRun run, RunStep step, Project project, ProjectVersion version, 
            string summary, string description, 
            IssueType issueType, IssuePriority issuePriority,
            JiraIssue parentIssue, string assigneeKey, string reporterKey,
            CancellationToken ct = default)
        {
            var request = new CreateJiraIssueRequest(
                project, version, 
                summary, description, issueType, issuePriority, parentIssue,
                assigneeKey, reporterKey);

            if (ct.IsCancellationRequested) return false;
            var resp = await WebClient.Execute<JiraIssueCreateDTO>(request, ct: ct);

            if (!resp.IsSuccessful) return false;

            var issueKey = resp.Data.IssueKey;

            var addRequest = new RunStepDefectUploadRequest(
                step, new[] { issueKey });

            if (ct.IsCancellationRequested) return false;
            var addResp = await WebClient.Execute(addRequest, ct: ct);

            if (!addResp.IsSuccessful) return false;

            return true;
        }

        /// <summary>
        /// Links existing issues to the step in one request. A null or empty array returns false
        /// before any request is sent.
        /// </summary>
        public async Task<bool> AddSubTask(TestRun run, RunStep step, JiraIssue[] issues, CancellationToken ct = default)
        {
            if (issues == null || issues.Length == 0) return false;

            var keys = issues.Select(issue => issue.Key).ToArray();
            var request = new RunStepDefectUploadRequest(step, keys);

            if (ct.IsCancellationRequested) return false;
            // The response holds one result entry per linked key; an entry whose MessageBean is
            // set counts as rejected.
            var resp = await WebClient.Execute<List<RunStepDefectResultDTO>>(request, ct: ct);

            // Null data, for example from a failed deserialization, returns false instead of
            // reaching the rejection check.
            if (ct.IsCancellationRequested || resp.Data is null) return false;

            var invalidIssues = resp.Data.Where(c => c.MessageBean != null).ToArray();
            // Throws if any entry is rejected or if the result list is empty. For keys A and B
            // with only B rejected, the exception carries B's TestExecutionKey; for an empty list
            // it carries an empty array.
            if (invalidIssues.Any() || !resp.Data.Any())
            {
                var unaddedKeys = invalidIssues.Select(c => c.TestExecutionKey).ToArray();
                throw new InvalidDefectTypeException(unaddedKeys);
            }
                
            return resp.IsSuccessful;
        }

        /// <summary>
        /// Returns true only when the delete request answers exactly 200 OK.
        /// </summary>
        public async Task<bool> DeleteEvidence(
            TestRun run, RunStep step, RunFileAttachment evidence,
            CancellationToken ct = default)
        {
            var request = new RunStepEvidencesDeleteRequest(run, step, evidence);

            if (ct.IsCancellationRequested) return false;
            var resp = await WebClient.Execute(request, ct: ct);

            if (resp.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Takes no cancellation token. Null response data yields an empty array, and otherwise
        /// each DTO is mapped in order through RunFileAttachment.FromDTO.
        /// </summary>
        public async Task<RunFileAttachment[]> EvidencesOf(
            TestRun run, RunStep step)
        {
            var request = new RunStepEvidencesRequest(run, step);
            var resp = await WebClient.Execute<List<RunEvidenceDTO>>(request);
            var evidsDTO = resp.Data;
            if (evidsDTO is null) return Array.Empty<RunFileAttachment>();

            return evidsDTO.Select(RunFileAttachment.FromDTO)
                .ToArray();
        }
       
        /// <summary>
        /// No cancellation pre-check here; the token goes only to Execute, and success is judged by
        /// IsSuccessful.
        /// </summary>
        public async Task<bool> UpdateComment(RunStep step, string comment,  CancellationToken ct = default)
        {
            var request = new RunStepCommentUploadRequest(step, comment);
            var resp = await WebClient.Execute(request, ct: ct);

            return resp.IsSuccessful;
        }

        public Task<bool> UpdateStepStatus(
            TestRun run, RunStep step, TestStatus status, CancellationToken ct = default) 
                => testRepo.UpdateStepStatus(run, step, status, ct);

        /// <summary>
        /// base64Data must already be encoded. The request constructor takes contentType before
        /// base64Data, the reverse of this method's parameter order.
        /// </summary>
        public async Task<bool> UploadEvidence(
            TestRun run, RunStep step, string fileName, string base64Data, 
            string contentType, CancellationToken ct = default)
        {
            var request = new RunStepEvidencesUploadRequest(run, step, fileName, contentType, base64Data);

            if (ct.IsCancellationRequested) return false;
            var resp = await WebClient.Execute(request, ct: ct);

            if (resp.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Steps are loaded through StepsOf and Get, not through the base repository's acquire,
        /// range or search paths.
        /// </summary>
        protected override Task<RepoResponse<RunStep[]>> RemoteAcquireAllData(
            RunStepQueryContext context = null, CancellationToken ct = default)
        {
            // Should not execute
            return new Task<RepoResponse<RunStep[]>>((Func<RepoResponse<RunStep[]>>)null);
        }

        protected override Task<RepoResponse<RunStep[]>> RemoteAcquireBulkData(
            string[] ids, CancellationToken ct = default)
        {
            // Should not execute
            return new Task<RepoResponse<RunStep[]>>((Func<RepoResponse<RunStep[]>>)null);
        }

        protected override Task<RepoResponse<RunStep>> RemoteAcquireData(
            string id, CancellationToken ct = default)
        {
            // Should not execute
            return new Task<RepoResponse<RunStep>>((Func<RepoResponse<RunStep>>)null);
        }

        protected override Task<RepoResponse<RunStep[]>> RemoteAcquireDataRange(
            RangeDetails range,
            RunStepQueryContext context = null, CancellationToken ct = default)
        {
            // Should not execute
            return new Task<RepoResponse<RunStep[]>>((Func<RepoResponse<RunStep[]>>)null);
        }

        /// <summary>
        /// Only step.Id is used, so the passed step may be stale.
        /// </summary>
        public async Task<RunStep> Get(TestRun run, RunStep step, CancellationToken ct = default)
            => await Get(run, step.Id, ct);

        /// <summary>
        /// Requests one step by run id and step id, then hands whatever data comes back to
        /// RunStep.FromDTO.
        /// </summary>
        public async Task<RunStep> Get(TestRun run, int stepId, CancellationToken ct = default)
        {
            var request = new StepRequest(run.Id, stepId);
            var resp = await WebClient.Execute<RunStepDTO>(request);
            var stepDto = resp.Data;

            return RunStep.FromDTO(stepDto);
        }

        /// <summary>
        /// Text filtering and search over steps are not supported, and reaching them throws
        /// NotSupportedException.
        /// </summary>
        protected override bool AcceptContentByConstraint(RunStep content, string textConstraint)
        {
            throw new NotSupportedException();
        }

        protected override Task<RepoResponse<RunStep[]>> RemoteSearchData(
            RangeDetails range, RunStepQueryContext context,
            string searchConstraint, CancellationToken ct = default)
        {
            throw new NotSupportedException();
        }
    }
}
