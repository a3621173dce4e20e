/*
 * Fetches a coverage report from a web endpoint in one request and turns it into coverage details,
 * one per issue priority. RemoteAcquireAllData builds the request from the optional query context,
 * parses the response's "details", "resultset" and "errors" arrays, and joins each resultset count
 * to the requirement keys of the detail with the same group name and status. The single-item,
 * bulk, range and search paths return empty results, so only the all-data path yields content.
 */
namespace XrayCore.Core.Services.Implementations.Repository
{
  using Base;
  using static Domain.TestStatus;
  using Newtonsoft.Json.Linq;
  using Web.Request.Data.Reports;
  using Web.Response.DTO.Reports.Coverage;
  using Services.Interface.Repository;
  using Services.Interface.Repository.Base;
  using Services.Interface.Web.Response;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading;
  using System.Threading.Tasks;

  using static Extensions.XrayExtensions;

  /// <inheritdoc />
  public class CoverageReportRepository :
    BaseRepository<string, Domain.Jira.CoverageDetail, CoverageReportQueryContext>,
    ICoverageReportRepository
  {
    /// <summary>
    /// The all-data path builds one detail per priority group, so priority names are unique within
    /// one result.
    /// </summary>
    protected override string IdFromContent(Domain.Jira.CoverageDetail content) => content.Priority.Name;

    protected override bool AcceptContentByConstraint(Domain.Jira.CoverageDetail content, string textConstraint) =>
      true;

    protected override Task<RepoResponse<Domain.Jira.CoverageDetail>> RemoteAcquireData(string id,
      CancellationToken ct = default) => Task.FromResult(new RepoResponse<Domain.Jira.CoverageDetail>(null, null));

    protected override Task<RepoResponse<Domain.Jira.CoverageDetail[]>> RemoteAcquireBulkData(string[] ids,
      CancellationToken ct = default) =>
      Task.FromResult(new RepoResponse<Domain.Jira.CoverageDetail[]>(new Domain.Jira.CoverageDetail[0], null));

    protected override async Task<RepoResponse<Domain.Jira.CoverageDetail[]>> RemoteAcquireAllData(
      CoverageReportQueryContext context = null, CancellationToken ct = default)
    {
      // A missing project falls back to -1, while the other filters fall back to null.
      var projId = context?.Project?.Id ?? -1;
      var fixVerId = context?.FixVersion?.Id.ToString();
      var verId = context?.Version?.Id.ToString();
      var testPlanKey = context?.TestPlan?.Key;
      var testEnv = context?.TestEnvironment;

      var request = new CoverageReportRequest(projId, verId, fixVerId, testEnv, testPlanKey);

      var response = await WebClient.Execute(request, 30000, ct);
      var iWebResponse = response as IWebResponse;
      var responseResults = iWebResponse!.Content;
      var responseJson = JObject.Parse(responseResults);

      // "details" and "resultset" must be present or the indexer returns null and Children throws;
      // "errors" is optional.
      var detailsResultsTokens = responseJson["details"].Children().ToList();
      var resultsetDataTokens = responseJson["resultset"].Children().ToList();
      var errorTokens = responseJson["errors"]?.Children().ToList();

      var detailsResults = new List<DetailDTO>();
      detailsResultsTokens.ForEach(x =>
      {
        var deserialized = x.ToObject<DetailDTO>();
        detailsResults.Add(deserialized);
      });

      var resultsetsData = new List<ResultsetDTO>();
      resultsetDataTokens.ForEach(x =>
      {
        // Each resultset entry is read as a three-element array of status, priority and count;
        // spaces are removed from the status and it is parsed case-insensitively, so "Not Run"
        // becomes NotRun, an unknown status throws, and a null count becomes 0.
        var arrayForm = x as JArray;
        var deserialized = new ResultsetDTO
        {
          Status = (StatusEnum) Enum.Parse(typeof(StatusEnum), arrayForm[0].ToObject<string>().Replace(" ", ""),
            true),
          Priority = arrayForm[1].ToObject<string>(),
          Count = arrayForm[2].ToObject<int?>() ?? 0,
        };
        resultsetsData.Add(deserialized);
      });


      var errors = new List<string>();
      errorTokens?.ForEach(x =>
      {
        var deserialized = x.ToObject<string>();
        errors.Add(deserialized);
      });

      // Details without requirements are dropped, and groups are keyed by group name so they can
      // be looked up by resultset priority.
      var detailsFiltered = detailsResults
        .Where(arg => arg.Requirements.Any())
        .GroupBy(arg => arg.Group.Name).ToDictionary(
          group => group.Key,
          group => group.ToList()
        );

      // Zero-count rows are dropped so they add no tuples; for example rows (Ok, High, 3) and
      // (Nok, High, 2) give High a total of 5 and two tuples.
      var coverageDetails = resultsetsData
        .Where(arg => arg.Count > 0)
        .GroupBy(arg => arg.Priority)
        .ToDictionary(
          group => group.Key,
          group => group.ToList()
        ).Select(arg =>
        {
          var total = 0;
          var coverage = new List<Tuple<RequirementStatus, int, string[]>>();

          foreach (var resultSet in arg.Value)
          {
            total += resultSet.Count;

            var statusString = resultSet.Status.ToString().ToUpper();
            var status = RequirementStatus.FromName(statusString);
            // Statuses are matched by upper-cased name; a priority with no detail group throws
            // KeyNotFoundException and a status with no matching detail throws from First.
            var keys = detailsFiltered[arg.Key]
              .First(x => x.Status.ToString().ToUpper().Equals(statusString)).Requirements.Select(r => r.Key).ToArray();
            var tuple = new Tuple<RequirementStatus, int, string[]>(status, resultSet.Count, keys);

            coverage.Add(tuple);
          }

          var priority = new Domain.Jira.IssuePriority(arg.Key);

          /* complete detail report. */
          return new Domain.Jira.CoverageDetail(priority, total, coverage.ToArray());
        });

      // Only the first error message is kept, with HTML stripped, and it is returned alongside any
      // data.
      RepoError error = null;
      if (errors.Count > 0)
      {
        error = new RepoError.Builder
        {
          Message = errors[0].StripHtml()
        }.Build();
      }

      // Select is lazy, so the grouping and lookups run here and their exceptions surface at
      // ToArray.
      var toReturn = new RepoResponse<Domain.Jira.CoverageDetail[]>(coverageDetails.ToArray(), error);
      return toReturn;
    }

    /// <summary>
    /// Ranges and searches are not served remotely and yield an empty array with no error.
    /// </summary>
    protected override Task<RepoResponse<Domain.Jira.CoverageDetail[]>> RemoteAcquireDataRange(RangeDetails range,
      CoverageReportQueryContext context = null, CancellationToken ct = default) => Task.FromResult(
      new RepoResponse<Domain.Jira.CoverageDetail[]>(new Domain.Jira.CoverageDetail[0],
        null));

    protected override Task<RepoResponse<Domain.Jira.CoverageDetail[]>> RemoteSearchData(RangeDetails range,
      CoverageReportQueryContext context,
      string searchConstraint, CancellationToken ct = default) =>
      Task.FromResult(new RepoResponse<Domain.Jira.CoverageDetail[]>(new Domain.Jira.CoverageDetail[0], null));
  }
}
