/*
 * Keeps the user's favourite test plans, test executions and report set-ups as three string sets.
 * The sets are loaded from the storage service when an instance is built and written back in full
 * after each change. Plans and executions are stored by issue key, and a report is stored as its
 * JsonEncoded string. The getters rebuild objects from these strings by querying the issue,
 * project and project-version repositories. Each mutating call saves before raising its changed
 * event.
 */
using System;
using Autofac;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Implementations.Repository.Base;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Storage;
using static XrayCore.ViewModels.Element.Report;

namespace XrayCore.Core.Services.Implementations.Repository
{
    public class FavoritesRepository : IFavoritesRepository
    {
        /// <summary>
        /// The constructor and StoreAllData must use the same key for each set, or saved favourites
        /// are not read back.
        /// </summary>
        private const string FAVORITE_PLANS_STORAGE_KEY = "FAVORITE_PLANS_STORAGE_KEY";
        private const string FAVORITE_EXECUTIONS_STORAGE_KEY = "FAVORITE_EXECUTIONS_STORAGE_KEY";
        private const string FAVORITE_REPORTS_STORAGE_KEY = "FAVORITE_REPORTS_STORAGE_KEY";

        private event EventHandler favoritePlansChanged;
        public event EventHandler FavoritePlansChanged
        {
            add
            {
                // A handler that is already subscribed, compared by delegate equality, is not
                // added again, so subscribing twice still gives one call per change and a single
                // remove fully unsubscribes it.
                if (favoritePlansChanged == null || !favoritePlansChanged.GetInvocationList().Contains(value))
                {
                    favoritePlansChanged += value;
                }
            }
            remove
            {
                favoritePlansChanged -= value;
            }
        }

        private event EventHandler favoriteExecutionsChanged;
        public event EventHandler FavoriteExecutionsChanged
        {
            add
            {
                // Same duplicate guard as FavoritePlansChanged.
                if (favoriteExecutionsChanged == null || !favoriteExecutionsChanged.GetInvocationList().Contains(value))
                {
                    favoriteExecutionsChanged += value;
                }
            }
            remove
            {
                favoriteExecutionsChanged -= value;
            }
        }

        private event EventHandler favoriteReportsChanged;
        public event EventHandler FavoriteReportsChanged
        {
            add
            {
                // Same duplicate guard as FavoritePlansChanged.
                if (favoriteReportsChanged == null || !favoriteReportsChanged.GetInvocationList().Contains(value))
                {
                    favoriteReportsChanged += value;
                }
            }
            remove
            {
                favoriteReportsChanged -= value;
            }
        }

        /// <summary>
        /// These are resolved from App.Container during construction, before the constructor body
        /// runs, so the container must already hold these registrations when the repository is
        /// created.
        /// </summary>
        private readonly IStorageService storageService = App.Container.Resolve<IStorageService>();
        private readonly IIssueRepository issueRepository = App.Container.Resolve<IIssueRepository>();
        private readonly IProjectRepository projectsRepository = App.Container.Resolve<IProjectRepository>();
        private readonly IProjectVersionRepository projectVersionRepository = App.Container.Resolve<IProjectVersionRepository>();


