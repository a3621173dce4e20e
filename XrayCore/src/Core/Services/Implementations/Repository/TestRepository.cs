/*
 * Builds Test objects by joining two remote sources: an Xray request returns test JSON, a Jira
 * request returns issue DTOs, and Test.FromJSON asks for the DTO of each parsed key. The single,
 * bulk and all-data loads send both requests one after the other and give an empty result when
 * either fails. The ranged load asks Jira first, so the Jira page decides which keys Xray is asked
 * for. Search pages through Jira and then passes the ids it found to the bulk load. The all-data,
 * ranged and search results are filtered again through the query context before they are returned.
 */
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Test;
using XrayCore.Core.Services.Implementations.Web.Request.Data.PreCondition;
using XrayCore.Core.Services.Implementations.Web.Request.Data.Test;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace XrayCore.Core.Services.Implementations.Repository
{
    /// <summary>
    /// Supplies the BaseRepository hooks for Test items keyed by string, and adds a public lookup
    /// of a test's preconditions.
    /// </summary>
    public class TestRepository : Base.BaseRepository<String, Test, TestQueryContext>, ITestRepository
    {

        protected override string IdFromContent(Test content)
        {
            return content.Id.ToString();
        }

        /// <summary>
        /// Text matching is left entirely to Test.MatchString; no trimming or case handling is
        /// added here.
        /// </summary>
        protected override bool AcceptContentByConstraint(Test content, string textConstraint)
        {
            return content.MatchString(textConstraint);
        }

        protected override async Task<RepoResponse<Test>> RemoteAcquireData(String id, CancellationToken ct = default(CancellationToken))
        {
            // Clearing assignee and project version leaves the key as the only limit on the Xray
            // query.
            XrayTestRequest xrayRequest = new XrayTestRequest.Builder().ClearAssginee().ClearProjectVersion().AddKey(id).Build();
            // The Jira side asks for exactly one issue, starting at index 0, for the same key.
            JiraTestRequest jiraRequest = new JiraTestRequest.Builder() { MaxResults = 1, StartIndexPosition = 0, ProjectKey = null, }.ClearAssignee().ClearProjectVersion().AddTargetKey(new string[] { id }).Build();
      
            // The Xray call is awaited before the Jira call starts, so the two requests run in
            // sequence with the same timeout value and token.
            var xrayResponse = await WebClient.Execute(xrayRequest, 30000, ct);
            var jiraResponse = await WebClient.Execute<JiraDTO>(jiraRequest, 30000, ct);

            // The join below needs both sides, so a failure on either side gives a null response
            // rather than a half-built test.
            if (!xrayResponse.IsSuccessful || !jiraResponse.IsSuccessful)
            {
                return new RepoResponse<Test>(response: null);
                
            }

            JArray xrayResponseJson = JArray.Parse(xrayResponse.Content);
            // Jira issues are indexed by key; ToDictionary throws if two issues share a key.
            var jiraResponseDictionary = jiraResponse.Data.Issues.ToDictionary(testDTO => testDTO.Key);

            // FromJSON calls this lookup for each key it parses, so every key in the Xray JSON
            // must appear among the Jira issues, or the indexer throws.
            Test[] tests = Test.FromJSON(xrayResponseJson, (String key) =>
            {
                return jiraResponseDictionary[key];
            });

            // FirstOrDefault yields null when Xray returned no test for the id.
            return new RepoResponse<Test>(response: tests.FirstOrDefault());
            
        }



        protected override async Task<RepoResponse<Test[]>> RemoteAcquireBulkData(String[] ids, CancellationToken ct = default(CancellationToken))
        {
            XrayTestRequest xrayRequest = new XrayTestRequest.Builder().ClearAssginee().ClearProjectVersion().AddKeys(ids).Build();
            // MaxResults equals the number of ids, so three ids ask Jira for a page of three
            // issues from index 0, which is enough to hold every requested key.
            JiraTestRequest jiraRequest = new JiraTestRequest.Builder() { MaxResults = ids.Length, StartIndexPosition = 0, ProjectKey = null, }.ClearAssignee().ClearProjectVersion().AddTargetKey(ids).Build();


            var xrayResponse = await WebClient.Execute(xrayRequest, 30000, ct);
            var jiraResponse = await WebClient.Execute<JiraDTO>(jiraRequest, 30000, ct);

            if (!xrayResponse.IsSuccessful || !jiraResponse.IsSuccessful)
            {
                // Unlike the single load, failure here gives an empty array, not null.
                return new RepoResponse<Test[]>(new Test[0]);
            }

            JArray xrayResponseJson = JArray.Parse(xrayResponse.Content);
            var jiraResponseDictionary = jiraResponse.Data.Issues.ToDictionary(testDTO => testDTO.Key);

            Test[] tests = Test.FromJSON(xrayResponseJson, (String key) =>
            {
                return jiraResponseDictionary[key];
            });

            return new RepoResponse<Test[]>(response: tests);
        }

        protected override async Task<RepoResponse<Test[]>> RemoteAcquireAllData(TestQueryContext context = null, CancellationToken ct = default(CancellationToken))
        {
            XrayTestRequest.Builder xrayRequest = new XrayTestRequest.Builder().ClearAssginee().ClearProjectVersion();

            // With a null context the ?? yields true and the negation skips assignee filtering.
            // Filtering applies only when a context exists and IgnoreAssigneeKey is false; a null
            // AssigneeKey then asks for tests with no assignee.
            if(!(context?.IgnoreAssigneeKey ?? true))
            {
                if(context.AssigneeKey != null)
                {
                    xrayRequest.SetAssgineeNotEmpty(context.AssigneeKey);
                }
                else
                {
                    xrayRequest.SetAssgineeEmpty();
                }
            }

            //set reporter key
            xrayRequest.ReporterKey = context?.ReporterKey;

            // This builder clears only project version, and its paging values stay at the
            // builder's own settings because none are set here.
            JiraTestRequest.Builder jiraRequest = new JiraTestRequest.Builder().ClearProjectVersion();

            if (!(context?.IgnoreAssigneeKey ?? true))
            {
                if (context.AssigneeKey != null)
                {
                    jiraRequest.SetAssigneeNotEmpty(context.AssigneeKey);
                }
                else
                {
                    jiraRequest.SetAssigneeEmpty();
                }
            }

            // The reporter key is copied as it is, so a null context or a null key passes null to
            // the builder.
            jiraRequest.ReporterKey = context?.ReporterKey;
            
            var xrayResponse = await WebClient.Execute(xrayRequest.Build(), 30000, ct);
            var jiraResponse = await WebClient.Execute<JiraDTO>(jiraRequest.Build(), 30000, ct);

            if (!xrayResponse.IsSuccessful || !jiraResponse.IsSuccessful)
            {
                return new RepoResponse<Test[]>(new Test[0]);
            }

            JArray xrayResponseJson = JArray.Parse(xrayResponse.Content);
            var jiraResponseDictionary = jiraResponse.Data.Issues.ToDictionary(testDTO => testDTO.Key);

            Test[] tests = Test.FromJSON(xrayResponseJson, (String key) =>
            {
                return jiraResponseDictionary[key];
            });

            // After the join the context filters the tests again; with no context every test is
            // kept.
            Test[] acceptedTests = tests
                .Where(test => context?.AcceptContent(test)??true)
                .ToArray();

            return new RepoResponse<Test[]>(response: acceptedTests);

        }

        protected override async Task<RepoResponse<Test[]>> RemoteAcquireDataRange(
            RangeDetails range, 
            TestQueryContext context = null, 
            CancellationToken ct = default(CancellationToken)
        )
        {

            // The range sets paging only on the Jira query, so Jira decides which issues form the
            // page.
            JiraTestRequest.Builder jiraRequestBuilder = new JiraTestRequest.Builder()
            {
                StartIndexPosition = range.StartIndex,
                MaxResults = range.MaxResults
            }.ClearProjectVersion();


            if (!(context?.IgnoreAssigneeKey ?? true))
            {
                if (context.AssigneeKey != null)
                {
                    jiraRequestBuilder.SetAssigneeNotEmpty(context.AssigneeKey);
                }
                else
                {
                    jiraRequestBuilder.SetAssigneeEmpty();
                }
            }

            jiraRequestBuilder.ReporterKey = context?.ReporterKey;

            //must be executed sequentially
            var jiraResponse = await WebClient.Execute<JiraDTO>(jiraRequestBuilder.Build(), 30000, ct);

            // Jira has to succeed before Xray is asked, because its issue keys make up the Xray
            // request.
            if (!jiraResponse.IsSuccessful)
            {
                return new RepoResponse<Test[]>(new Test[0]);

            }

            //now that we have our jira result, lets get it nubmer for the xray request
            String[] xrayKeys = jiraResponse.Data.Issues.Select(issue => issue.Key).ToArray();

            // The Xray request gets the same assignee and reporter filters as Jira, so it can
            // return fewer tests than the Jira page held.
            XrayTestRequest.Builder xrayTestRequestBuilder = new XrayTestRequest.Builder()
                .AddKeys(xrayKeys)
                .ClearAssginee()
                .ClearProjectVersion();

            if (!(context?.IgnoreAssigneeKey ?? true))
            {
                if (context.AssigneeKey != null)
                {
                    xrayTestRequestBuilder.SetAssgineeNotEmpty(context.AssigneeKey);
                }
                else
                {
                    xrayTestRequestBuilder.SetAssgineeEmpty();
                }
            }
            xrayTestRequestBuilder.ReporterKey = context?.ReporterKey;

            var xrayResponse = await WebClient.Execute(xrayTestRequestBuilder.Build(), 30000, ct);

            if (!xrayResponse.IsSuccessful)
            {
                return new RepoResponse<Test[]>(new Test[0]);
            }

            JArray xrayResponseJson = JArray.Parse(xrayResponse.Content);
            var jiraResponseDictionary = jiraResponse.Data.Issues.ToDictionary(testDTO => testDTO.Key);

            // Cancellation is checked once more after both calls and before parsing, which gives
            // an empty array rather than a partly built page.
            if (ct.IsCancellationRequested)
            {
                return new RepoResponse<Test[]>(new Test[0]);
            }

            Test[] tests = Test.FromJSON(xrayResponseJson, (String key) =>
            {
                return jiraResponseDictionary[key];
            });

            // Filtering after loading means a page can hold fewer than range.MaxResults tests.
            Test[] acceptedTests = tests
                .Where(x => context?.AcceptContent(x) ?? true)
                .ToArray();

            return new RepoResponse<Test[]>(response: acceptedTests);

        }

        /// <summary>
        /// Fetches the Jira issues linked as preconditions of the given test and turns each one
        /// into a PreCondition, keeping the response order.
        /// </summary>
        public async Task<PreCondition[]> PreconditionsOf(Test test, CancellationToken ct = default(CancellationToken))
        {
            var answer = new List<PreCondition>();

            var preconditionRequest = new JiraPreConditionRequest.Builder().SetTestKey(test).Build();
            // A token that is already cancelled returns an empty array without any remote call.
            if (ct.IsCancellationRequested)
            {
                return answer.ToArray();
            }
            var preconditionResponse = await WebClient.Execute<JiraDTO>(preconditionRequest, 30000, ct);

            // Cancellation, a failed call and a missing issue list all give an empty array, so
            // callers see these the same as a test with no preconditions.
            if (ct.IsCancellationRequested || !preconditionResponse.IsSuccessful || preconditionResponse.Data?.Issues == null)
            {
                return answer.ToArray();
            }

            var preconditionData = preconditionResponse.Data;

            for (int i = 0; i < preconditionData.Issues.Count; ++i)
            {
                var preconditionDTO = preconditionData.Issues[i];
                var precondition = PreCondition.FromDTO(preconditionDTO);

                answer.Add(precondition);
            }

            return answer.ToArray();
        }


        protected override async Task<RepoResponse<Test[]>> RemoteSearchData(RangeDetails range, TestQueryContext queryContext, String searchConstraint, CancellationToken ct = default(CancellationToken))
        {
            // Only paging and the text constraint are set here; the context's assignee and
            // reporter values are not added to this Jira query.
            var searchBuilder = new JiraTestRequest.Builder
            {
                MaxResults = range.MaxResults,
                StartIndexPosition = range.StartIndex,
                TextConstraint = searchConstraint,
            };

            var builtSearchRequest = searchBuilder.Build();

            if (ct.IsCancellationRequested)
            {
                return new RepoResponse<Test[]>(new Test[0]);
            }
            var jiraResponse = await WebClient.Execute<JiraDTO>(builtSearchRequest, 30000, ct);

            if (ct.IsCancellationRequested || !jiraResponse.IsSuccessful || jiraResponse.Data?.Issues == null)
            {
                return new RepoResponse<Test[]>(new Test[0]);
                //we check if we are cancelling a lot
                //mostly because this repo assumes we may have a premature cancel
            }

            var searchDataIssues = jiraResponse.Data.Issues;
            // Each issue's Id is turned into text and passed on, so the bulk load makes a second
            // pair of Xray and Jira calls for these tests.
            var searchReceivedIds = searchDataIssues.Select(dto => dto.Id.ToString())
                .ToArray();

            // A failed bulk load returns an empty array, so the filter below then yields an empty
            // result instead of throwing.
            var testResponse = await RemoteAcquireBulkData(searchReceivedIds, ct);

            //we need to filter from the test application context before presenting response
            var filteredTest = testResponse.Response
                .Where(test => queryContext.AcceptContent(test))
                .ToArray();

            return new RepoResponse<Test[]>(filteredTest);

        }
    }
}
