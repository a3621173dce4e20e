/*
 * Backs a screen that files a Jira defect or sub-task against a test run or one of its steps.
 * AttachBundle takes the navigation context and starts SyncData. SyncData loads versions,
 * priorities, projects and issue types, wraps them in element view models and preselects one entry
 * of each list by index. The Set* commands each change one selection by looking it up by index,
 * and SetProject also reruns the sync because versions and issue types depend on the project.
 * Create chooses a repository call from the defect type and whether a step is present, and the
 * completion handlers clear IsBusy, raise property changes and report errors.
 */
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Command;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Core.Services.Interface.Business.User;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.Core.Services.Interface.Repository.Base;
using XrayCore.Core.Services.Interface.Tracking;
using XrayCore.ViewModels.Element;
using Autofac;
using System.Linq;
using System.Collections.Generic;
using XrayCore.Extensions;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Web.Exceptions;
using Xamarin.Essentials;
using Newtonsoft.Json.Linq;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
	public class CreateDefectViewModel : BaseTabViewModel
	{
		private static readonly string SYNC_DATA_COMMAND_TAG = "SYNC_DATA_COMMAND_TAG";
		private static readonly string RETURN_COMMAND_TAG = "RETURN_COMMAND_TAG";
		private static readonly string CREATE_COMMAND_TAG = "CREATE_COMMAND_TAG";

		private static readonly string SET_SUMMARY_COMMAND_TAG = "SET_SUMMARY_COMMAND_TAG";
		private static readonly string SET_DESCRIPTION_COMMAND_TAG = "SET_DESCRIPTION_COMMAND_TAG";
		private static readonly string SET_FIX_VERSION_COMMAND_TAG = "SET_FIX_VERSION_COMMAND_TAG";
		private static readonly string SET_ISSUE_TYPE_COMMAND_TAG = "SET_ISSUE_TYPE_COMMAND_TAG";
		private static readonly string SET_PROJECT_COMMAND_TAG = "SET_PROJECT_COMMAND_TAG";
		private static readonly string SET_ISSUE_PRIORITY_COMMAND_TAG = "SET_ISSUE_PRIORITY_COMMAND_TAG";

		/// <summary>
		/// Raised with a null bundle by Return and after a successful Create, in both cases on the
		/// main thread.
		/// </summary>
		public event NavigationHandler<CreateDefectViewModel, NavigationBundle> ShowPreviousScreen;

		/// <summary>
		/// Each instance resolves its repositories and services from App.Container when it is
		/// constructed.
		/// </summary>
		private readonly ITestRunRepository runRepo = App.Container.Resolve<ITestRunRepository>();
		private readonly IRunStepRepository stepRepo = App.Container.Resolve<IRunStepRepository>();
		private readonly IProjectVersionRepository versionRepo = App.Container.Resolve<IProjectVersionRepository>();
		private readonly IIssuePriorityRepository priorityRepo = App.Container.Resolve<IIssuePriorityRepository>();
		private readonly IIssueTypeRepository typeRepo = App.Container.Resolve<IIssueTypeRepository>();
		private readonly IProjectRepository projectRepo = App.Container.Resolve<IProjectRepository>();
		private readonly IUserService userService = App.Container.Resolve<IUserService>();
		private readonly ITrackingService trackingService = App.Container.Resolve<ITrackingService>();

		#region Commands
		public Command SyncDataCommand;
		public Command ReturnCommand;
		public Command CreateCommand;

		public Command<string> SetSummaryCommand;
		public Command<string> SetDescriptionCommand;
		public Command<ProjectVersionElementViewModel> SetFixVersionCommand;
		public Command<IssueTypeElementViewModel> SetIssueTypeCommand;
		public Command<ProjectElementViewModel> SetProjectCommand;
		public Command<IssuePriorityElementViewModel> SetIssuePriorityCommand;

		#endregion

		#region Data
		/// <summary>
		/// Navigation bundle for the current screen; its Run, Step, Project, TargetIssues and
		/// TypeOfDefect drive both the sync and the create request.
		/// </summary>
		private CreateDefectNavigation navigationContext;
		public CreateDefectNavigation Context
		{
			get => navigationContext;
			// Raises a change only when a different reference is assigned, so setting the same
			// bundle again is silent.
			internal set
			{
				if (navigationContext == value)
				{
					return;
				}

				navigationContext = value;

				RaisePropertyChanged(nameof(Context));
			}
		}

		/// <summary>
		/// SyncData replaces these four lists as whole new read-only lists; they stay null until
		/// the first sync reaches its assignments, and they raise no change of their own, so
		/// OnSyncCompleted and OnSetProjectCompleted notify for them.
		/// </summary>
		public IReadOnlyList<ProjectVersionElementViewModel> FixVersions;
		public IReadOnlyList<IssuePriorityElementViewModel> IssuePriorities;
		public IReadOnlyList<IssueTypeElementViewModel> IssueTypes;
		public IReadOnlyList<ProjectElementViewModel> Projects;
		#endregion

		#region Constructors

		public CreateDefectViewModel()
		{
			Title = _localizationService.GetTextFor(LC.TestRun_CreateDefect_Title_Defect);

			SyncDataCommand = new Command(SYNC_DATA_COMMAND_TAG, CanSyncData, SyncData);
			ReturnCommand = new Command(RETURN_COMMAND_TAG, CanReturn, Return);
			CreateCommand = new Command(CREATE_COMMAND_TAG, CanCreateTest, Create);

			SetSummaryCommand = new Command<string>(SET_SUMMARY_COMMAND_TAG, CanSetSummary, SetSummary);
			SetDescriptionCommand = new Command<string>(SET_DESCRIPTION_COMMAND_TAG, CanSetDescription, SetDescription);
			SetFixVersionCommand = new Command<ProjectVersionElementViewModel>(SET_FIX_VERSION_COMMAND_TAG, CanSetFixVersion, SetFixVersion);
			SetIssueTypeCommand = new Command<IssueTypeElementViewModel>(SET_ISSUE_TYPE_COMMAND_TAG, CanSetIssueType, SetIssueType);
			SetProjectCommand = new Command<ProjectElementViewModel>(SET_PROJECT_COMMAND_TAG, CanSetProject, SetProject);
			SetIssuePriorityCommand = new Command<IssuePriorityElementViewModel>(SET_ISSUE_PRIORITY_COMMAND_TAG, CanSetIssuePriority, SetIssuePriority);

			// CreateCommand is registered with false and the other registered commands with true;
			// ReturnCommand is never registered, so it has no completion handler.
			RegisterCommand(SyncDataCommand, OnSyncCompleted, true);
			RegisterCommand(CreateCommand, OnCreateCompleted, false);
			RegisterCommand(SetFixVersionCommand, OnSetFixVersionCompleted, true);
			RegisterCommand(SetIssueTypeCommand, OnSetIssueTypeCompleted, true);
			RegisterCommand(SetProjectCommand, OnSetProjectCompleted, true);
			RegisterCommand(SetIssuePriorityCommand, OnSetIssuePriorityCompleted, true);
			RegisterCommand(SetSummaryCommand, OnSetSummaryCompleted, true);
			RegisterCommand(SetDescriptionCommand, OnSetDescripionCompleted, true);
		}

		/// <summary>
		/// Decides whether the form must reload: a null bundle reloads only if a context was set
		/// before, and a CreateDefectNavigation reloads only if it is a different reference.
		/// Passing the same bundle instance twice therefore keeps the entries on the form and
		/// starts no sync.
		/// </summary>
		public override void AttachBundle<TNavigtionBundle>(TNavigtionBundle bundle)
		{
			base.AttachBundle(bundle);

			var requiresReload = false;

			if (bundle == null)
			{
				// Summary and Description are cleared whether or not a reload follows.
				requiresReload = Context != null;
				Context = null;
				Summary = null;
				Description = null;

				if (requiresReload)
				{
					Context = null;
				}
			}
			else if (bundle is CreateDefectNavigation navi)
			{
				requiresReload = Context != navi;

				if (requiresReload)
				{
					Context = navi;
					// The sync preselects the new context's project again, or the first one.
					SelectedProject = null;
					// Index 0 is the fallback SyncData uses when the context project has no key or
					// no matching project is found.
					SelectedProjectIndex = 0;

					// Defect types other than Defect and SubTask leave the title as it was.
					switch (Context.TypeOfDefect)
					{
						case CreateDefectNavigation.DefectType.Defect:
							{
								Title = _localizationService.GetTextFor(LC.TestRun_CreateDefect_Title_Defect);
							}
							break;
						case CreateDefectNavigation.DefectType.SubTask:
							{
								Title = _localizationService.GetTextFor(LC.TestRun_CreateDefect_Title_SubTask);
							}
							break;
					}
				}
			}

			// Only a changed context triggers the reload; it runs through the command, so its
			// result reaches OnSyncCompleted.
			if (requiresReload)
			{
				SyncDataCommand.Execute(false);
			}
		}
		#endregion

		#region Getters
		public string CreateText => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Create);
		public string IssueTypeTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_IssueType_Title);
		public string ProjectTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Project_Title);
		public string SummaryTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Summary_Title);
		public string SummaryHint => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Summary_Hint);
		public string DescriptionTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Description_Title);
		public string DescriptionHint => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Description_Hint);
		public string PriorityTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Priority_Title);
		public string FixVersionTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_FixVersion_Title);
		public string FixVersionNone => _localizationService.GetTextFor(LC.TestRun_CreateDefect_FixVersion_None);
		public string AssgineeTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Assignee_Title);
		public string AssigneePlaceholder => _localizationService.GetTextFor(Core.Services.Implementations.Localization.LC.TestRun_CreateDefect_Assignee_Automatic);
		public string ReporterTitle => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Reporter_Title);
		public string ReporterPlaceholder => _localizationService.GetTextFor(LC.TestRun_CreateDefect_Reporter_Me);
		private string reporterIconUrl;
		/// <summary>
		/// Filled from userService.PhotoUrl at the end of every sync.
		/// </summary>
		public string ReporterIconUrl
        {
			get => reporterIconUrl;
			internal set
            {
				if (string.Equals(reporterIconUrl, value))
                {
					return;
                }

				reporterIconUrl = value;

				RaisePropertyChanged(nameof(ReporterIconUrl));
            }
        }
		private string summary;
		public string Summary
		{
			get => summary;
			// Also raises CanCreate because a blank summary blocks creation; Description has no
			// such effect and raises only itself.
			internal set
			{
				if (string.Equals(summary, value))
				{
					return;
				}

				summary = value;

				RaisePropertyChanged(nameof(CanCreate));
				RaisePropertyChanged(nameof(Summary));
			}
		}
		private string description;
		public string Description
		{
			get => description;
			internal set
			{
				if (string.Equals(description, value))
				{
					return;
				}

				description = value;

				RaisePropertyChanged(nameof(Description));
			}
		}
		private int selectedIssuePriorityIndex;
		/// <summary>
		/// The four index properties point into the matching list and are kept in step with the
		/// Selected* objects by SyncData and the Set* handlers; the can-execute checks compare
		/// against them.
		/// </summary>
		public int SelectedIssuePriorityIndex
		{
			get => selectedIssuePriorityIndex;
			internal set
			{
				if (selectedIssuePriorityIndex == value)
				{
					return;
				}

				selectedIssuePriorityIndex = value;

				RaisePropertyChanged(nameof(SelectedIssuePriorityIndex));
			}
		}
		private int selectedIssueTypeIndex;
		public int SelectedIssueTypeIndex
		{
			get => selectedIssueTypeIndex;
			internal set
			{
				if (selectedIssueTypeIndex == value)
				{
					return;
				}

				selectedIssueTypeIndex = value;

				RaisePropertyChanged(nameof(SelectedIssueTypeIndex));
			}
		}
		private int selectedProjectIndex;
		public int SelectedProjectIndex
		{
			get => selectedProjectIndex;
			internal set
			{
				if (selectedProjectIndex == value)
				{
					return;
				}

				selectedProjectIndex = value;

				RaisePropertyChanged(nameof(SelectedProjectIndex));
			}
		}
		private int selectedFixVersionIndex;
		public int SelectedFixVersionIndex
		{
			get => selectedFixVersionIndex;
			internal set
			{
				if (selectedFixVersionIndex == value)
				{
					return;
				}

				selectedFixVersionIndex = value;

				RaisePropertyChanged(nameof(SelectedFixVersionIndex));
			}
		}
		private IssuePriorityElementViewModel selectedIssuePriority;
		public IssuePriorityElementViewModel SelectedIssuePriority
		{
			get => selectedIssuePriority;
			// Priority, issue type and project setters raise CanCreate because all three are part
			// of it; the fix version is optional, so its setter does not.
			internal set
			{
				if (Equals(selectedIssuePriority, value))
				{
					return;
				}

				selectedIssuePriority = value;

				RaisePropertyChanged(nameof(CanCreate));
				RaisePropertyChanged(nameof(SelectedIssuePriority));
			}
		}
		private IssueTypeElementViewModel selectedIssueType;
		public IssueTypeElementViewModel SelectedIssueType
		{
			get => selectedIssueType;
			internal set
			{
				if (Equals(selectedIssueType, value))
				{
					return;
				}

				selectedIssueType = value;

				RaisePropertyChanged(nameof(CanCreate));
				RaisePropertyChanged(nameof(SelectedIssueType));
			}
		}
		private ProjectElementViewModel selectedProject;
		public ProjectElementViewModel SelectedProject
		{
			get => selectedProject;
			internal set
			{
				if (Equals(selectedProject, value))
				{
					return;
				}

				selectedProject = value;

				RaisePropertyChanged(nameof(CanCreate));
				RaisePropertyChanged(nameof(SelectedProject));
			}
		}
		private ProjectVersionElementViewModel selectedFixVersion;
		public ProjectVersionElementViewModel SelectedFixVersion
		{
			get => selectedFixVersion;
			internal set
			{
				if (Equals(selectedFixVersion, value))
				{
					return;
				}

				selectedFixVersion = value;

				RaisePropertyChanged(nameof(SelectedFixVersion));
			}
		}
		#endregion Getters

		/// <summary>
		/// True only with a non-blank summary and a selected priority, issue type and project; a
		/// summary of "   " alone keeps it false.
		/// </summary>
		public bool CanCreate => !string.IsNullOrWhiteSpace(Summary) && SelectedIssuePriority != null && SelectedIssueType != null && SelectedProject != null;

		#region Actions
		#region Commands

		/// <summary>
		/// Most can-execute checks return false while IsBusy is set; Return stays available at all
		/// times.
		/// </summary>
		private bool CanSyncData()
		{
			return !IsBusy;
		}
		private bool CanReturn()
		{
			return true;
		}
		private bool CanCreateTest()
		{
			return !IsBusy && CanCreate;
		}
		private bool CanSetSummary(string summary)
		{
			return !IsBusy;
		}
		private bool CanSetDescription(string description)
		{
			return !IsBusy;
		}
		/// <summary>
		/// Allows the change only for an element in the current list that is not already selected.
		/// With [None, v1, v2] and index 1, passing v1 gives index 1 and false, passing v2 gives 2
		/// and true, and an unknown element gives -1 and false.
		/// </summary>
		private bool CanSetFixVersion(ProjectVersionElementViewModel fixVersion)
		{
			var index = FixVersions.IndexOf(element => fixVersion == element);
			return !IsBusy && index >= 0 && index != SelectedFixVersionIndex;
		}
		private bool CanSetIssueType(IssueTypeElementViewModel issueType)
		{
			var index = IssueTypes.IndexOf(element => issueType == element);
			return !IsBusy && index >= 0 && index != SelectedIssueTypeIndex;
		}
		private bool CanSetProject(ProjectElementViewModel project)
		{
			var index = Projects.IndexOf(element => project == element);
			return !IsBusy && index >= 0 && index != SelectedProjectIndex;
		}
		private bool CanSetIssuePriority(IssuePriorityElementViewModel issuePriority)
		{
			var index = IssuePriorities.IndexOf(element => issuePriority == element);
			return !IsBusy && index >= 0 && index != SelectedIssuePriorityIndex;
		}

		/// <summary>
		/// Loads in a fixed order (versions, priorities, projects, issue types) and checks the
		/// token after each await, returning Cancelled before any list or selection is touched.
		/// IsBusy is set here and cleared by the completion handlers.
		/// </summary>
		private async Task<BaseCommand.CompletionStatus> SyncData(CancellationToken ct = default)
		{
			IsBusy = true;
			// The project picked on the form wins over the context project, so after SetProject
			// the versions and issue types come from the new project.
			var projectContext = SelectedProject?.Content ?? Context?.Project;
			var versions = await versionRepo.VersionsOf(projectContext, ct);
			if (ct.IsCancellationRequested)
			{
				return BaseCommand.CompletionStatus.Cancelled;
			}
			var versionElements = versions.Select(version => new ProjectVersionElementViewModel(version)).ToList();
			var prioritiesResponse = await priorityRepo.GetAll(true, ct);
			var priorities = prioritiesResponse.Response;
			if (ct.IsCancellationRequested)
			{
				return BaseCommand.CompletionStatus.Cancelled;
			}
			var priorityElements = priorities.Select(priority => new IssuePriorityElementViewModel(priority)).ToList();
			var projectsResponse = await projectRepo.GetAll(true, ct);
			var projects = projectsResponse.Response;
			if (ct.IsCancellationRequested)
			{
				return BaseCommand.CompletionStatus.Cancelled;
			}
			var projectElements = projects.Select(project => new ProjectElementViewModel(project, true)).ToList();

			// Only a Defect narrows the server query by type and project; for a SubTask the query
			// context is left at its defaults and the filter below keeps only sub-task types.
			var context = new IssueTypeQueryContext();
			switch (Context?.TypeOfDefect)
			{
				case CreateDefectNavigation.DefectType.Defect:
					context.Type = IssueTypeQueryContext.TypeFilter.Defect;
					context.Project = projectContext;
					break;
			}

			var otypesResponse = await typeRepo.GetAll(context, true, ct);
			var otypes = otypesResponse.Response;
			if (ct.IsCancellationRequested)
			{
				return BaseCommand.CompletionStatus.Cancelled;
			}
			var typeElements = otypes
				.Where(type =>
				{
					var keep = true;
					switch (Context?.TypeOfDefect)
					{
						case CreateDefectNavigation.DefectType.Defect:
							keep = !type.IsSubTask;
							break;
						case CreateDefectNavigation.DefectType.SubTask:
							keep = type.IsSubTask;
							break;
					}

					return keep;
				})
				.Select(type => new IssueTypeElementViewModel(type)).ToList();

			// A "None" entry always sits at index 0, so FixVersions never has fewer than one entry
			// and index 0 stands for no fix version.
			versionElements.Insert(0, new ProjectVersionElementViewModel(ProjectVersionElementViewModel.GroupType.None, FixVersionNone, string.Empty));
			// Every sync empties the text fields, including the one started by SetProject, so
			// picking another project also clears the summary and description typed so far.
			Summary = string.Empty;
			Description = string.Empty;
			FixVersions = versionElements.AsReadOnly();
			IssuePriorities = priorityElements.AsReadOnly();
			IssueTypes = typeElements.AsReadOnly();
			Projects = projectElements.AsReadOnly();

			// A previous index is kept while it is still in range and otherwise reset to 0. A
			// saved index of 3 with two entries gives 2 - 1 = 1 < 3, so the index becomes 0.
			if (FixVersions.Count() - 1 < SelectedFixVersionIndex)
			{
				SelectedFixVersionIndex = 0;
			}
			SelectedFixVersion = FixVersions[SelectedFixVersionIndex];

			if (IssuePriorities.Count() - 1 < SelectedIssuePriorityIndex)
			{
				SelectedIssuePriorityIndex = 0;
			}
			SelectedIssuePriority = IssuePriorities[SelectedIssuePriorityIndex];

			// With no issue type chosen yet, the first type named "Bug" is preferred, else the
			// first type; once a type is chosen, later syncs keep its index if it is still in
			// range.
			if (SelectedIssueType == null)
			{
				SelectedIssueTypeIndex = IssueTypes.IndexOf(element => element.Content?.Name == "Bug");
				if (SelectedIssueTypeIndex < 0)
				{
					SelectedIssueTypeIndex = 0;
				}
			}

			if (IssueTypes.Count() - 1 < SelectedIssueTypeIndex)
			{
				SelectedIssueTypeIndex = 0;
			}
			// An empty issue-type list leaves the old selection in place; OnSyncCompleted then
			// reports the project as invalid.
			if (IssueTypes.Any())
			{
				SelectedIssueType = IssueTypes[SelectedIssueTypeIndex];
			}

			// A project is chosen only when none is selected, as after AttachBundle cleared it for
			// a new context; it is matched by Key against the context project, with 0 as the
			// fallback.
			if (SelectedProject == null)
			{
				if (Context?.Project?.Key != null)
				{
					SelectedProjectIndex = Projects.IndexOf(element => element.Content.Key == Context.Project.Key);
					if (SelectedProjectIndex < 0)
					{
						SelectedProjectIndex = 0;
					}
				}
				SelectedProject = Projects[SelectedProjectIndex];
			}

			ReporterIconUrl = userService.PhotoUrl;

			return BaseCommand.CompletionStatus.Completed;
		}
		/// <summary>
		/// Completes at once without waiting for the navigation it queues on the main thread.
		/// </summary>
		private Task<BaseCommand.CompletionStatus> Return(CancellationToken ct = default)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				ShowPreviousScreen?.Invoke(this, null);
			});

			return Task.FromResult(BaseCommand.CompletionStatus.Completed);
		}
		/// <summary>
		/// Copies every field before the first await so that edits made during the request do not
		/// change what is sent. The first target issue, if any, becomes the parent for a sub-task,
		/// and assignee and reporter keys stay null.
		/// </summary>
		private async Task<BaseCommand.CompletionStatus> Create(CancellationToken ct = default)
		{
			IsBusy = true;
			var baseProject = Context.Project;
			var issueFixVersion = SelectedFixVersion.Content;
			var issueType = SelectedIssueType.Content;
			var issueProject = SelectedProject.Content;
			var issuePriority = SelectedIssuePriority.Content;
			var issueSummary = Summary;
			var issueDescription = Description;
			JiraIssue parentIssue = null;
			Context?.TargetIssues.TryAt(0, out parentIssue);

			string issueAssigneeKey = null;
			string issueReporterKey = null;

			if (ct.IsCancellationRequested)
			{
				return BaseCommand.CompletionStatus.Cancelled;
			}

			var success = false;

			// Without a step, a defect is filed on the run; with a step, it is filed on the step.
			// A sub-task always goes through runRepo.CreateSubTask, in the project fetched by the
			// parent issue's ProjectId instead of the selected project.
			if (Context?.Step == null)
			{
				if (Context?.TypeOfDefect == CreateDefectNavigation.DefectType.Defect)
				{
					success = await runRepo.CreateDefect(Context.Run, issueProject, issueFixVersion, issueSummary, issueDescription, issueType, issuePriority, issueAssigneeKey, issueReporterKey, ct);
				}
				else if (Context?.TypeOfDefect == CreateDefectNavigation.DefectType.SubTask)
				{
					var project = await projectRepo.GetProject(parentIssue.ProjectId, ct);
					success = await runRepo.CreateSubTask(Context?.Run, project, issueFixVersion, issueSummary, issueDescription, issueType, issuePriority, parentIssue, issueAssigneeKey, issueReporterKey, ct);
				}
			}
			else
			{
				if (Context?.TypeOfDefect == CreateDefectNavigation.DefectType.Defect)
				{
					success = await stepRepo.CreateDefect(Context.Run, Context.Step, issueProject, issueFixVersion, issueSummary, issueDescription, issueType, issuePriority, issueAssigneeKey, issueReporterKey, ct);
				}
				else if (Context?.TypeOfDefect == CreateDefectNavigation.DefectType.SubTask)
				{
					var project = await projectRepo.GetProject(parentIssue.ProjectId, ct);
					success = await runRepo.CreateSubTask(Context?.Run, project, issueFixVersion, issueSummary, issueDescription, issueType, issuePriority, parentIssue, issueAssigneeKey, issueReporterKey, ct);
				}
			}

			// Any defect type other than Defect is tracked as a sub-task creation.
			var eventType = Context?.TypeOfDefect == CreateDefectNavigation.DefectType.Defect ? DefectEventType.CreateDefect : DefectEventType.CreateSubTask;
			// Tracking happens only after a successful create, against the step when there is one,
			// otherwise against the run.
			if (success)
			{
				if (Context?.Step != null)
				{
					await trackingService.TrackCreateDefectEvent(eventType, Context.Step, issueType, issuePriority);
				}
				else
				{
					await trackingService.TrackCreateDefectEvent(eventType, Context.Run, issueType, issuePriority);
				}
			}

			// A failed create made while the token was cancelled reports Cancelled; any other
			// failure reports Failed.
			if (success)
			{
				return BaseCommand.CompletionStatus.Completed;
			}
			else if (ct.IsCancellationRequested)
			{
				return BaseCommand.CompletionStatus.Cancelled;
			}
			else
			{
				return BaseCommand.CompletionStatus.Failed;
			}
		}
		private Task<BaseCommand.CompletionStatus> SetSummary(string summary, CancellationToken ct = default)
		{
			Summary = summary;

			return Task.FromResult(BaseCommand.CompletionStatus.Completed);
		}
		private Task<BaseCommand.CompletionStatus> SetDescription(string description, CancellationToken ct = default)
		{
			Description = description;

			return Task.FromResult(BaseCommand.CompletionStatus.Completed);
		}
		/// <summary>
		/// Looks the element up with == in the current list and stores both index and object;
		/// CanSetFixVersion returns false for elements that are not in the list. The other Set*
		/// handlers for type and priority follow the same pattern.
		/// </summary>
		private Task<BaseCommand.CompletionStatus> SetFixVersion(ProjectVersionElementViewModel versionElement, CancellationToken ct = default)
		{
			SelectedFixVersionIndex = FixVersions.IndexOf(element => element == versionElement);
			SelectedFixVersion = FixVersions[SelectedFixVersionIndex];
			return Task.FromResult(BaseCommand.CompletionStatus.Completed);
		}
		private Task<BaseCommand.CompletionStatus> SetIssueType(IssueTypeElementViewModel typeElement, CancellationToken ct = default)
		{
			SelectedIssueTypeIndex = IssueTypes.IndexOf(element => element == typeElement);
			SelectedIssueType = IssueTypes[SelectedIssueTypeIndex];
			return Task.FromResult(BaseCommand.CompletionStatus.Completed);
		}
		/// <summary>
		/// After switching the selection it awaits a full SyncData so that versions, priorities and
		/// issue types match the new project. The sync's own status is ignored and Completed is
		/// returned even if it was cancelled.
		/// </summary>
		private async Task<BaseCommand.CompletionStatus> SetProject(ProjectElementViewModel typeElement, CancellationToken ct = default)
		{
			SelectedProjectIndex = Projects.IndexOf(element => element == typeElement);
			SelectedProject = Projects[SelectedProjectIndex];
			await SyncData(ct);
			return BaseCommand.CompletionStatus.Completed;
		}
		private Task<BaseCommand.CompletionStatus> SetIssuePriority(IssuePriorityElementViewModel priorityElement, CancellationToken ct = default)
		{
			SelectedIssuePriorityIndex = IssuePriorities.IndexOf(element => element == priorityElement);
			SelectedIssuePriority = IssuePriorities[SelectedIssuePriorityIndex];
			return Task.FromResult(BaseCommand.CompletionStatus.Completed);
		}

		#endregion
		#region Results

		/// <summary>
		/// Clears IsBusy first. An empty issue-type list is reported as an invalid project and ends
		/// the handler before any notification is raised.
		/// </summary>
		private void OnSyncCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
		{
			IsBusy = false;

			if (IssueTypes != null && !IssueTypes.Any())
			{
				var error = new Error(_localizationService.GetTextFor(LC.Error_Invalid_Project_Title), _localizationService.GetTextFor(LC.Error_Invalid_Project_Message));
				this.RunUI(ErrorEvent, error);
				return;
			}

			// The lists were assigned as plain fields during the sync, so every bound property is
			// raised here to refresh the view in one pass.
			if (commandResult.Success)
			{
				RaisePropertyChanged(nameof(Summary));
				RaisePropertyChanged(nameof(Description));
				RaisePropertyChanged(nameof(FixVersions));
				RaisePropertyChanged(nameof(IssuePriorities));
				RaisePropertyChanged(nameof(IssueTypes));
				RaisePropertyChanged(nameof(Projects));
				RaisePropertyChanged(nameof(SelectedFixVersion));
				RaisePropertyChanged(nameof(SelectedIssueType));
				RaisePropertyChanged(nameof(SelectedProject));
				RaisePropertyChanged(nameof(SelectedIssuePriority));
				RaisePropertyChanged(nameof(SelectedFixVersionIndex));
				RaisePropertyChanged(nameof(SelectedIssueTypeIndex));
				RaisePropertyChanged(nameof(SelectedProjectIndex));
				RaisePropertyChanged(nameof(SelectedIssuePriorityIndex));
                RaisePropertyChanged(nameof(ReporterIconUrl));
			}
			else
			{
				// On failure, the error carries an action that executes ReturnCommand and leaves
				// the screen; it is shown only when FromCommandResult returns one.
				var error = Error.FromCommandResult(commandResult, () =>
				{
					ReturnCommand.Execute(true);
				});

				if (error != null)
				{
					this.RunUI(ErrorEvent, error);
				}
			}
		}
		/// <summary>
		/// A successful create navigates back on the main thread. A failure shows the error built
		/// from the command result, possibly replaced by the issue-type message below.
		/// </summary>
		private void OnCreateCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
		{
			IsBusy = false;
			if (commandResult.Success)
			{
				MainThread.BeginInvokeOnMainThread(() =>
				{
					ShowPreviousScreen?.Invoke(this, null);
				});
			}
			else
			{
				IsBusy = false;
				var error = Error.FromCommandResult(commandResult, null);

				if (error != null)
				{
					// For a failed HTTP request, the response body is read as JSON. For example,
					// {"errors":{"issuetype":"..."}} has a non-empty issuetype entry, so the
					// generic error is replaced by the mapping message. A body that cannot be
					// parsed is ignored, and the original error is shown.
					if (commandResult.Error is RequestFailedException ex && ex?.Response != null)
					{
						try
						{
							var json = JObject.Parse(ex.Response);
							json.TryGetValue("errors", out JToken errs);
							var issueType = errs?.Value<string>("issuetype");
							if (!string.IsNullOrEmpty(issueType))
							{
								error = new Error(null, _localizationService.GetTextFor(LC.Error_HttpCode_400_Title),
													"It's not possible to create the Defect because the issue type is not mapped as Defect.\nPlease contact your Jira admin for more details.", null);

							}
						}
						catch (System.Exception)
						{
						}
					}

					this.RunUI(ErrorEvent, error);
				}
			}
		}
		/// <summary>
		/// Raises Summary and CanCreate again after the command has run, so the create button state
		/// follows the latest text.
		/// </summary>
		private void OnSetSummaryCompleted(object sender, BaseCommand.BaseCommandResult baseCommandResult)
		{
			RaisePropertyChanged(nameof(Summary));
			RaisePropertyChanged(nameof(CanCreate));
		}
		private void OnSetDescripionCompleted(object sender, BaseCommand.BaseCommandResult baseCommandResult)
		{
			RaisePropertyChanged(nameof(Description));
			RaisePropertyChanged(nameof(CanCreate));
		}
		private void OnSetFixVersionCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
		{
			RaisePropertyChanged(nameof(SelectedFixVersion));
			RaisePropertyChanged(nameof(SelectedFixVersionIndex));
			RaisePropertyChanged(nameof(CanCreate));
		}
		private void OnSetIssueTypeCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
		{
			RaisePropertyChanged(nameof(SelectedIssueType));
			RaisePropertyChanged(nameof(SelectedIssueTypeIndex));
			RaisePropertyChanged(nameof(CanCreate));
		}
		/// <summary>
		/// Refreshes the reloaded lists and the project selection, reports an invalid project when
		/// no issue types came back, and clears the IsBusy flag that the nested SyncData set.
		/// </summary>
		private void OnSetProjectCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
		{
			RaisePropertyChanged(nameof(FixVersions));
			RaisePropertyChanged(nameof(IssuePriorities));
			RaisePropertyChanged(nameof(IssueTypes));
			RaisePropertyChanged(nameof(SelectedProject));
			RaisePropertyChanged(nameof(SelectedProjectIndex));
			RaisePropertyChanged(nameof(CanCreate));
			if (!IssueTypes.Any())
			{
				var error = new Error(_localizationService.GetTextFor(LC.Error_Invalid_Project_Title), _localizationService.GetTextFor(LC.Error_Invalid_Project_Message));
				this.RunUI(ErrorEvent, error);
			}
			IsBusy = false;
		}
		private void OnSetIssuePriorityCompleted(object sender, BaseCommand.BaseCommandResult commandResult)
		{
			RaisePropertyChanged(nameof(SelectedIssuePriority));
			RaisePropertyChanged(nameof(SelectedIssuePriorityIndex));
			RaisePropertyChanged(nameof(CanCreate));
		}

		#endregion
		#endregion
	}
}
