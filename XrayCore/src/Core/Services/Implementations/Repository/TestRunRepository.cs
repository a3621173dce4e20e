/*
 * Fetches Xray test runs for a generic repository base and turns TestRunDTO payloads from
 * WebClient into TestRun objects that each carry their Test. Each load path collects the run DTOs
 * first. It then resolves their test keys in one batch through TestsOf on the test repository,
 * joins each run to its test by key, and applies the optional TestRunQueryContext filter. The
 * base-class overrides supply paged, single, bulk and range loads. The public methods read a run's
 * comment, steps, defects and evidences, and push status, step, evidence, comment and defect
 * changes, reporting success as a bool. Run ids travel as strings and are parsed back to integers
 * for requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Web.Response;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Jira.Issue.Create;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Comment;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Defect;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Evidence;
using XrayCore.Core.Services.Implementations.Web.Request.Data.TestRun.Step;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Create;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Comment;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Evidence;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Relational;

namespace XrayCore.Core.Services.Implementations.Repository
{
    /// <summary>
    /// Generic arguments: string keys, TestRun content, and TestRunQueryContext as the query and
    /// filter context handed to the list overrides.
    /// </summary>
    public class TestRunRepository : BaseRepository<string, TestRun, TestRunQueryContext>, ITestRunRepository
    {
        /// <summary>
        /// Collaborators are resolved from App.Container in field initializers, so the container
        /// must be built before a TestRunRepository is created.
        /// </summary>
        private readonly IUserService UserService = App.Container.Resolve<IUserService>();
        private readonly ITestExecutionRepository execRepo = App.Container.Resolve<ITestExecutionRepository>();
        private readonly ITestRepository testRepo = App.Container.Resolve<ITestRepository>();


        protected override string IdFromContent(TestRun content)
        {
            // Produces the decimal string that RemoteAcquireData and RemoteAcquireBulkData parse
            // back with int.Parse, so ids must round-trip as integers.
            return content.Id.ToString();
        }

        protected override bool AcceptContentByConstraint(TestRun content, string textConstraint)
        {
            // Text matching is left entirely to TestRun.MatchString; this repository adds no rules
            // of its own.
            return content.MatchString(textConstraint);
        }

        protected override Task<RepoResponse<TestRun[]>> RemoteSearchData(RangeDetails range, TestRunQueryContext context, string searchConstraint, CancellationToken ct = default)
        {
            // Completes at once with an empty array and sends no request, so remote search yields
            // no runs whatever the range, context or constraint.
            return Task.FromResult(new RepoResponse<TestRun[]>(new TestRun[] { }));
        }

        protected override async Task<RepoResponse<TestRun[]>> RemoteAcquireAllData(TestRunQueryContext context = null, CancellationToken ct = default)
        {
            // TestRunsRequest pages are numbered from 1.
            int initialPageIndex = 1;
            int pageIndex = initialPageIndex;

            string key = UserService.Key;

            var r = new TestRunsRequest(
                                key,
                                context?.Project,
                                context?.Version,
                                null,
                                pageIndex,
                                context?.IsFinal
                                );
            var response = await WebClient.Execute<List<TestRunDTO>>(r, ct: ct);

            if (ct.IsCancellationRequested)
                return new RepoResponse<TestRun[]>(new TestRun[] { });

            var dtos = response?.Data;

            if (dtos == null)
                return new RepoResponse<TestRun[]>();

            // allDtos accumulates every page in the order the pages were requested.
            var allDtos = new List<TestRunDTO>(dtos);

            //If we got the maximum amount of dtos (since this means there might be more, and we didnt
            // request all)
            int maxCapacity = dtos.Count;
            // Page 2 is requested whatever the first page's size, even when that page was short or
            // empty.
            pageIndex++;

            r = new TestRunsRequest(
                        key,
                        context?.Project,
                        context?.Version,
                        null,
                        pageIndex,
                        context?.IsFinal
                        );
            response = await WebClient.Execute<List<TestRunDTO>>(r, ct: ct);

            if (ct.IsCancellationRequested)
                return new RepoResponse<TestRun[]>(new TestRun[] { });

            var cur = response.Data;
            dtos = cur;

            // An empty or absent second page ends paging with the first page only.
            if (cur != null && dtos.Count != 0)
            {
                allDtos.AddRange(dtos);

                // With a first page of 50, later pages of 50, 50 and 12 keep the loop going
                // through page 4 and collect 162 runs; a second page of 30 stops right here with
                // 80.
                if (dtos.Count == maxCapacity)
                {
                    bool requestMore = true;
                    while (requestMore)
                    {
                        pageIndex++;
                        try
                        {
                            r = new TestRunsRequest(
                            key,
                            context?.Project,
                            context?.Version,
                            null,
                            pageIndex,
                            context?.IsFinal);

                            response = await WebClient.Execute<List<TestRunDTO>>(r, ct: ct);
                            // Cancellation is raised as an exception so that the catch below
                            // handles it the same way as a failed request.
                            ct.ThrowIfCancellationRequested();

                            dtos = response.Data;
                            allDtos.AddRange(dtos);

                            if (dtos.Count != maxCapacity)
                                requestMore = false;
                        }
                        catch
                        {
                            // Any exception ends paging and keeps the pages gathered so far,
                            // unless cancellation was requested; in that case the list is emptied
                            // and the method goes on to return no runs.
                            if (ct.IsCancellationRequested)
                                allDtos.Clear();

                            requestMore = false;
                        }
                    }
                }
            }

            // All test keys go to TestsOf in one batch, and the dictionary lookup below expects
            // every run's test key to be among the returned tests.
            var testKeys = allDtos.Select(runDTO => runDTO.TestKey).ToArray();
            var tests = await TestsOf(ct, testKeys);
            var testMap = tests.ToDictionary(test => test.Key, test => test);

            // A null context keeps every run; otherwise AcceptContent decides, after each run has
            // been paired with its Test.
            var runs = allDtos.Select(runDTO =>
                       TestRun.FromDTO(runDTO, testMap[runDTO.TestKey]
                       )).Where(testRun => context?.AcceptContent(testRun) ?? true).ToArray();

            return new RepoResponse<TestRun[]>(runs);
        }

        protected override async Task<RepoResponse<TestRun>> RemoteAcquireData(string id, CancellationToken ct = default)
        {
            // int.Parse needs a decimal integer id and throws FormatException otherwise, before
            // any cancellation check.
            var request = new TestRunRequest(int.Parse(id));

            if (ct.IsCancellationRequested)
                return new RepoResponse<TestRun>();

            var answer = await WebClient.Execute<TestRunDTO>(request, ct: ct);

            // Cancellation or a non-success status gives a response built without data.
            if (ct.IsCancellationRequested || !answer.IsSuccessful)
                return new RepoResponse<TestRun>();


            var dto = answer?.Data;

            // TestsOf receives the single test key and the first returned test is attached; a null
            // payload gives a response holding null.
            var tests = dto == null ? null : await TestsOf(ct, dto.TestKey);
            var runResponse = dto == null ? null :
            TestRun.FromDTO(dto, tests[0]);

            return new RepoResponse<TestRun>(runResponse);
        }

        protected override async Task<RepoResponse<TestRun[]>> RemoteAcquireBulkData(string[] ids, CancellationToken ct = default)
        {
            if (ids == null || ids.Length == 0)
                return new RepoResponse<TestRun[]>(new TestRun[] { });

            var answer = new List<TestRun>(ids.Length);

            // At most four run requests are in flight at once: the loop takes a slot before
            // launching each task, and every task hands it back.
            const int semaphoreCap = 4;
            SemaphoreSlim concurrencySemaphore = new SemaphoreSlim(semaphoreCap);

            using (concurrencySemaphore)
            {
                var runsdtos = new List<TestRunDTO>(ids.Length);
                var tasks = new List<Task>();

                foreach (string id in ids)
                {
                    // Wait blocks the calling thread synchronously until a slot frees.
                    concurrencySemaphore.Wait();
                    // On cancellation the slot just taken is returned and no further ids are
                    // launched.
                    if (ct.IsCancellationRequested)
                    {
                        concurrencySemaphore.Release();
                        break;
                    }

                    tasks.Add(
                        Task.Run(async () =>
                    {
                        if (ct.IsCancellationRequested)
                        {
                            concurrencySemaphore.Release();
                            return;
                        }

                        try
                        {
                            var request = new TestRunRequest(int.Parse(id));

                            // If this call throws, the slot is still released below and the
                            // exception surfaces from Task.WaitAll.
                            var response = await WebClient.Execute<TestRunDTO>(request, ct: ct);
                            var dto = response?.Data;

                            if (dto != null)
                            {
                                // Tasks finish in any order, so the shared list is locked and ends
                                // up in completion order rather than in the order of ids; ids
                                // whose response has no data are dropped.
                                lock (runsdtos)
                                    runsdtos.Add(dto);
                            }
                        }
                        finally
                        {
                            concurrencySemaphore.Release();
                        }
                    }, ct)
                    );
                }

                // Every launched task must finish before tests are resolved, so the join sees the
                // full set of DTOs.
                Task.WaitAll(tasks.ToArray());

                if (!(ct.IsCancellationRequested))
                {
                    // One TestsOf call resolves the tests of all collected runs together.
                    var testKeys = runsdtos.Select(dto => (dto.TestKey)).ToArray();
                    var tests = await TestsOf(ct, testKeys);
                    var testMap = tests.ToDictionary(test => test.Key, test => test);

                    TestRun[] runs = runsdtos?.Select(runDTO =>
                       TestRun.FromDTO(runDTO, testMap[runDTO.TestKey])
                      )?.ToArray();

                    if (runs == null)
                        runs = new TestRun[] { };

                    answer.AddRange(runs);
                }
            }

            // A cancellation seen here empties the result even when the runs were already built.
            if (ct.IsCancellationRequested)
                answer.Clear();

            return new RepoResponse<TestRun[]>(answer.ToArray());
        }

        protected override async Task<RepoResponse<TestRun[]>> RemoteAcquireDataRange(RangeDetails range, TestRunQueryContext context = null, CancellationToken ct = default)
        {
            string key = UserService.Key;
            // range.StartIndex is sent as the page number rather than an item offset, and only
            // that one page is fetched; StartIndex is the only part of range read here.
            var request = new TestRunsRequest(key,
                                              context?.Project,
                                              context?.Version,
                                              page: range.StartIndex,
                                              isFinal: context?.IsFinal);

            if (ct.IsCancellationRequested)
                return new RepoResponse<TestRun[]>(new TestRun[] { });

            var answer = await WebClient.Execute<List<TestRunDTO>>(request, ct: ct);

            // Cancellation or a non-success status returns an empty array before any test lookup.
            if (ct.IsCancellationRequested || !answer.IsSuccessful)
                return new RepoResponse<TestRun[]>(new TestRun[] { });

            var dtos = answer?.Data;

            var testKeys = dtos.Select(dto => (dto.TestKey)).ToArray();
            var tests = await TestsOf(ct, testKeys);
            var testMap = tests.ToDictionary(test => test.Key, test => test);

            // A null context keeps every run; otherwise each run built with its Test goes through
            // AcceptContent.
            TestRun[] runs = dtos?.Select(runDTO =>
                            TestRun.FromDTO(runDTO, testMap[runDTO.TestKey])
                            )?.Where((testRun) => context?.AcceptContent(testRun) ?? true)
                            ?.ToArray();

            if (runs == null)
                runs = new TestRun[] { };

            return new RepoResponse<TestRun[]>(runs);
        }

        #region Network functions

        /// <summary>
        /// params lets callers pass a single key or an array; a null array returns empty without
        /// calling the test repository.
        /// </summary>
        private async Task<Test[]> TestsOf(CancellationToken ct = default(CancellationToken), params string[] testKeys)
        {
            if (testKeys == null)
                return new Test[] { };

            RepoResponse<Test[]> response = await testRepo.Get(true, ct, testKeys);
            return response.Response;
        }

        //Fetches the runs, and their respective tests, of the execution passed as parameter
        public async Task<TestRun[]> RunsOf(
            TestExecution execution,
            RangeDetails range,
            TestRunQueryContext context = null,
            bool withDetail = false,
            CancellationToken ct = default)
        {
            // range.StartIndex is the page number of the execution's runs, and withDetail is
            // passed through to the request unchanged.
            var request = new RunsOfExecutionRequest(execution,
                                                        withDetail,
                                                        page: range.StartIndex);

            var answer = (await WebClient.Execute<List<TestRunDTO>>(request, ct: ct))?.Data;

            if (ct.IsCancellationRequested || answer == null)
                return new TestRun[] { };

            var ids = answer.Select(dto => (dto.Id));
            // RunIds on the execution is overwritten with every id on this page before context
            // filtering, so it can list runs that the returned array leaves out.
            execution.RunIds = ids.ToArray();

            // The runs are then loaded through this repository's own Get, by ids turned back into
            // strings, the same form IdFromContent produces.
            var runsResponse = await Get(
                true,
                ct,
                ids.Select(id => (id.ToString())).ToArray());
            var response = runsResponse.Response;
            
            // A null response gives an empty array, and a null context applies no filter.
            var runs = (response?.Where((testRun) => context?.AcceptContent(testRun) ?? true)
                                  ?.ToArray()) ?? new TestRun[] { };
            return runs;
        }

        //Fetches the test run latest comment from Xray Rest API
        public async Task<RunComment> CommentOf(TestRun run)
        {
            var req = new RunCommentRequest(run);
            var answer = (await WebClient.Execute<RunCommentDTO>(req))?.Data;

            // No payload and an empty comment both give null, so callers must read null as no
            // comment.
            var comment = answer == null || answer.IsEmpty ? null : new RunComment(answer.Text, answer.HtmlText);
            return comment;
        }

        //Fetches the test run steps from Xray Rest API
        public async Task<RunStep[]> StepsOf(TestRun run)
        {
            var req = new RunStepsRequest(run);
            var answer = (await WebClient.Execute<List<RunStepDTO>>(req))?.Data;

            // An absent payload gives an empty array instead of null.
            if (answer == null)
                return new RunStep[] { };

            return answer.Select(RunStep.FromDTO)
                         .ToArray();
        }

        //Fetches the test run defects from Xray Rest API
        public async Task<RunDefect[]> DefectsOf(TestRun run)
        {
            var req = new RunDefectsRequest(run);
            var answer = (await WebClient.Execute<List<RunDefectDTO>>(req))?.Data;

            // Each defect DTO is mapped with RunDefect.FromDTO, keeping the order the server sent.
            return answer.Select(RunDefect.FromDTO)
                         .ToArray();
        }
        
        public async Task<RunFileAttachment[]> EvidencesOf(TestRun run)
        {
            var req = new RunEvidencesRequest(run);
            var answer = (await WebClient.Execute<List<RunEvidenceDTO>>(req))?.Data;

            // Evidence DTOs map to RunFileAttachment objects in the order received.
            return answer.Select(RunFileAttachment.FromDTO)
                         .ToArray();
        }

        //Updates the run's status in the remote api
        public async Task<bool> UpdateRunStatus(
            TestRun run,
            TestStatus status,
            CancellationToken ct = default(CancellationToken)
            )
        {
            // The request is built before the cancellation check, and nothing is sent if
            // cancellation was already requested.
            var req = new TestRunUpdateStatusRequest(run, status);

            if (ct.IsCancellationRequested)
                return false;

            var response = await WebClient.Execute(req, ct: ct);

            // Only HTTP 200 counts as success; any other code, including other 2xx codes, or a
            // cancellation during the call gives false.
            if (ct.IsCancellationRequested || response.StatusCode != HttpStatusCode.OK)
                return false;

            return true;
        }

        //Update run step status in the remote api
        public async Task<bool> UpdateStepStatus(
            TestRun run,
            RunStep step,
            TestStatus status,
            CancellationToken ct = default(CancellationToken)
            )
        {
            // Same contract as UpdateRunStatus, applied to a single step of the run with the given
            // status.
            var req = new RunStepUpdateRequest(run, step, status);

            if (ct.IsCancellationRequested)
                return false;

            var response = await WebClient.Execute(req, ct: ct);

            if (ct.IsCancellationRequested || response.StatusCode != HttpStatusCode.OK)
                return false;

            return true;
        }

        public async Task<bool> UploadEvidence(TestRun testRun,
                                               string fileName,
                                               string base64Data,
                                               string contentType,
                                               CancellationToken ct = default(CancellationToken))
        {
            var request = new RunEvidencesUploadRequest(testRun, fileName, contentType, base64Data);

            if (ct.IsCancellationRequested)
                return false;

            var response = await WebClient.Execute(request, ct: ct);

            // Cancellation is checked only before sending; after the call, success depends on a
            // 200 status alone.
            if (response.StatusCode != HttpStatusCode.OK)
                return false;

            return true;
        }

        public async Task<bool> DeleteEvidence(TestRun testRun,
                                               RunFileAttachment evidence,
                                               CancellationToken ct = default(CancellationToken))
        {
            var request = new RunEvidencesDeleteRequest(testRun, evidence);

            if (ct.IsCancellationRequested)
                return false;

            var response = await WebClient.Execute(request, ct: ct);

            // As in UploadEvidence, only a 200 response counts, and cancellation is not checked
            // after the call.
            if (response.StatusCode != HttpStatusCode.OK)
                return false;

            return true;
        }

        public async Task<bool> UpdateComment(
           TestRun testRun,
           string comment,
           CancellationToken ct = default(CancellationToken)
           )
        {
            var req = new RunCommentUploadRequest(testRun, comment);

            // No cancellation check comes before the call; success is any status the response
            // reports as successful, not just 200.
            var response = await WebClient.Execute(req, ct: ct);
            return response.IsSuccessful;
        }

        public async Task<bool> CreateDefect(
            TestRun run,
            Project project,
            ProjectVersion version,
            string summary,
            string description,
            IssueType issueType,
            IssuePriority issuePriority,
            string assigneeKey,
            string reporterKey,
            CancellationToken ct = default(CancellationToken))
        {
            // Two steps: create a Jira issue with no parent, then link its key to the run as a
            // defect.
            var createRequest = new CreateJiraIssueRequest(project,
                                                           version,
                                                           summary,
                                                           description,
                                                           issueType,
                                                           issuePriority,
                                                           null,
                                                           assigneeKey,
                                                           reporterKey);

            if (ct.IsCancellationRequested)
                return false;

            var response = await WebClient.Execute<JiraIssueCreateDTO>(createRequest, ct: ct);

            // Creation must answer 201 Created, and only then is the issue key read from the
            // response body.
            if (response.StatusCode != HttpStatusCode.Created)
                return false;

            var issueKey = response.Data.IssueKey;

            var request = new RunDefectUploadRequest(run, new string[] { issueKey });

            if (ct.IsCancellationRequested)
                return false;

            var uploadresponse = await WebClient.Execute(request, ct: ct);

            // An issue created above stays in Jira when this linking step fails; the method just
            // returns false.
            if (uploadresponse.StatusCode != HttpStatusCode.OK)
                return false;

            return true;
        }

        public async Task<bool> CreateSubTask(
            TestRun run,
            Project project,
            ProjectVersion version,
            string summary,
            string description,
            IssueType issueType,
            IssuePriority issuePriority,
            JiraIssue parentIssue,
            string assigneeKey,
            string reporterKey,
            CancellationToken ct = default(CancellationToken))
        {
            // Same two steps as CreateDefect, but the creation request carries parentIssue.
            var createRequest = new CreateJiraIssueRequest(project,
                                                           version,
                                                           summary,
                                                           description,
                                                           issueType,
                                                           issuePriority,
                                                           parentIssue,
                                                           assigneeKey,
                                                           reporterKey);

            if (ct.IsCancellationRequested)
                return false;

            var response = await WebClient.Execute<JiraIssueCreateDTO>(createRequest, ct: ct);

            // Unlike CreateDefect, both steps here accept any successful status rather than one
            // exact code.
            if (!response.IsSuccessful)
                return false;

            var issueKey = response.Data.IssueKey;

            var request = new RunDefectUploadRequest(run, new string[] { issueKey });

            if (ct.IsCancellationRequested)
                return false;

            var uploadresponse = await WebClient.Execute(request, ct: ct);

            if (!uploadresponse.IsSuccessful)
                return false;

            return true;
        }

        public async Task<bool> AddSubTask(
            TestRun run,
            JiraIssue[] issues,
            CancellationToken ct = default)
        {
            // Null or empty input returns false and sends no request.
            if (issues == null || issues.Length == 0)
                return false;

            // Existing issues are linked by key in a single request, the same linking call
            // CreateDefect makes for a new issue.
            string[] keys = issues.Select(issue => (issue.Key)).ToArray();

            var request = new RunDefectUploadRequest(run, keys);

            if (ct.IsCancellationRequested)
                return false;

            var uploadresponse = await WebClient.Execute(request, ct: ct);
            return uploadresponse.IsSuccessful;
        }

        #endregion


    }
}
