/*
 * String-keyed issue repository adding a count of issues matching a context and an async
 * type-group filter over a given issue array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository.Base;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface IIssueRepository : IRepository<String, JiraIssue, IssueQueryContext>
    {
        Task<int> CountIssues(IssueQueryContext queryContext, CancellationToken ct = default(CancellationToken));

        Task<JiraIssue[]> FilterIssuesByTypeGroup(JiraIssue[] issues, IssueQueryContext queryContext = null,
            CancellationToken ct = default(CancellationToken));
    }
}
