/*
 * Shows a test execution as a Jira state element. Its favorite flag is kept in step with the
 * favorites repository, and its status map comes from the execution repository. The content
 * constructor reads the initial flag and subscribes through WeakHandler, so change events refresh
 * IsFavorite without the repository keeping the element alive. The finalizer detaches that
 * subscription. AcquireStatusMap fetches the execution's status counts and turns each one into a
 * StatusInfo.
 */
#region Using Directives

using System;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository;
using System.Linq;

#endregion

namespace XrayCore.ViewModels.Element
{
    /// <summary>
    /// View model for displaying a test execution.
    /// </summary>
    public class TestExecutionElementViewModel : BaseJiraStateElementViewModel<JiraIssue>
    {
        #region Public Properties

		private readonly ITestExecutionRepository executionRepo = App.Container.Resolve<ITestExecutionRepository>();
		private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();
		/// <summary>
		/// Kept so the finalizer can remove the same delegate that was subscribed; it stays null
		/// under the title/description constructor.
		/// </summary>
		private EventHandler _favoritesHandler;

        private bool isFavorite;
        public bool IsFavorite
        {
            get => isFavorite;
            internal set { if (isFavorite != value) { isFavorite = value; RaisePropertyChanged(); } }
        }

        #endregion

        #region Constructor

        public TestExecutionElementViewModel(TestExecution content) : base(content)
        {
            IsFavorite = favoritesRepo.IsFavorite(content);
            // The repository holds only a weak handler, so it does not keep this element alive.
            var repo = favoritesRepo;
            // The callbacks use the local repo and the self parameter instead of this, so the
            // closure holds no strong reference to the element.
            _favoritesHandler = WeakHandler(this, self => self.FavoritesRepoExecutionsChanged(repo, EventArgs.Empty),
                handler => repo.FavoriteExecutionsChanged -= handler);
            favoritesRepo.FavoriteExecutionsChanged += _favoritesHandler;
        }

        /// <summary>
        /// No content and no subscription here, so IsFavorite stays false.
        /// </summary>
        public TestExecutionElementViewModel(String title, String description) : base(title, description) { }

        private void FavoritesRepoExecutionsChanged(object sender, EventArgs e)
        {
            // Reads the flag again for this execution on each change event; the sender and
            // arguments are ignored.
            IsFavorite = favoritesRepo.IsFavorite(Content as TestExecution);
        }

		/// <summary>
		/// Does any work only for elements built with content, since otherwise _favoritesHandler is
		/// null.
		/// </summary>
		~TestExecutionElementViewModel()
        {
            if (_favoritesHandler != null)
                favoritesRepo.FavoriteExecutionsChanged -= _favoritesHandler;
        }

        #endregion

        #region Core logic overrides

        /// <summary>
        /// Equal when title and description match, which for issue content means the same key and
        /// summary.
        /// </summary>
        public override bool Equals(object obj)
        {
            var new_execution = obj as TestExecutionElementViewModel;
            if (new_execution == null) return false;
            return new_execution.Title == Title && new_execution.Description == Description;
        }

        #region GetHashCode auto-generated - Don't MODIFY

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
        #endregion

        /// <summary>
        /// Writes the opposite of the current flag to the repository and raises a change for
        /// IsFavorite. Within this class, the stored flag is set only in the constructor and in
        /// FavoritesRepoExecutionsChanged.
        /// </summary>
        public void ToogleFavorite()
        {
            favoritesRepo.SetFavorite(Content as TestExecution, !IsFavorite);
            RaisePropertyChanged(nameof(IsFavorite));
        }

        /// <summary>
        /// Rejects content that is not a TestExecution. Returns null if cancelled before or after
        /// the repository call. Otherwise each AllStatus entry becomes a StatusInfo built from the
        /// test status's name, color, rank and finality plus the entry's count and percentage.
        /// </summary>
        protected async override Task<StatusInfo[]>  AcquireStatusMap(JiraIssue content, CancellationToken ct = default(CancellationToken))
        {
            if (!(content is TestExecution))
            {
                throw new ArgumentException("Content should be of TestExecution Type");
            }

            var execution = content as TestExecution;
            //Check for Early Exit
            if (ct.IsCancellationRequested)
            {
                return null;
            }

            var status = await executionRepo.StatusOf(execution, ct);

            //Validate proper assignment
            if (ct.IsCancellationRequested)
            {
                return null;
            }

            return status.AllStatus.Select(execStatus =>
            {
                var testStatus = execStatus.TestStatus;
                return new StatusInfo(testStatus.Name, testStatus.ColorHexCode, testStatus.Rank, execStatus.Count, execStatus.Percentage, testStatus.IsFinal);
            }).ToArray();

        }
    }
}
