/*
 * Favorites store for test plans, test executions and reports. Each kind has its own region with
 * the same shape: a change event, an async fetch of the favorites, a SetFavorite toggle, bulk
 * removal and a membership check. Plan and execution fetches return JiraIssue arrays rather than
 * their domain types, while report fetches return ReportData.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;

namespace XrayCore.Core.Services.Interface.Repository
{
    public interface IFavoritesRepository
    {
        #region Test Plan Favorites

        event EventHandler FavoritePlansChanged;
        Task<JiraIssue[]> GetFavoritePlans(CancellationToken ct);
        void SetFavorite(TestPlan plan, bool isFavorite);
        void RemoveFavorites(TestPlan[] plans);
        bool IsFavorite(TestPlan plan);

        #endregion

        #region Test Execution Favorites
        
        event EventHandler FavoriteExecutionsChanged;
        Task<JiraIssue[]> GetFavoriteExecutions(CancellationToken ct);
        void SetFavorite(TestExecution exec, bool isFavorite);
        void RemoveFavorites(TestExecution[] execs);
        bool IsFavorite(TestExecution exec);

        #endregion
        
        #region Report Favorites
        event EventHandler FavoriteReportsChanged;

        Task<ReportData[]> GetFavoriteReports(CancellationToken ct);

        void SetFavorite(ReportData report, bool isFavorite);
        void RemoveFavorites(ReportData[] reports);
        bool IsFavorite(ReportData report);
        #endregion
    }
}
