/*
 * Presents a Jira test plan as a list element that tracks whether the plan is a favorite and can
 * report a per-status breakdown of its tests. The favorite flag is read from the favorites
 * repository at construction and read again whenever that repository raises FavoritePlansChanged.
 * ToogleFavorite writes only the inverted flag to the repository and does not set IsFavorite
 * itself, so the displayed value follows the change handler. AcquireStatusMap loads the plan
 * status from the plan repository and maps each entry to a StatusInfo.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository;


namespace XrayCore.ViewModels.Element
{
	public class TestPlanElementViewModel : BaseJiraStateElementViewModel<JiraIssue>
	{
		private bool _isFavorite;

		public bool IsFavorite 
        {
            get => _isFavorite;
            internal set  
            {
                if (_isFavorite == value)
                    return;

				_isFavorite = value;
				RaisePropertyChanged();
            }
        }
		/// <summary>
		/// Field initializers run when the instance is created, ahead of the constructor bodies, so
		/// both repositories are already available in either constructor.
		/// </summary>
		private readonly ITestPlanRepository planRepo = App.Container.Resolve<ITestPlanRepository>();
		private readonly IFavoritesRepository favoritesRepo = App.Container.Resolve<IFavoritesRepository>();
		private EventHandler _favoritesHandler;

        public TestPlanElementViewModel(TestPlan content) : base(content)
        {
			//get data for IsFavorite
			IsFavorite = favoritesRepo.IsFavorite(content);
			// The repository holds only a weak handler, so it does not keep this element alive.
			var repo = favoritesRepo;
			// The lambda uses the local repo and the self parameter rather than the field, so the
			// closure does not capture this.
			_favoritesHandler = WeakHandler(this, self => self.FavoritesRepoPlansChanged(repo, EventArgs.Empty),
				handler => repo.FavoritePlansChanged -= handler);
			favoritesRepo.FavoritePlansChanged += _favoritesHandler;
        }

		/// <summary>
		/// The sender and arguments are ignored, and the flag is fetched again for this element's
		/// plan.
		/// </summary>
		private void FavoritesRepoPlansChanged(object sender, EventArgs e)
		{
			IsFavorite = favoritesRepo.IsFavorite(Content as TestPlan);
		}

		/// <summary>
		/// The handler is detached only if one was attached; the title/description constructor
		/// never attaches one, so the field stays null there.
		/// </summary>
		~TestPlanElementViewModel()
		{
			if (_favoritesHandler != null)
				favoritesRepo.FavoritePlansChanged -= _favoritesHandler;
		}

		/// <summary>
		/// Creates an element without content; IsFavorite stays false and no change handler is
		/// attached.
		/// </summary>
		public TestPlanElementViewModel(string title, string description) : base(title, description)
        {
        }

		/// <summary>
		/// Besides title and description, equality uses the IsCurrentUser value inherited from the
		/// base class.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as TestPlanElementViewModel;
			return other != null && other.Title == Title && other.Description == Description &&
					other.IsCurrentUser == IsCurrentUser;
		}

		public override int GetHashCode() => base.GetHashCode();

		public void ToogleFavorite()
		{
			favoritesRepo.SetFavorite(Content as TestPlan, !IsFavorite);
		}

        /// <summary>
        /// Throws for content that is not a TestPlan, and returns null instead of a map if
        /// cancellation is requested before or after the repository call, so callers must handle
        /// null. Each entry keeps its test status name, color, rank and final flag, plus the
        /// plan-level count and percentage; for example, an entry with Count 3 becomes a StatusInfo
        /// with amount 3.
        /// </summary>
        protected override async Task<StatusInfo[]> AcquireStatusMap(JiraIssue content, CancellationToken ct = default)
        {
			if (!(content is TestPlan))
				throw new ArgumentException("Content should be of TestPlan Type");
			var plan = content as TestPlan;

			if (ct.IsCancellationRequested)
				return null;

			var status = await planRepo.StatusOf(plan, ct);
			if (ct.IsCancellationRequested)
				return null;

			var statusMap = status.AllStatus.Select(planStatus =>
			{
				var testStatus = planStatus.TestStatus;
				return new StatusInfo(
				name: testStatus.Name,
				colorHexCode: testStatus.ColorHexCode,
				rank: testStatus.Rank,
				amount: planStatus.Count,
				percentage: planStatus.Percentage,
				isFinal: testStatus.IsFinal
			);
			}
			).ToArray();

			return statusMap;
        }   
    }
}