        public FavoritesRepository()
        {
            // Each stored value is a JSON array of strings written by StoreAllData. A null or
            // empty value leaves the set empty, and duplicate entries collapse because the targets
            // are sets.
            var jsonSavedPlans = storageService.Load(FAVORITE_PLANS_STORAGE_KEY);
            if (!string.IsNullOrEmpty(jsonSavedPlans))
            {
                var allKeys = JsonConvert.DeserializeObject<List<string>>(jsonSavedPlans);
                allKeys.ForEach(obj => FavoritePlansKeys.Add(obj));
            }
            var jsonSavedExecs = storageService.Load(FAVORITE_EXECUTIONS_STORAGE_KEY);
            if (!string.IsNullOrEmpty(jsonSavedExecs))
            {
                var allKeys = JsonConvert.DeserializeObject<List<string>>(jsonSavedExecs);
                allKeys.ForEach(obj => FavoriteExecutionsKeys.Add(obj));
            }
            var jsonSavedReports = storageService.Load(FAVORITE_REPORTS_STORAGE_KEY);
            if (!string.IsNullOrEmpty(jsonSavedReports))
            {
                var allData = JsonConvert.DeserializeObject<List<string>>(jsonSavedReports);
                allData.ForEach(obj => FavoriteReportsData.Add(obj));
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body wherever they are declared, so these
        /// sets already exist when the constructor fills them.
        /// </summary>
        private HashSet<string> FavoritePlansKeys = new HashSet<string>();

        private HashSet<string> FavoriteExecutionsKeys = new HashSet<string>();

        /// <summary>
        /// Holds whole JsonEncoded reports, so membership needs an exact string match with a later
        /// encoding of the same report.
        /// </summary>
        private HashSet<string> FavoriteReportsData = new HashSet<string>();

        public async Task<JiraIssue[]> GetFavoriteExecutions(CancellationToken ct)
        {
            // With no saved keys, the issue query is skipped entirely.
            if (!FavoriteExecutionsKeys.Any())
            {
                return new JiraIssue[0];
            }
            var context = new IssueQueryContext.Builder();
            // All keys go into one context, so the executions come back from a single GetAll call.
            // A null Response gives an empty array.
            FavoriteExecutionsKeys.ToList().ForEach(context.AddKey);
            var cfg = await issueRepository.GetAll(context.Build());
            return cfg.Response ?? new JiraIssue[0];
        }


        public async Task<JiraIssue[]> GetFavoritePlans(CancellationToken ct)
        {
            if (!FavoritePlansKeys.Any())
            {
                return new JiraIssue[0];
            }
            var context = new IssueQueryContext.Builder();
            FavoritePlansKeys.ToList().ForEach(context.AddKey);
            var cfg = await issueRepository.GetAll(context.Build());
            return cfg.Response ?? new JiraIssue[0];
        }

        public async Task<ReportData[]> GetFavoriteReports(CancellationToken ct)
        {
            
            if (!FavoriteReportsData.Any())
            {
                return new ReportData[0];
            }
            // Each saved string is decoded to a key/value map. ToList makes the decoding happen
            // once, because the list is walked several times below.
            IEnumerable<Dictionary<string, string>> allSavedData = FavoriteReportsData.Select(arg => JsonConvert.DeserializeObject<Dictionary<string, string>>(arg)).ToList();

            const string planItemKey = "TestPlan";
            const string projectItemKey = "Project";
            const string envItemKey = "Environment";
            const string typeItemKey = "ReportType";
            const string versionItemKey = "Version";
            const string fixversionItemKey = "FixVersion";

            // Plan keys from all saved reports are gathered so the plans load in one issue query.
            // If no report names a plan, plans stays null and every plan lookup below yields null.
            var allPlansKeys = allSavedData.Where(i => i.ContainsKey(planItemKey)).Select(arg => arg[planItemKey]).ToList();
            // Query plans
            TestPlan[] plans = null;
            if (allPlansKeys.Any())
            {
                var contextPlans = new IssueQueryContext.Builder();
                allPlansKeys.ForEach(contextPlans.AddKey);
                var cfg = await issueRepository.GetAll(contextPlans.Build());
                plans = cfg.Response?.Select(TestPlan.FromJiraIssue).ToArray();
            }

            var projects = await projectsRepository.GetAll(true, ct);
            // Projects are narrowed to those whose Id, as a string, appears under Project in some
            // saved map. Every map must contain Project, because the indexer throws
            // KeyNotFoundException when it is absent.
            var ids = allSavedData.Select(arg => arg[projectItemKey]);
            var usedProjects = projects.Response?.Where(arg =>  ids.Contains( arg.Id.ToString())).ToList();
            ProjectVersion[] versions = null;
            if (usedProjects != null && usedProjects.Any())
            {
                var itens = new List<ProjectVersion>();
                // Versions are fetched one project at a time and merged, so a version id is looked
                // up across all used projects. A null result for a project adds nothing.
                foreach (var proj in usedProjects)
                {
                    var v = await projectVersionRepository.VersionsOf(proj) ?? new ProjectVersion[0];
                    itens.AddRange(v);
                }
                versions = itens.ToArray();
            }

            var ret = new ReportData[0];
            // A cancelled token or a project-load error returns an empty array, and the plans and
            // versions already fetched are discarded.
            if (!ct.IsCancellationRequested)
            {
                if (!projects.hasError)
                {
                    ret = allSavedData.Select(arg =>
                    {
                        arg.TryGetValue(planItemKey, out var planKey);
                        arg.TryGetValue(envItemKey, out var environment);
                        arg.TryGetValue(typeItemKey, out var reportType);
                        arg.TryGetValue(versionItemKey, out var version);
                        arg.TryGetValue(fixversionItemKey, out var fixversion);

                        // A missing or unrecognised ReportType falls back to ByVersion. For
                        // example, with no entry, reportType is null and becomes an empty string,
                        // so TryParse fails and ByVersion is used.
                        var type = Enum.TryParse<ReportType>(reportType ?? "", out var outType) ? outType :  ReportType.ByVersion;
                        // The project stays null when the saved project id is no longer among the
                        // loaded projects.
                        var project = projects.Response?.FirstOrDefault(p => p.Id.ToString() == arg[projectItemKey]);
                        // A missing or empty id gives null; otherwise the first item whose Id
                        // string equals the saved value is used, or null if none matches.
                        var plan = string.IsNullOrEmpty(planKey) ? null : plans?.FirstOrDefault(p => p.Id.ToString() == planKey);
                        var fversion = string.IsNullOrEmpty(fixversion) ? null : versions?.FirstOrDefault(v => v.Id.ToString() == fixversion);
                        var versionObj = string.IsNullOrEmpty(version) ? null : versions?.FirstOrDefault(v => v.Id.ToString() == version);
                        return new ReportData
                        {
                            ReportType = type,
                            Project = project,
                            TestPlan = plan,
                            FixVersion = fversion,
                            Version = versionObj,
                            Environment = environment,
                        };

                    }).ToArray();
                }
            }
            return ret ?? new ReportData[0];
        }

        public bool IsFavorite(TestPlan plan)
        {
            if (string.IsNullOrEmpty(plan?.Key))
            {
                return false;
            }
            return FavoritePlansKeys.Contains(plan.Key);
        }

        public bool IsFavorite(TestExecution exec)
        {
            if (string.IsNullOrEmpty(exec?.Key))
            {
                return false;
            }
            return FavoriteExecutionsKeys.Contains(exec.Key);
        }

        /// <summary>
        /// Reports are matched by encoding them again and comparing the resulting string with the
        /// saved set.
        /// </summary>
        public bool IsFavorite(ReportData report)
        {
            if (report == null)
            {
                return false;
            }
            var str = report.JsonEncoded();
            return FavoriteReportsData.Contains(str);
        }

        public void SetFavorite(TestPlan plan, bool isFavorite)
        {
            // A null plan or empty key is ignored, with no save and no event.
            if (string.IsNullOrEmpty(plan?.Key))
            {
                return;
            }
            // Adding an existing key or removing a missing one leaves the set unchanged but still
            // saves and raises the event.
            if (isFavorite)
            {
                FavoritePlansKeys.Add(plan.Key);
            }
            else
            {
                FavoritePlansKeys.Remove(plan.Key);
            }
            // Saving comes before the event, so handlers run after storage already holds the new
            // set; the event arguments are null.
            StoreAllData();
            favoritePlansChanged?.Invoke(this, null);
        }

        public void SetFavorite(TestExecution exec, bool isFavorite)
        {
            if (string.IsNullOrEmpty(exec?.Key))
            {
                return;
            }
            if (isFavorite)
            {
                FavoriteExecutionsKeys.Add(exec.Key);
            }
            else
            {
                FavoriteExecutionsKeys.Remove(exec.Key);
            }
            StoreAllData();
            favoriteExecutionsChanged?.Invoke(this, null);
        }

        public void SetFavorite(ReportData report, bool isFavorite)
        {
            if (report == null)
            {
                return;
            }

            if (isFavorite)
            {
                // The report is stored under its current encoding, so it can only be removed while
                // it still encodes to the same string.
                FavoriteReportsData.Add(report.JsonEncoded());
            }
            else
            {
                FavoriteReportsData.Remove(report.JsonEncoded());
            }
            StoreAllData();
            favoriteReportsChanged?.Invoke(this, null);
        }

        public void RemoveFavorites(TestPlan[] plans)
        {
            // An empty array returns without saving or raising the event. The array must not be
            // null, because Any throws on null.
            if (!plans.Any())
            {
                return;
            }

            // Each plan's key is removed if present and skipped otherwise; one save and one event
            // follow the whole batch.
            plans.ToList().ForEach(obj => FavoritePlansKeys.Remove(obj.Key));
            StoreAllData();
            favoritePlansChanged?.Invoke(this, null);
        }

        public void RemoveFavorites(TestExecution[] execs)
        {
            if (!execs.Any())
            {
                return;
            }

            // Same as for plans: absent keys are skipped, then one save and one event follow the
            // batch.
            execs.ToList().ForEach(obj => FavoriteExecutionsKeys.Remove(obj.Key));
            StoreAllData();
            favoriteExecutionsChanged?.Invoke(this, null);
        }

        public void RemoveFavorites(ReportData[] reports)
        {
            var anything = reports.Any();
        }

        private void StoreAllData()
        {
            // All three sets are rewritten on each call, whichever one changed, as the JSON string
            // arrays the constructor reads back.
            var jsonSavedEx = JsonConvert.SerializeObject(FavoriteExecutionsKeys);
            storageService.Save(FAVORITE_EXECUTIONS_STORAGE_KEY, jsonSavedEx, true);

            var jsonSaved = JsonConvert.SerializeObject(FavoritePlansKeys);
            storageService.Save(FAVORITE_PLANS_STORAGE_KEY, jsonSaved, true);

            var jsonSavedReports = JsonConvert.SerializeObject(FavoriteReportsData);
            storageService.Save(FAVORITE_REPORTS_STORAGE_KEY, jsonSavedReports, true);
}
    }
}
