/*
 * Runs a defect-creation form as an Android fragment. OnCreateView inflates the layout, sets field
 * titles and hints from the view model, attaches the four spinner adapters, and starts the data
 * sync. Data coming from the view model arrives through OnPropertyChanged, which refills the lists
 * the adapters were built over and moves the spinner selections. User edits go the other way
 * through the handlers that SetBindings attaches, each running a view-model command, and
 * CleanupBindings detaches the same handlers. All of these handlers use the views and adapters
 * that OnCreateView assigns, so they rely on it having run first.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;

using Autofac;


using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.Spinner;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Views;

using XrayCore;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments
{
	public class CreateDefectFragment : BaseFragment<CreateDefectViewModel>
	{
		private ActionBar ActionBar;

		private CreateToolbar CreateToolbar;

		private ProgressBar ProgressBar;
		private LinearLayout ContentView;

		private TextView IssueTypeTitle;
		private Spinner IssueTypeSpinner;

		private TextView ProjectTitle;
		private Spinner ProjectSpinner;

		private TextView SummaryTitle;
		private EditText SummaryEditText;

		private TextView DescriptionTitle;
		private EditText DescriptionEditText;

		private TextView PriorityTitle;
		private Spinner PrioritySpinner;

		private TextView FixVersionTitle;
		private Spinner FixVersionSpinner;

		private TextView AssigneeTitle;
		private ImageView AssigneeIcon;
		private TextView AssigneeText;

		private TextView ReporterTitle;
		private ImageView ReporterIcon;
		private TextView ReporterText;

		/// <summary>
		/// These four lists are created once in the constructor and are only refilled in place
		/// (Clear then AddRange), never replaced. So the instances handed to the adapters stay the
		/// ones holding current data, and the selection handlers index the same items the spinners
		/// show.
		/// </summary>
		private List<ProjectVersionElementViewModel> FixVersionList;
		private List<IssuePriorityElementViewModel> PriorityList;
		private List<IssueTypeElementViewModel> TypeList;
		private List<ProjectElementViewModel> ProjectList;

		private FixVersionAdapter FixVersionAdapter;
		private IssuePriorityAdapter IssuePriorityAdapter;
		private IssueTypeAdapter IssueTypeAdapter;
		private ProjectAdapter ProjectAdapter;

		/// <summary>
		/// A null view model falls back to one resolved from App.Container. The lists are built
		/// here, before OnCreateView, so they exist when the adapters are created over them.
		/// </summary>
		public CreateDefectFragment(CreateDefectViewModel viewModel) : base(viewModel ?? App.Container.Resolve<CreateDefectViewModel>())
		{
			FixVersionList = new List<ProjectVersionElementViewModel>();
			PriorityList = new List<IssuePriorityElementViewModel>();
			TypeList = new List<IssueTypeElementViewModel>();
			ProjectList = new List<ProjectElementViewModel>();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			var view = inflater.Inflate(Resource.Layout.fragment_create_defect, container, false) as RelativeLayout;

			// Each call to OnCreateView builds new adapters, but they are given the same list
			// fields, so data loaded earlier is still there.
			FixVersionAdapter = new FixVersionAdapter(Context, ref FixVersionList);
			IssuePriorityAdapter = new IssuePriorityAdapter(Context, ref PriorityList);
			IssueTypeAdapter = new IssueTypeAdapter(Context, ref TypeList);
			ProjectAdapter = new ProjectAdapter(Context, ref ProjectList);

			CreateToolbar = view.FindViewById<CreateToolbar>(Resource.Id.createToolbar);

			ProgressBar = view.FindViewById<ProgressBar>(Resource.Id.progress);
			ContentView = view.FindViewById<LinearLayout>(Resource.Id.content);

			IssueTypeTitle = view.FindViewById<TextView>(Resource.Id.issueTypeTitle);
			IssueTypeSpinner = view.FindViewById<Spinner>(Resource.Id.issueTypeSpinner);

			ProjectTitle = view.FindViewById<TextView>(Resource.Id.projectTitle);
			ProjectSpinner = view.FindViewById<Spinner>(Resource.Id.projectSpinner);

			SummaryTitle = view.FindViewById<TextView>(Resource.Id.summaryTitle);
			SummaryEditText = view.FindViewById<EditText>(Resource.Id.summaryEditText);

			DescriptionTitle = view.FindViewById<TextView>(Resource.Id.descriptionTitle);
			DescriptionEditText = view.FindViewById<EditText>(Resource.Id.descriptionEditText);

			PriorityTitle = view.FindViewById<TextView>(Resource.Id.priorityTitle);
			PrioritySpinner = view.FindViewById<Spinner>(Resource.Id.prioritySpinner);

			FixVersionTitle = view.FindViewById<TextView>(Resource.Id.fixVersionTitle);
			FixVersionSpinner = view.FindViewById<Spinner>(Resource.Id.fixVersionSpinner);

			AssigneeTitle = view.FindViewById<TextView>(Resource.Id.assigneeTitle);
			AssigneeIcon = view.FindViewById<ImageView>(Resource.Id.assigneeIcon);
			AssigneeText = view.FindViewById<TextView>(Resource.Id.assigneeText);

			ReporterTitle = view.FindViewById<TextView>(Resource.Id.reporterTitle);
			ReporterIcon = view.FindViewById<ImageView>(Resource.Id.reporterIcon);
			ReporterText = view.FindViewById<TextView>(Resource.Id.reporterText);

			CreateToolbar.Title = ViewModel.Title;
			CreateToolbar.CreateText = ViewModel.CreateText;

			IssueTypeTitle.Text = ViewModel.IssueTypeTitle;
			ProjectTitle.Text = ViewModel.ProjectTitle;
			SummaryTitle.Text = ViewModel.SummaryTitle;
			DescriptionTitle.Text = ViewModel.DescriptionTitle;
			PriorityTitle.Text = ViewModel.PriorityTitle;
			FixVersionTitle.Text = ViewModel.FixVersionTitle;
			AssigneeTitle.Text = ViewModel.AssgineeTitle;
			ReporterTitle.Text = ViewModel.ReporterTitle;

			SummaryEditText.Hint = ViewModel.SummaryHint;
			DescriptionEditText.Hint = ViewModel.DescriptionHint;

			AssigneeText.Text = ViewModel.AssigneePlaceholder;
			ReporterText.Text = ViewModel.ReporterPlaceholder;

			// For a Global defect only the project row is hidden. Its spinner still gets an
			// adapter and its list is still filled by OnPropertyChanged.
			if (ViewModel.Context.TypeOfDefect is CreateDefectNavigation.DefectType.Global)
			{
				ProjectTitle.Visibility = ViewStates.Gone;
				ProjectSpinner.Visibility = ViewStates.Gone;
			}

			FixVersionSpinner.Adapter = FixVersionAdapter;
			PrioritySpinner.Adapter = IssuePriorityAdapter;
			IssueTypeSpinner.Adapter = IssueTypeAdapter;
			ProjectSpinner.Adapter = ProjectAdapter;

			// The host must be AppMainTabActivity, because the custom toolbar is installed as its
			// support action bar.
			var activity = Activity as AppMainTabActivity;
			activity.SetSupportActionBar(CreateToolbar);
			ActionBar = activity.SupportActionBar;

			CreateToolbar.EnableCreation = ViewModel.CanCreate;

			// Making the content area clickable and focusable in touch mode lets a tap outside the
			// text fields take focus away from them. That fires their FocusChange handlers, which
			// call DismissInput on each focus change.
			ContentView.Clickable = true;
			ContentView.FocusableInTouchMode = true;
			SummaryEditText.FocusChange += (sender, viewFocusChangeArgs) => (sender as EditText).DismissInput();
			DescriptionEditText.FocusChange += (sender, viewFocusChangeArgs) => (sender as EditText).DismissInput();

			// Touching any spinner hides the keyboard for both text fields before the dropdown
			// opens.
			IssueTypeSpinner.Touch += (sender, touchArgs) =>
			{
				SummaryEditText.DismissInput();
				DescriptionEditText.DismissInput();

				// Assign to false to respect default functionallity.
				touchArgs.Handled = false;

			};

			ProjectSpinner.Touch += (sender, touchArgs) =>
			{
				SummaryEditText.DismissInput();
				DescriptionEditText.DismissInput();

				// Assign to false to respect default functionallity.
				touchArgs.Handled = false;

			};

			PrioritySpinner.Touch += (sender, touchArgs) =>
			{
				SummaryEditText.DismissInput();
				DescriptionEditText.DismissInput();

				// Assign to false to respect default functionallity.
				touchArgs.Handled = false;

			};

			FixVersionSpinner.Touch += (sender, touchArgs) =>
			{
				SummaryEditText.DismissInput();
				DescriptionEditText.DismissInput();

				// Assign to false to respect default functionallity.
				touchArgs.Handled = false;

			};

			// The sync starts last, after the adapters are attached and every view is found, so
			// property changes it raises land on ready views.
			ViewModel.SyncDataCommand.Execute();

			return view;
		}

		/// <summary>
		/// Maps each view-model property change onto the matching view. Property names not listed
		/// here are ignored.
		/// </summary>
		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.IsBusy):
					// Busy and content are shown exclusively: while busy only the progress bar
					// shows, and otherwise only the form shows.
					ProgressBar.Visibility = ViewModel.IsBusy ? ViewStates.Visible : ViewStates.Gone;
					ContentView.Visibility = ViewModel.IsBusy ? ViewStates.Gone : ViewStates.Visible;
					break;

				case nameof(ViewModel.FixVersions):
					// For example, if three fix versions arrive and SelectedFixVersionIndex is 1,
					// the list ends with three items, the adapter is told its data changed, and
					// the spinner is set to position 1.
					FixVersionList.Clear();
					FixVersionList.AddRange(ViewModel.FixVersions);
					FixVersionAdapter.NotifyDataSetChanged();
					FixVersionSpinner.SetSelection(ViewModel.SelectedFixVersionIndex, true);
					break;

				case nameof(ViewModel.IssuePriorities):
					PriorityList.Clear();
					PriorityList.AddRange(ViewModel.IssuePriorities);
					IssuePriorityAdapter.NotifyDataSetChanged();
					PrioritySpinner.SetSelection(ViewModel.SelectedIssuePriorityIndex, true);
					break;

				case nameof(ViewModel.IssueTypes):
					TypeList.Clear();
					TypeList.AddRange(ViewModel.IssueTypes);
					IssueTypeAdapter.NotifyDataSetChanged();
					IssueTypeSpinner.SetSelection(ViewModel.SelectedIssueTypeIndex, true);
					// The spinner is enabled only when there is a real choice. With one issue
					// type, 1 > 1 is false, so the spinner shows that type but cannot be opened.
					IssueTypeSpinner.Enabled = IssueTypeSpinner.Clickable = TypeList.Count > 1;
					break;

				case nameof(ViewModel.Projects):
					ProjectList.Clear();
					ProjectList.AddRange(ViewModel.Projects);
					ProjectAdapter.NotifyDataSetChanged();
					ProjectSpinner.SetSelection(ViewModel.SelectedProjectIndex, true);
					ProjectSpinner.Enabled = ProjectSpinner.Clickable = ProjectList.Count > 1;
					break;

				case nameof(ViewModel.CanCreate):
					CreateToolbar.EnableCreation = ViewModel.CanCreate;
					break;

				case nameof(ViewModel.Summary):
					// Writing the text raises AfterTextChanged, which runs OnSummaryTextChange.
					// This equality check, together with the one in that handler, stops the value
					// from bouncing between view and view model.
					if (SummaryEditText.Text != ViewModel.Summary) SummaryEditText.Text = ViewModel.Summary;
					break;

				case nameof(ViewModel.Description):
					if (DescriptionEditText.Text != ViewModel.Description) DescriptionEditText.Text = ViewModel.Description;
					break;

				case nameof(ViewModel.SelectedIssueTypeIndex):
					// The spinner is moved only when the index differs from its current position
					// and fits the list. With 3 types loaded, an index of 3 is skipped here and is
					// applied later, when the IssueTypes case refills the list and sets the
					// selection.
					if (ViewModel.SelectedIssueTypeIndex != IssueTypeSpinner.SelectedItemPosition && ViewModel.SelectedIssueTypeIndex < TypeList.Count) IssueTypeSpinner.SetSelection(ViewModel.SelectedIssueTypeIndex, true);
					break;

				case nameof(ViewModel.SelectedProjectIndex):
					if (ViewModel.SelectedProjectIndex != ProjectSpinner.SelectedItemPosition && ViewModel.SelectedProjectIndex < ProjectList.Count) ProjectSpinner.SetSelection(ViewModel.SelectedProjectIndex, true);
					break;

				case nameof(ViewModel.SelectedIssuePriorityIndex):
					if (ViewModel.SelectedIssuePriorityIndex != PrioritySpinner.SelectedItemPosition && ViewModel.SelectedIssuePriorityIndex < PriorityList.Count) PrioritySpinner.SetSelection(ViewModel.SelectedIssuePriorityIndex, true);
					break;

				case nameof(ViewModel.SelectedFixVersionIndex):
					if (ViewModel.SelectedFixVersionIndex != FixVersionSpinner.SelectedItemPosition && ViewModel.SelectedFixVersionIndex < FixVersionList.Count) FixVersionSpinner.SetSelection(ViewModel.SelectedFixVersionIndex, true);
					break;

				case nameof(ViewModel.ReporterIconUrl):
					// After the reporter's avatar is requested from its URL, the color filter is
					// cleared so the image is drawn untinted.
					ReporterIcon.LoadFromURL(Context, ViewModel.ReporterIconUrl, ReporterIcon.Drawable, true);
					ReporterIcon.ClearColorFilter();
					break;
			}
		}

		/// <summary>
		/// Removes exactly the handlers SetBindings adds, and calls the base cleanup last. This is
		/// the mirror image of SetBindings, which calls the base first.
		/// </summary>
		protected override void CleanupBindings()
		{
			FixVersionSpinner.ItemSelected -= OnFixVersionSelected;
			IssueTypeSpinner.ItemSelected -= OnIssueTypeSelected;
			ProjectSpinner.ItemSelected -= OnProjectSelected;
			PrioritySpinner.ItemSelected -= OnIssuePrioritySelected;

			SummaryEditText.AfterTextChanged -= OnSummaryTextChange;
			DescriptionEditText.AfterTextChanged -= OnDescriptionTextChange;

			CreateToolbar.OnCreateClick -= OnCreateClick;
			CreateToolbar.OnCloseClick -= OnCancelClick;

			ViewModel.ShowPreviousScreen -= OnShowPreviousScreen;

			base.CleanupBindings();
		}

		/// <summary>
		/// Each handler added here needs a matching removal in CleanupBindings, or repeated binding
		/// would attach it twice.
		/// </summary>
		protected override void SetBindings()
		{
			base.SetBindings();

			FixVersionSpinner.ItemSelected += OnFixVersionSelected;
			IssueTypeSpinner.ItemSelected += OnIssueTypeSelected;
			ProjectSpinner.ItemSelected += OnProjectSelected;
			PrioritySpinner.ItemSelected += OnIssuePrioritySelected;

			SummaryEditText.AfterTextChanged += OnSummaryTextChange;
			DescriptionEditText.AfterTextChanged += OnDescriptionTextChange;

			CreateToolbar.OnCreateClick += OnCreateClick;
			CreateToolbar.OnCloseClick += OnCancelClick;

			ViewModel.ShowPreviousScreen += OnShowPreviousScreen;
		}

		/// <summary>
		/// Always consumes the back press, whatever the base returns. PopBackStack with flag 0 pops
		/// entries above the named fragment but keeps that fragment, so the user lands on the run
		/// detail they came from. A step page is a pager page, not a back-stack entry: its screens
		/// stand on the pager's own stack, and popping all of it (flag 1) lands on the step. A step
		/// takes priority over a run when both are set.
		/// </summary>
		public override bool OnBackPressed()
		{
			// The base result is computed but not used to decide anything.
			var _ = base.OnBackPressed();

			// Context may be null. The null-conditional access then sends this case to the plain
			// single pop at the end.
			if (ViewModel.Context?.Step != null)
			{
				FragmentManager.PopBackStack(null, 1);
			}
			else if (ViewModel.Context?.Run != null)
			{
				FragmentManager.PopBackStack(nameof(TestRunDetailedFragment), 0);
			}
			else
			{
				// With neither a step nor a run in the context, only the top back-stack entry is
				// removed.
				FragmentManager.PopBackStack();
			}
			return true;
		}

		/// <summary>
		/// Hides the keyboard for both fields before asking the view model to create the defect.
		/// </summary>
		private void OnCreateClick(object sender, EventArgs e)
		{
			SummaryEditText.DismissInput();
			DescriptionEditText.DismissInput();

			ViewModel.CreateCommand.Execute();
		}

		/// <summary>
		/// Cancel does not pop the fragment itself; it hides the keyboard and runs ReturnCommand.
		/// </summary>
		private void OnCancelClick(object sender, EventArgs e)
		{
			SummaryEditText.DismissInput();
			DescriptionEditText.DismissInput();

			ViewModel.ReturnCommand.Execute();
		}

		private void OnFixVersionSelected(object sender, AdapterView.ItemSelectedEventArgs args)
		{
			// args.Position is used directly as an index into FixVersionList, which relies on the
			// list order matching the adapter's positions.
			var fixVersion = FixVersionList[args.Position];

			ViewModel.SetFixVersionCommand.Execute(fixVersion);
		}

		private void OnIssueTypeSelected(object sender, AdapterView.ItemSelectedEventArgs args)
		{
			var issueType = TypeList[args.Position];

			// Same position-to-list lookup as for fix versions, but over TypeList.
			ViewModel.SetIssueTypeCommand.Execute(issueType);
		}

		private void OnProjectSelected(object sender, AdapterView.ItemSelectedEventArgs args)
		{
			var project = ProjectList[args.Position];

			// The project spinner reports selections even when its row is hidden for a Global
			// defect.
			ViewModel.SetProjectCommand.Execute(project);
		}

		private void OnIssuePrioritySelected(object sender, AdapterView.ItemSelectedEventArgs args)
		{
			var issuePriority = PriorityList[args.Position];

			ViewModel.SetIssuePriorityCommand.Execute(issuePriority);
		}

		private void OnSummaryTextChange(object sender, Android.Text.AfterTextChangedEventArgs e)
		{
			// The text is forwarded only when it differs from the view model's Summary. Text that
			// OnPropertyChanged just wrote therefore does not go back as a new command.
			var text = (sender as EditText).Text;

			if (ViewModel.Summary != text)
			{
				ViewModel.SetSummaryCommand.Execute(text);
			}
		}

		private void OnDescriptionTextChange(object sender, Android.Text.AfterTextChangedEventArgs e)
		{
			var text = (sender as EditText).Text;

			// Same echo guard as for the summary, applied to Description.
			if (ViewModel.Description != text)
			{
				ViewModel.SetDescriptionCommand.Execute(text);
			}
		}

		/// <summary>
		/// When the view model raises ShowPreviousScreen, this runs the same back-stack logic as
		/// the back key and ignores its result. The sender and bundle are not used.
		/// </summary>
		private void OnShowPreviousScreen(CreateDefectViewModel from, NavigationBundle args)
		{
			OnBackPressed();
		}
	}
}
