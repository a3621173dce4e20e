/*
 * Shows the detail screen for a single test run and keeps it in step with a
 * TestRunDetailViewModel. OnCreateView inflates and wires the sections, builds the adapters and
 * picker dialogs, then starts a sync. The view model reports results through property-change
 * notifications, which OnPropertyChanged copies into views and into list fields that the adapters
 * read. User actions flow back as view model commands. Navigation requests come back as view model
 * events and turn into fragment replacements. SetBindings and CleanupBindings attach and detach
 * the same handlers in matching pairs, so a handler is never attached twice.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Support.V4.Content;
using Android.Content;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Adapters.RecyclerV.TestRunDetails;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Xray.Droid.UI.Views;
using Xray.Droid.UI.Dialogs.BottomSheet;
using Android.Text;
using Android.Support.V7.App;
using Java.Lang;
using XrayCore.ViewModels.Tabs.TabEntry;
using System.ComponentModel;
using Xray.Droid.UI.Fragments.List.Selection;
using Xray.Droid.UI.Adapters.AdaptableL;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using Plugin.CurrentActivity;
using XrayCore.ViewModels.Tabs.Holder;
using Android.Net;
using Java.IO;
using Xray.Droid.Extensions;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.Core.Navigation;

namespace Xray.Droid.UI.Fragments
{
    /// <summary>
    /// Fragment bound to TestRunDetailViewModel. Most of its fields are assigned in OnCreateView,
    /// so anything that touches them before the view exists must guard against null, as the binding
    /// methods do.
    /// </summary>
    public class TestRunDetailedFragment : BaseFragment<TestRunDetailViewModel>
    {
        #region Generic elements
        /// <summary>
        /// Also installed as the activity's support action bar, so title and up-button changes go
        /// through both Toolbar and ActionBar.
        /// </summary>
        private CountToolbar Toolbar;
        private Android.Support.V7.App.ActionBar ActionBar;
        private XraySwipeRefresh SwipeRefresh;
        /// <summary>
        /// Scrolled to the top when a refresh ends and to the comment editor when its buttons
        /// change.
        /// </summary>
        private NestedScrollView ScrollView;
        /// <summary>
        /// Wraps all detail sections; it is hidden while the view model is busy so half-loaded data
        /// is never shown.
        /// </summary>
        private LinearLayout ContentHolder;
        #endregion

        #region Adapters
        /// <summary>
        /// One adapter per list section; each reads the matching list field declared below.
        /// </summary>
        private PreConditionAdapter preCondsAdapter;
        private StepAdapter stepsAdapter;
        private EvidenceAdapter evidenceAdapter;
        private DefectAdapter defectAdapter;
        #endregion
        #region UI 
        private TextView WarningView;
        private TextView FullNameView;
        private TitleEntryView Summary;
        private TitleEntryView Description;
        private TitleEntryView PreConditions;
        private TitleEntryView Steps;
        private TitleEntryView Definition;
        private TitleEntryView Evidences;
        private TitleEntryView Defects;
        private TitleEntryView Comment;

        private TextView SummaryTextView;
        private TextView SummaryStatusHeaderTextView;
        private TextView SummaryStatusTextView;

        private TextView DescriptionTextView;

        private TextView DefinitionTextView;

        private AdaptableLayout StepsAdaptableLayout;
        private AdaptableLayout PreConditionAdaptableLayout;
        private AdaptableLayout EvidenceAdaptableLayout;
        private AdaptableLayout DefectsAdaptableLayout;
        /// <summary>
        /// Run-level and step-level status pickers each get their own adapter and backing list, so
        /// the two menus can hold different status sets.
        /// </summary>
        private StatusAdapter statusAdapter;
        private StatusAdapter stepStatusAdapter;

        /// <summary>
        /// Comment editor with confirm and cancel buttons; a confirmed edit arrives through
        /// OnApprovedTextChange and is uploaded by OnCommentApproved.
        /// </summary>
        private ConfirmationEditText CommentEditTextView;

        private TextView PreConditionEmptyView;
        private TextView StepsEmptyView;

        private RelativeLayout AddEvidenceElement;
        private RelativeLayout AddDefectElement;
        private TextView AddEvidenceText;
        private TextView AddDefectText;

        /// <summary>
        /// These lists are handed to the adapters in OnCreateView and later only cleared and
        /// refilled in place, never reassigned, so the adapters keep reading the same objects.
        /// </summary>
        private List<PreConditionElementViewModel> preCondList = new List<PreConditionElementViewModel>();
        private List<TestStepElementViewModel> stepsList = new List<TestStepElementViewModel>();
        private List<EvidenceElementViewModel> evidenceList = new List<EvidenceElementViewModel>();
        private List<DefectElementViewModel> defectList = new List<DefectElementViewModel>();
        private List<XrayCore.ViewModels.Element.TestStatusElementViewModel> statusList = new List<XrayCore.ViewModels.Element.TestStatusElementViewModel>();
        private List<XrayCore.ViewModels.Element.TestStatusElementViewModel> stepStatusList = new List<XrayCore.ViewModels.Element.TestStatusElementViewModel>();
        #endregion

        #region Dialogs
        /// <summary>
        /// Run status changes use statusPickerDialog; a single step's status uses
        /// stepStatusPickerDialog, which is shown with the step it applies to.
        /// </summary>
        private RunStatusPickerDialog statusPickerDialog;
        private RunStatusPickerDialog stepStatusPickerDialog;
        private CreateDefectPickerDialog createDefectPickerDialog;
        private FileSourcePickerDialog fileSourcePickerDialog;
        #endregion

        /// <summary>
        /// A null view model is replaced by one resolved from the app's Autofac container, so the
        /// fragment always has a view model.
        /// </summary>
        public TestRunDetailedFragment(TestRunDetailViewModel viewModel) : base(viewModel ?? XrayCore.App.Container.Resolve<TestRunDetailViewModel>() )
        {
        }

        /// <summary>
        /// Builds the whole view tree and kicks off the first data sync. The sync result arrives
        /// later through OnPropertyChanged, which fills the views wired here.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            #region View Setup
            //Initiate Views
            RelativeLayout result = inflater.Inflate(Resource.Layout.screen_test_run_detail, container, false) as RelativeLayout;

            // Toolbar must be set before UpdateToolbar runs, and it is installed as the support
            // action bar just below.
            Toolbar = result.FindViewById<CountToolbar>(Resource.Id.test_info_toolbar);

            (Activity as AppMainTabActivity).SetSupportActionBar(Toolbar);
            // The ActionBar wrapper is kept because UpdateToolbar and the Title change handler set
            // titles and the up button on it directly.
            ActionBar = (Activity as AppCompatActivity).SupportActionBar;

            SwipeRefresh = result.FindViewById<XraySwipeRefresh>(Resource.Id.test_detail_swipeableLayout);
            ScrollView = result.FindViewById<NestedScrollView>(Resource.Id.test_detail_scroll);
            ContentHolder = result.FindViewById<LinearLayout>(Resource.Id.test_detail_contentview);

            // Get Views by id
            FullNameView = result.FindViewById<TextView>(Resource.Id.test_title_detail);
            WarningView = result.FindViewById<TextView>(Resource.Id.test_warning);
            Summary = result.FindViewById<TitleEntryView>(Resource.Id.test_info_summary);
            Description = result.FindViewById<TitleEntryView>(Resource.Id.test_info_description);
            PreConditions = result.FindViewById<TitleEntryView>(Resource.Id.test_info_preconditions);
            Steps = result.FindViewById<TitleEntryView>(Resource.Id.test_info_steps);
            Definition = result.FindViewById<TitleEntryView>(Resource.Id.test_info_test_definition);
            Evidences = result.FindViewById<TitleEntryView>(Resource.Id.test_info_evidences);
            Defects = result.FindViewById<TitleEntryView>(Resource.Id.test_info_defects);
            Comment = result.FindViewById<TitleEntryView>(Resource.Id.test_info_comment);

            // Toolbar texts are seeded from current view model values because later changes arrive
            // only as property-change notifications.
            Toolbar.ActionButtonText = ViewModel.DeleteSelectionText;
            Toolbar.CountText = ViewModel.SelectionText;
            UpdateToolbar();

            // Content starts hidden with the spinner running; the IsBusy handler reverses this
            // once loading finishes.
            ContentHolder.Visibility = ViewStates.Gone;
            SwipeRefresh.Refreshing = true;

            // SetContent inflates a section body into each TitleEntryView. Its return value is
            // kept only for the two plain text sections, whose body is the TextView itself.
            Summary.SetContent(Resource.Layout.view_detail_simple_info);
            DescriptionTextView = Description.SetContent(Resource.Layout.view_detail_text_section) as TextView;
            PreConditions.SetContent(Resource.Layout.view_detail_precondition);
            Steps.SetContent(Resource.Layout.view_detail_test_step);
            DefinitionTextView = Definition.SetContent(Resource.Layout.view_detail_text_section) as TextView;
            Evidences.SetContent(Resource.Layout.view_detail_addable);
            Defects.SetContent(Resource.Layout.view_detail_addable);
            Comment.SetContent(Resource.Layout.view_detail_editable);

            // Steps and Description stay hidden until the view model raises DisplayStepSection or
            // DisplayDescriptionSection.
            Steps.Visibility = Description.Visibility = ViewStates.Gone;
            #endregion

            //Init Adapters
            preCondsAdapter = new PreConditionAdapter(ref preCondList, Context);
            // Adapters are built before the FindViewById calls below, which attach them to their
            // layouts and give them empty-state views.
            stepsAdapter = new StepAdapter(ref stepsList, Context);
            evidenceAdapter = new EvidenceAdapter(ref evidenceList, Context);
            defectAdapter = new DefectAdapter(ref defectList, Context);
            statusAdapter = new StatusAdapter(ref statusList);
            stepStatusAdapter = new StatusAdapter(ref stepStatusList);
            #region UI Setup
            //Basic view setup
            FullNameView.Text = ViewModel.FullTitle;

            Summary.Title = ViewModel.SummaryTitle;
            Description.Title = ViewModel.DescriptionTitle;
            PreConditions.Title = ViewModel.PreConditionsTitle;
            Steps.Title = ViewModel.StepsTitle;
            Definition.Title = ViewModel.DefinitionTitle;
            Evidences.Title = ViewModel.EvidencesTitle;
            Defects.Title = ViewModel.DefectsTitle;
            Comment.Title = ViewModel.CommentTitle;

            WarningView.Text = ViewModel.WarningMessage;
            // The initial warning state is set here; later changes to DisplayWarning also toggle
            // the add buttons and comment editing.
            WarningView.Visibility = ViewModel.DisplayWarning ? ViewStates.Visible : ViewStates.Gone;

            //Summary Section Setup
            SummaryTextView = Summary.FindViewById<TextView>(Resource.Id.test_info_summary_content);
            SummaryStatusHeaderTextView = Summary.FindViewById<TextView>(Resource.Id.test_info_summary_status_header);
            SummaryStatusTextView = Summary.FindViewById<TextView>(Resource.Id.test_info_summary_status);

            SummaryStatusHeaderTextView.Text = ViewModel.RunStatusHeader; //Status Text

            //PreCondition Setup
            PreConditionAdaptableLayout = PreConditions.FindViewById<AdaptableLayout>(Resource.Id.view_detail_precondition_list);
            PreConditionEmptyView = PreConditions.FindViewById<TextView>(Resource.Id.view_detail_precondition_empty);
            // The empty-state text is set once; the adapter is given this view so it can show it
            // when the precondition list has no items.
            PreConditionEmptyView.Text = ViewModel.NoPreConditionsMessage;

            preCondsAdapter.EmptyView = PreConditionEmptyView;
            PreConditionAdaptableLayout.Adapter = preCondsAdapter;

            //Setup Test Steps
            StepsAdaptableLayout = Steps.FindViewById<AdaptableLayout>(Resource.Id.test_info_steps_content);
            StepsEmptyView = Steps.FindViewById<TextView>(Resource.Id.recycle_views_empty_message);
            StepsEmptyView.Text = ViewModel.NoStepsMessage;

            stepsAdapter.EmptyView = StepsEmptyView;
            StepsAdaptableLayout.Adapter = stepsAdapter;

            //Setup Evidences
            EvidenceAdaptableLayout = Evidences.FindViewById<AdaptableLayout>(Resource.Id.recycle_views_vertical_layout);

            // The Evidences and Defects sections share one layout, so these lookups use the same
            // ids but are scoped to each section view.
            AddEvidenceElement = Evidences.FindViewById<RelativeLayout>(Resource.Id.recycle_views_footer);
            AddEvidenceText = Evidences.FindViewById<TextView>(Resource.Id.recycle_views_title);
            EvidenceAdaptableLayout.Adapter = evidenceAdapter;
            AddEvidenceText.Text = ViewModel.AddEvidenceMenuTitle;

            //Setup Defects
            DefectsAdaptableLayout = Defects.FindViewById<AdaptableLayout>(Resource.Id.recycle_views_vertical_layout);
            AddDefectElement = Defects.FindViewById<RelativeLayout>(Resource.Id.recycle_views_footer);
            AddDefectText = Defects.FindViewById<TextView>(Resource.Id.recycle_views_title);

            DefectsAdaptableLayout.Adapter = defectAdapter;
            AddDefectText.Text = ViewModel.AddDefectMenuTitle;


            //Setup Comment
            CommentEditTextView = Comment.FindViewById<ConfirmationEditText>(Resource.Id.view_detail_editable);
            CommentEditTextView.Hint = ViewModel.AddComment;
            // The editor starts with the stored comment, and ApproveChange is called right after
            // it, in the same order as in the Comment change handler.
            CommentEditTextView.Text = ViewModel.Comment;
            CommentEditTextView.ConfirmText = ViewModel.CommentSaveChange;
            CommentEditTextView.CancelText = ViewModel.CommentCancelChange;
            CommentEditTextView.ApproveChange();

            //Prepare Status Dialog
            statusPickerDialog = new RunStatusPickerDialog(statusAdapter);
            stepStatusPickerDialog = new RunStatusPickerDialog(stepStatusAdapter);
            createDefectPickerDialog = new CreateDefectPickerDialog(string.Empty, null);
            fileSourcePickerDialog = new FileSourcePickerDialog(string.Empty, null);
            #endregion

            UpdateToolbar();
            // Starts loading; the false argument is passed the same way to every command call in
            // this class.
            ViewModel.SyncDataCommand.Execute(false);
            return result;
        }

        /// <summary>
        /// Cancels any unconfirmed comment edit when the fragment is destroyed.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
            CommentEditTextView.CancelChange();
        }

        /// <summary>
        /// The first back press only leaves evidence selection mode and is consumed; only a later
        /// press falls through to the base handling.
        /// </summary>
        public override bool OnBackPressed()
        {
            if (ViewModel.SelectionEnabled)
            {
                ViewModel.SelectionEnabled = false;
                return true;
            }

            return base.OnBackPressed();
        }

        /// <summary>
        /// Maps each view model property change to the view it affects; unlisted property names are
        /// ignored. List properties copy the new items into the shared lists and then notify the
        /// adapter.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case (nameof(ViewModel.IsBusy)):
                    // When busy, the content is hidden and the spinner runs; when idle, the
                    // reverse. This matches the initial state set in OnCreateView.
                    if (!ViewModel.IsBusy)
                    {
                        ContentHolder.Visibility = ViewStates.Visible;
                        SwipeRefresh.Refreshing = false;
                    }
                    else
                    {
                        ContentHolder.Visibility = ViewStates.Gone;
                        SwipeRefresh.Refreshing = true;
                    }
                    break;
                case (nameof(ViewModel.Title)):
                    Toolbar.Title = ActionBar.Title = ViewModel.Title;
                    break;
                case (nameof(ViewModel.FullTitle)):
                    FullNameView.Text = ViewModel.FullTitle;
                    break;
                case (nameof(ViewModel.DisplayWarning)):
                    WarningView.Visibility = ViewModel.DisplayWarning ? ViewStates.Visible : ViewStates.Gone;
                    // While a warning is shown, adding evidence or defects is hidden and the
                    // comment is read-only. Example: DisplayWarning true hides both add rows and
                    // sets Enabled to false.
                    AddDefectElement.Visibility = AddEvidenceElement.Visibility = !ViewModel.DisplayWarning ? ViewStates.Visible : ViewStates.Gone;
                    // CanUploadComment also writes Enabled, so whichever of the two properties
                    // changes last decides whether the comment can be edited.
                    CommentEditTextView.Enabled = !ViewModel.DisplayWarning;
                    break;
                case (nameof(ViewModel.WarningMessage)):
                    WarningView.Text = ViewModel.WarningMessage;
                    break;
                case (nameof(ViewModel.Summary)):
                    SummaryTextView.Text = ViewModel.Summary;
                    break;
                case (nameof(ViewModel.RunStatusHeader)):
                    SummaryStatusHeaderTextView.Text = ViewModel.RunStatusHeader;
                    break;
                case (nameof(ViewModel.RunStatus)):
                    SummaryStatusTextView.Text = ViewModel.RunStatus;
                    break;
                case (nameof(ViewModel.RunStatusColorHex)):
                    SummaryStatusTextView.SetBackgroundTint(ViewModel.RunStatusColorHex);
                    break;
                case (nameof(ViewModel.Description)):
                    DescriptionTextView.Text = ViewModel.Description;
                    break;
                case (nameof(ViewModel.Definition)):
                    DefinitionTextView.Text = ViewModel.Definition;
                    break;
                case (nameof(ViewModel.DisplayDescriptionSection)):
                    Description.Visibility = ViewModel.DisplayDescriptionSection ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case (nameof(ViewModel.DisplayDefinitionSection)):
                    Definition.Visibility = ViewModel.DisplayDefinitionSection ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case (nameof(ViewModel.DisplayStepSection)):
                    Steps.Visibility = ViewModel.DisplayStepSection ? ViewStates.Visible : ViewStates.Gone;
                    break;
                case (nameof(ViewModel.PreConditions)):
                    // The list is cleared and refilled rather than replaced, because the adapter
                    // holds this same list object.
                    preCondList.Clear();
                    preCondList.AddRange(ViewModel.PreConditions);
                    preCondsAdapter.NotifyDataSetChange();
                    break;
                case (nameof(ViewModel.Steps)):
                    stepsList.Clear();
                    stepsList.AddRange(ViewModel.Steps);
                    stepsAdapter.NotifyDataSetChange();
                    break;
                case (nameof(ViewModel.Evidences)):
                    evidenceList.Clear();
                    evidenceList.AddRange(ViewModel.Evidences);
                    evidenceAdapter.NotifyDataSetChange();
                    break;
                case (nameof(ViewModel.Defects)):
                    defectList.Clear();
                    defectList.AddRange(ViewModel.Defects);
                    defectAdapter.NotifyDataSetChange();
                    break;
                case (nameof(ViewModel.Comment)):
                    // The text is only overwritten when it differs, so an echo of the user's own
                    // upload does not reset the editor. If ApproveChange raises
                    // OnApprovedTextChange, OnCommentApproved sees equal text and skips a second
                    // upload.
                    if (!CommentEditTextView.Text.Equals(ViewModel.Comment))
                    {
                        CommentEditTextView.Text = ViewModel.Comment;
                        CommentEditTextView.ApproveChange();
                    }
                    break;
                case (nameof(ViewModel.CanUploadComment)):
                    CommentEditTextView.Enabled = ViewModel.CanUploadComment;
                    break;
                case (nameof(ViewModel.TestStatusList)):
                    statusList.Clear();
                    statusList.AddRange(ViewModel.TestStatusList);
                    // Status adapters use NotifyDataSetChanged, while the section adapters above
                    // use their own NotifyDataSetChange.
                    statusAdapter.NotifyDataSetChanged();
                    break;
                case (nameof(ViewModel.TestStepStatusList)):
                    stepStatusList.Clear();
                    stepStatusList.AddRange(ViewModel.TestStepStatusList);
                    stepStatusAdapter.NotifyDataSetChanged();         
                    break;
                case (nameof(ViewModel.SelectionEnabled)):
                    UpdateToolbar();
                    break;
                case (nameof(ViewModel.SelectionText)):
                    Toolbar.CountText = ViewModel.SelectionText;
                    break;
                case (nameof(ViewModel.DeleteSelectionText)):
                    Toolbar.ActionButtonText = ViewModel.DeleteSelectionText;
                    break;
                case (nameof(ViewModel.AllSelected)):
                    Toolbar.AreAllChecked = ViewModel.AllSelected;
                    break;
            }
        }

        /// <summary>
        /// Detaches every handler that SetBindings attaches. The null checks let this run before
        /// OnCreateView has created the views and dialogs. The base cleanup runs last.
        /// </summary>
        protected override void CleanupBindings()
        {
            if (statusPickerDialog != null) statusPickerDialog.OnClickEvent -= OnStatusDialogClick;
            if (stepStatusPickerDialog != null) stepStatusPickerDialog.OnClickEvent -= OnStepStatusDialogClick;
            if (fileSourcePickerDialog != null) fileSourcePickerDialog.OnElementClick -= OnSourceDialogClick;
            if (createDefectPickerDialog != null) createDefectPickerDialog.OnElementClick -= OnCreateDefectDialogClick;

            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange -= OnRefreshChange;
                SwipeRefresh.Refresh -= OnRefresh;
            }

            if (Summary != null)
            {
                SummaryStatusTextView.Click -= OnTestRunClick;
            }

            if (Steps != null)
            {
                stepsAdapter.OnItemClicked -= OnStepElementClick;
                stepsAdapter.OnStatusClick -= OnStepStatusElementClick;
            }

            if (PreConditions != null)
            {
                preCondsAdapter.OnItemClicked -= OnPreconditionElementClick;
            }

            if (Evidences != null)
            {
                AddEvidenceElement.Click -= OnAddEvidenceClick;
                evidenceAdapter.OnItemClicked -= OnEvidenceElementClick;
                evidenceAdapter.OnItemLongClicked -= OnEvidenceElementLongClick;
            }

            if (Defects != null)
            {
                AddDefectElement.Click -= OnAddDefectClick;
                defectAdapter.OnItemClicked -= OnDefectElementClick;
            }

            if (Comment != null)
            {
                CommentEditTextView.OnApprovedTextChange -= OnCommentApproved;
                CommentEditTextView.OnManageButtonsChange -= OnCommentButtonVisibility;
                CommentEditTextView.LongClick -= OnCommentLongClick;

            }

            if (Toolbar != null)
            {
                Toolbar.OnActionClick -= OnToolbarDelete;
                Toolbar.OnCheckAllChange -= OntoolbarCheckChange;
            }


            // View model navigation events are removed without a null check, because the
            // constructor guarantees a view model.
            ViewModel.ShowCreateDefect -= OnShowCreateDefect;
            ViewModel.ShowCreateSubTask -= OnShowCreateSubTask;
            ViewModel.ShowAddSubTask -= OnShowAddSubTask;
            ViewModel.ShowStepsDetailed -= OnShowTestStep;
            ViewModel.ShowPreCondition -= OnShowPrecondition;
            ViewModel.ShowDefect -= OnShowdefect;
            ViewModel.ShowEvidenceScreen -= OnShowEvidence;
            ViewModel.ShowPreviousScreen -= OnShowPreviousScreen;

            base.CleanupBindings();
        }

        /// <summary>
        /// Mirror of CleanupBindings; the base bindings are attached first, then view model
        /// navigation events, then dialog, adapter and view events. Any handler added here needs a
        /// matching removal there.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();

            ViewModel.ShowCreateDefect += OnShowCreateDefect;
            ViewModel.ShowCreateSubTask += OnShowCreateSubTask;
            ViewModel.ShowAddSubTask += OnShowAddSubTask;
            ViewModel.ShowStepsDetailed += OnShowTestStep;
            ViewModel.ShowPreCondition += OnShowPrecondition;
            ViewModel.ShowDefect += OnShowdefect;
            ViewModel.ShowEvidenceScreen += OnShowEvidence;
            ViewModel.ShowPreviousScreen += OnShowPreviousScreen;


            // Dialog handlers are attached only if OnCreateView has already created the dialogs;
            // otherwise they are skipped.
            if (statusPickerDialog != null) statusPickerDialog.OnClickEvent += OnStatusDialogClick;
            if (stepStatusPickerDialog != null) stepStatusPickerDialog.OnClickEvent += OnStepStatusDialogClick;
            if (fileSourcePickerDialog != null) fileSourcePickerDialog.OnElementClick += OnSourceDialogClick;
            if (createDefectPickerDialog != null) createDefectPickerDialog.OnElementClick += OnCreateDefectDialogClick;

            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange += OnRefreshChange;
                SwipeRefresh.Refresh += OnRefresh;
            }

            if(Summary != null)
            {
                SummaryStatusTextView.Click += OnTestRunClick;
            }

            if (Steps != null)
            {
                stepsAdapter.OnItemClicked += OnStepElementClick;
                stepsAdapter.OnStatusClick +=  OnStepStatusElementClick;
            }

            if (PreConditions != null)
            {
                preCondsAdapter.OnItemClicked += OnPreconditionElementClick;
            }

            if (Evidences != null)
            {
                AddEvidenceElement.Click += OnAddEvidenceClick;
                evidenceAdapter.OnItemClicked += OnEvidenceElementClick;
                evidenceAdapter.OnItemLongClicked += OnEvidenceElementLongClick;
            }

            if (Defects != null)
            {
                AddDefectElement.Click += OnAddDefectClick;
                defectAdapter.OnItemClicked += OnDefectElementClick;
            }

            if (Comment != null)
            {
                CommentEditTextView.OnApprovedTextChange += OnCommentApproved;
                CommentEditTextView.OnManageButtonsChange += OnCommentButtonVisibility;
                CommentEditTextView.LongClick += OnCommentLongClick;

            }

            if(Toolbar != null)
            {
                Toolbar.OnActionClick += OnToolbarDelete;
                Toolbar.OnCheckAllChange += OntoolbarCheckChange;
            }
        }

        #region Actions
        /// <summary>
        /// Switches the toolbar between selection mode and normal mode based on
        /// ViewModel.SelectionEnabled. Selection mode hides the up button and title and turns
        /// navigation mode off. Normal mode restores the title from the view model and turns both
        /// back on.
        /// </summary>
        private void UpdateToolbar()
        {
            if (ViewModel.SelectionEnabled)
            {
                ActionBar.SetDisplayHomeAsUpEnabled(false);
                ActionBar.SetDisplayShowTitleEnabled(false);
                Toolbar.NavigationMode = false;
            }
            else
            {
                Toolbar.Title = ActionBar.Title = ViewModel.Title;
                Toolbar.NavigationMode = true;
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                ActionBar.SetDisplayShowTitleEnabled(true);
            }
        }
        #endregion

        #region Navigation 

        /// <summary>
        /// Each navigation handler asks the host AppMainTabActivity for a fragment by tag. It then
        /// replaces this fragment in the main container and passes the view model's navigation
        /// bundle on.
        /// </summary>
        private void OnShowCreateDefect(TestRunDetailViewModel from, CreateDefectNavigation navBundle)
        {
            var create = (Activity as AppMainTabActivity).CreateFragment("CreateDefectFragmentTAG") as CreateDefectFragment;
            SelfReplace(create, Resource.Id.app_main_replacable, true, navBundle);
        }

        private void OnShowCreateSubTask(TestRunDetailViewModel from, PickParentIssueNavigation navBundle)
        {
            var create = (Activity as AppMainTabActivity).CreateFragment("PickParentIssueFragmentTAG") as PickParentIssueFragment;
            SelfReplace(create, Resource.Id.app_main_replacable, true, navBundle);
        }

        private void OnShowAddSubTask(TestRunDetailViewModel from, AddSubTaskNavigation navBundle)
        {
            var create = (Activity as AppMainTabActivity).CreateFragment("PickIssuesFragmentTAG") as AddSubTaskFragment;
            SelfReplace(create, Resource.Id.app_main_replacable, true, navBundle);
        }

        private void OnShowPrecondition(TestRunDetailViewModel from, PreConditionNavigation navBundle)
        {
            var precondition = (Activity as AppMainTabActivity).CreateFragment("PreconditionFragmentTAG") as PreConditionFragment;
            SelfReplace(precondition, Resource.Id.app_main_replacable, true, navBundle);
        }

        private void OnShowdefect(TestRunDetailViewModel from, DefectNavigation navBundle)
        {
            var defect = (Activity as AppMainTabActivity).CreateFragment("DefectFragmentTAG") as DefectFragment;
            SelfReplace(defect, Resource.Id.app_main_replacable, true, navBundle);
        }

        /// <summary>
        /// This handler uses the generic CreateFragment overload instead of casting the result.
        /// </summary>
        private void OnShowTestStep(TestRunDetailViewModel from, StepsHolderViewModelNavigation navBundle)
        {
            var teststeps =  (Activity as AppMainTabActivity).CreateFragment<TestStepsHolderFragment>("TestStepsHolderFragmentTAG");
            SelfReplace(teststeps, Resource.Id.app_main_replacable, true, navBundle);
        }

        /// <summary>
        /// Going back just pops the fragment back stack; the bundle is not used.
        /// </summary>
        private void OnShowPreviousScreen(TestRunDetailViewModel sender, NavigationBundle navBundle)
        {
            FragmentManager.PopBackStack();
        }

        /// <summary>
        /// Opens an evidence file in another app. It builds a content URI for the file through the
        /// app's FileProvider and sends an ACTION_VIEW intent with the file's MIME type, shown
        /// through a chooser.
        /// </summary>
        private void OnShowEvidence(object sender, OpenFileDescriptor fileDescriptor)
        {

            var mimeType = fileDescriptor.MimeType;
            var fileObj = new File(fileDescriptor.AbsolutePath);

            // The authority string must match the FileProvider the app declares, or GetUriForFile
            // cannot produce a URI for this file.
            var evidenceUri = FileProvider.GetUriForFile(Context, "vallera-it.xray.evidenceprovider", fileObj);

            var newIntent = new Intent();
            newIntent.SetAction(Intent.ActionView);
            newIntent.SetDataAndType(evidenceUri, mimeType);
            // The receiving app can read the content URI only because of this read grant.
            newIntent.AddFlags(ActivityFlags.GrantReadUriPermission);
            newIntent.AddFlags(ActivityFlags.NoHistory);
            newIntent.AddFlags(ActivityFlags.SingleTop);

            StartActivity(Intent.CreateChooser(newIntent, "Inspect Evidence"));
        }
        #endregion

        #region Callbacks

        /// <summary>
        /// Asks for confirmation before deleting the selected evidence. The title, message and
        /// button texts are styled with AsHtml, using a hex color and a font family for each.
        /// </summary>
        private void OnToolbarDelete(object sender, System.EventArgs clickEvent)
        {
            var delTitle = ViewModel.DeleteNotificationTitle.AsHtml("#DE000000", "sans-serif-medium");
            var delMessage = ViewModel.DeleteNotificationMessage.AsHtml("#8A000000", "sans-serif");
            var delconfirm = ViewModel.DeleteNotificationConfirmation.AsHtml("#D0021B", "sans-serif-medium");
            var delCancel = ViewModel.DeleteNotificationCancellation.AsHtml("#00A3AC", "sans-serif-medium");

            // The dialog cannot be dismissed by back or by an outside touch, so the user must pick
            // one of the two buttons.
            AlertDialog alert = new AlertDialog.Builder(Context, Resource.Style.AlertDialogTheme)
                .SetTitle(delTitle)
                .SetMessage(delMessage)
                .SetPositiveButton(delconfirm, (mDialog, args) =>
                {
                    // Deletion runs only on confirm; both buttons dismiss the dialog themselves.
                    ViewModel.DeleteCurrentSelectionCommand.Execute(false);
                    (mDialog as Android.App.Dialog).Dismiss();
                })
                .SetNegativeButton(delCancel, (mDialog, args) =>
                {
                    (mDialog as Android.App.Dialog).Dismiss();
                })
                .SetCancelable(false)
                .Create();

            alert.SetCanceledOnTouchOutside(false);
            // Dialog buttons can only be fetched once the dialog is shown, so the positive button
            // is recolored in the ShowEvent handler.
            alert.ShowEvent += OnDeleteDialogShow;
            alert.Show();
        }

        /// <summary>
        /// Opens the run status picker without a step element. OnStatusDialogClick then gets a null
        /// TestStepElement and updates the run status.
        /// </summary>
        private void OnTestRunClick(object sender, System.EventArgs clickArgs)
        {
            statusPickerDialog.Title = ViewModel.ChangeRunStatusMenuTitle;
            statusPickerDialog.Show(FragmentManager, "TestStatusPicker", null);
        }

        /// <summary>
        /// The evidence source picker is not offered while evidence selection mode is on.
        /// </summary>
        private void OnAddEvidenceClick(object sender, System.EventArgs clickArgs)
        {
            if (!ViewModel.SelectionEnabled)
            {
                fileSourcePickerDialog.Title = ViewModel.PickFileSourceTitle;
                fileSourcePickerDialog.CameraText = ViewModel.PickFileSourceCameraText;
                fileSourcePickerDialog.GalleryText = ViewModel.PickFileSourceLibraryText;
                fileSourcePickerDialog.DocumentText = ViewModel.PickFileSourceDocumentText;
                // The picker texts are refreshed from the view model just before each Show.
                fileSourcePickerDialog.Show(FragmentManager, "FileSourcePicker");
            }
        }

        /// <summary>
        /// Offers the defect creation choices, except while evidence selection mode is on.
        /// </summary>
        private void OnAddDefectClick(object sender, System.EventArgs clickArgs)
        {
            if (!ViewModel.SelectionEnabled)
            {
                createDefectPickerDialog.Title = ViewModel.CreateDefectTypeTitle;
                createDefectPickerDialog.CreateDefectText = ViewModel.CreateDefectText;
                createDefectPickerDialog.CreateSubTaskText = ViewModel.CreateSubTaskText;
                createDefectPickerDialog.AddSubTaskText = ViewModel.AddSubTaskText;

                createDefectPickerDialog.Show(FragmentManager, "CreateDefectPicker");
            }
        }

        
        /// <summary>
        /// Runs the upload command that matches the chosen source. The dialog is dismissed in every
        /// case, even for an element not matched below.
        /// </summary>
        private void OnSourceDialogClick(object sender, SourceClickEvent clickEvent)
        {
            switch(clickEvent.ClickedElement)
            {
                case SourceClickEvent.Element.Camera:
                    ViewModel.UploadEvidenceFromCameraCommand.Execute(false);
                    break;

                case SourceClickEvent.Element.Document:
                    ViewModel.UploadEvidenceFromDocumentsCommand.Execute(false);
                    break;
                case SourceClickEvent.Element.Gallery:
                    ViewModel.UploadEvidenceFromLibraryCommand.Execute(false);
                    break;
            }
            clickEvent.Dialog.Dismiss();
        }


        /// <summary>
        /// Runs the create-defect, create-sub-task or add-sub-task command for the chosen option,
        /// then always dismisses the dialog.
        /// </summary>
        private void OnCreateDefectDialogClick(object sender, DefectClickEvent clickEvent)
        {
            switch (clickEvent.ClickedElement)
            {
                case DefectClickEvent.Element.CreateDefect:
                    ViewModel.CreateDefectCommand.Execute(false);
                    break;

                case DefectClickEvent.Element.CreateSubTask:
                    ViewModel.CreateSubTaskCommand.Execute(false);
                    break;

                case DefectClickEvent.Element.AddSubTask:
                    ViewModel.AddSubTaskCommand.Execute(false);
                    break;
            }
            clickEvent.Dialog.Dismiss();
        }

        /// <summary>
        /// Sends the chosen status to the view model. If the dialog has no step element, the run
        /// status is updated; otherwise the status of that step is.
        /// </summary>
        private void OnStatusDialogClick(object sender, ClickBundle<XrayCore.Core.Domain.TestStatus, XrayCore.ViewModels.Element.TestStatusElementViewModel> clickEvent)
        {
            var dialog = clickEvent.Dialog;
            var stepElement = statusPickerDialog.TestStepElement;
            var element = clickEvent.Element;

            if (stepElement == null)
            {
                ViewModel.UpdateRunStatusCommand.Execute(element, false);
            }
            else
            {
                ViewModel.UpdateStepStatusCommand.Execute(stepElement, element, false);
            }

            dialog.Dismiss();
        }

        /// <summary>
        /// Same choice as OnStatusDialogClick, but the step is read from the step status dialog,
        /// which OnStepStatusElementClick opens with the clicked step.
        /// </summary>
        private void OnStepStatusDialogClick(object sender, ClickBundle<XrayCore.Core.Domain.TestStatus, XrayCore.ViewModels.Element.TestStatusElementViewModel> clickEvent)
        {
            var dialog = clickEvent.Dialog;
            var stepElement = stepStatusPickerDialog.TestStepElement;
            var element = clickEvent.Element;

            if (stepElement == null)
            {
                ViewModel.UpdateRunStatusCommand.Execute(element, false);
            }
            else
            {
                ViewModel.UpdateStepStatusCommand.Execute(stepElement, element, false);
            }

            dialog.Dismiss();
        }

        /// <summary>
        /// Offers to delete the comment on long press; nothing happens when there is no comment.
        /// </summary>
        private void OnCommentLongClick(object sender, View.LongClickEventArgs longClickArgs)
        {
            if (string.IsNullOrEmpty(ViewModel.Comment))
            {
                return;
            }

            var delTitle = ViewModel.CommentDeleteConfirmTitle.AsHtml("#DE000000", "sans-serif-medium");
            var delMessage = ViewModel.CommentDeleteConfirmMessage.AsHtml("#8A000000", "sans-serif");
            var delconfirm = ViewModel.CommentDeleteChange.AsHtml("#D0021B", "sans-serif-medium");
            var delCancel = ViewModel.CommentCancelChange.AsHtml("#00A3AC", "sans-serif-medium");

            AlertDialog alert = new AlertDialog.Builder(Context, Resource.Style.AlertDialogTheme)
               .SetTitle(delTitle)
               .SetMessage(delMessage)
               .SetPositiveButton(delconfirm, (mDialog, args) =>
               {
                   // Clearing the text and approving it goes through the normal approval path. If
                   // that raises OnApprovedTextChange, OnCommentApproved sees an empty string that
                   // differs from the stored comment and uploads it.
                   CommentEditTextView.Text = string.Empty;
                   CommentEditTextView.ApproveChange();
                   (mDialog as Android.App.Dialog).Dismiss();
               })
               .SetNegativeButton(delCancel, (mDialog, args) =>
               {
                   (mDialog as Android.App.Dialog).Dismiss();
               })
               .SetCancelable(false)
               .Create();

            alert.SetCanceledOnTouchOutside(false);
            alert.ShowEvent += OnDeleteDialogShow;
            alert.Show();
        }

        /// <summary>
        /// The equality check stops a loop: setting AllSelected makes OnPropertyChanged set
        /// Toolbar.AreAllChecked, which could raise this event again with the same value.
        /// </summary>
        private void OntoolbarCheckChange(object sender, bool isChecked)
        {
            if(ViewModel.AllSelected != isChecked)
            {
                ViewModel.AllSelected = isChecked;
            }
        }

        /// <summary>
        /// Recolors the positive button of the delete dialogs once they are showing.
        /// </summary>
        private void OnDeleteDialogShow(object sender, System.EventArgs e)
        {
            (sender as AlertDialog).GetButton((int)DialogButtonType.Positive).SetTextColor("#D0021B");
        }

        private void OnStepElementClick(object sender, AdaptableLayout.ClickEventBundle<TestStepElementViewModel> clickEvent)
        {
            ViewModel.ShowStepCommand.Execute(clickEvent.Content, false);
        }

        private void OnPreconditionElementClick(object sender, AdaptableLayout.ClickEventBundle<PreConditionElementViewModel> clickEvent)
        {
            ViewModel.ShowPreconditionCommand.Execute(clickEvent.Content, false);
        }

        /// <summary>
        /// Opens the shared status picker for one step, passing the step so OnStepStatusDialogClick
        /// can update that step.
        /// </summary>
        private void OnStepStatusElementClick(object sender, AdaptableLayout.ClickEventBundle<TestStepElementViewModel> clickEvent)
        {
            stepStatusPickerDialog.Title = ViewModel.ChangeStepStatusMenuTitle;
            stepStatusPickerDialog.Show(FragmentManager, "TestStatusPicker", clickEvent.Content);
        }


        /// <summary>
        /// In selection mode a tap toggles the evidence's selection; otherwise it opens the
        /// evidence.
        /// </summary>
        private void OnEvidenceElementClick(object sender, AdaptableLayout.ClickEventBundle<EvidenceElementViewModel> clickEvent)
        {
            if (ViewModel.SelectionEnabled)
            {
                ViewModel.ToggleSelectEvidence(clickEvent.Content);
            }
            else
            {
                ViewModel.ShowEvidenceCommand.Execute(clickEvent.Content, false);
            }
        }

        /// <summary>
        /// A long press toggles selection mode and also toggles the pressed item. Example: from
        /// normal mode it turns selection on and selects the item. In selection mode it turns
        /// selection off and still toggles that item.
        /// </summary>
        private void OnEvidenceElementLongClick(object sender, AdaptableLayout.ClickEventBundle<EvidenceElementViewModel> clickeEvent)
        {
            ViewModel.SelectionEnabled = !ViewModel.SelectionEnabled;
            ViewModel.ToggleSelectEvidence(clickeEvent.Content);
        }

        private void OnDefectElementClick(object sender, AdaptableLayout.ClickEventBundle<DefectElementViewModel> clickEvent)
        {
            ViewModel.ShowDefectCommand.Execute(clickEvent.Content, false);
        }


        /// <summary>
        /// Uploads only when the confirmed text differs from the view model's comment. Example:
        /// confirming unchanged text does nothing.
        /// </summary>
        private void OnCommentApproved(object sender, string approvedText)
        {
            if (!approvedText.Equals(ViewModel.Comment))
            {
                ViewModel.UploadCommentCommand.Execute(approvedText, false);
            }
        }

        /// <summary>
        /// Whether the buttons are shown or hidden, the editor's bottom edge is scrolled into view.
        /// </summary>
        private void OnCommentButtonVisibility(object sender, bool shown)
        {
            ScrollView.SmoothScrollTo(0, CommentEditTextView.Bottom);
        }

        /// <summary>
        /// Pull-to-refresh runs the same sync command as the first load in OnCreateView.
        /// </summary>
        private void OnRefresh(object sender, System.EventArgs refreshArgs)
        {
            ViewModel.SyncDataCommand.Execute(false);
        }

        /// <summary>
        /// When a refresh finishes, the view jumps back to the top so the reloaded content is seen
        /// from its start.
        /// </summary>
        private void OnRefreshChange(object sender, bool isRefreshing)
        {
            if (!isRefreshing)
            {
                ScrollView.ScrollTo(0, 0);
            }
        }
        #endregion
    }
}
