/*
 * Shows one test step's details: its step, data and expected-result texts, its evidence and defect
 * lists, a comment editor and a run status label, all fed by a TestStepDetailViewModel.
 * OnCreateView inflates and fills the views, builds adapters over lists the fragment owns, creates
 * the picker dialogs and starts a data sync. The content stays hidden behind the swipe-refresh
 * spinner until IsBusy turns false. OnPropertyChanged copies view model changes into the views.
 * SetBindings and CleanupBindings attach and detach matching handlers, which turn user actions
 * into view model commands and turn navigation events into fragment replacement or a back-stack
 * pop.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Autofac;
using Java.IO;
using Plugin.CurrentActivity;
using XrayCore;
using XrayCore.Core;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.ViewModels.Tabs.ListViewModel.SelectionList;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using XrayCore.Core.Domain;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.AdaptableL;
using Xray.Droid.UI.Dialogs.BottomSheet;
using Xray.Droid.UI.Fragments.List.Selection;
using Xray.Droid.UI.Adapters.RecyclerV.TestRunDetails;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Views;
using Xray.Droid.Extensions;

namespace Xray.Droid.UI.Fragments
{
    public class TestStepDetailFragment : BaseFragment<TestStepDetailViewModel>
    {
        /// <summary>
        /// A null view model is replaced by one resolved from the app's Autofac container, so the
        /// base class always receives an instance.
        /// </summary>
        public TestStepDetailFragment(TestStepDetailViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<TestStepDetailViewModel>()) { }

        //Lists data
        private List<EvidenceElementViewModel> evidenceList = new List<EvidenceElementViewModel>();
        /// <summary>
        /// The adapters receive these lists, with evidenceList above, by ref. OnPropertyChanged
        /// therefore clears and refills the same instances instead of assigning new lists, so the
        /// adapters keep reading the current data.
        /// </summary>
        private List<DefectElementViewModel> defectList = new List<DefectElementViewModel>();
        private List<TestStatusElementViewModel> statusList = new List<TestStatusElementViewModel>();

        //Android views
        private CountToolbar Toolbar;
        /// <summary>
        /// After SetSupportActionBar this wraps Toolbar. Title and up-navigation are set on both
        /// objects, here and in UpdateToolbar.
        /// </summary>
        private ActionBar ActionBar;
        private XraySwipeRefresh SwipeRefresh;
        private NestedScrollView ScrollView;
        private LinearLayout ContentHolder;

        private EvidenceAdapter evidenceAdapter;
        private DefectAdapter defectAdapter;
        private StatusAdapter statusAdapter;

        //Status controls
        private TextView StepStatusTextView;

        //Title entry views
        private TitleEntryView Step, Data, ExpectedResults, Evidences, Defects, Comment;

        //Content controls
        private TextView StepTextView, DataTextView, ExpectedResultsTextView;
        /// <summary>
        /// Each of these is found inside its own TitleEntryView after that entry's content layout
        /// has been inflated.
        /// </summary>
        private AdaptableLayout EvidenceAdaptableLayout, DefectsAdaptableLayout;
        private ConfirmationEditText CommentEditTextView;
        private RelativeLayout AddEvidenceElement, AddDefectElement;
        private TextView AddEvidenceText, AddDefectText;

        //Dialogs
        private RunStatusPickerDialog statusPickerDialog;
        /// <summary>
        /// The dialogs are created once per view and reused. Each click handler sets their texts
        /// again just before Show.
        /// </summary>
        private CreateDefectPickerDialog createDefectPickerDialog;
        private FileSourcePickerDialog fileSourcePickerDialog;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflated with attachToRoot false because the framework adds the returned view to the
            // container itself.
            var view = inflater.Inflate(Resource.Layout.test_step_detail_layout, container, false) as RelativeLayout;

            Toolbar = view.FindViewById<CountToolbar>(Resource.Id.toolbar);
            ((AppMainTabActivity)Activity).SetSupportActionBar(Toolbar);

            ActionBar = ((AppCompatActivity)Activity).SupportActionBar;
            SwipeRefresh = view.FindViewById<XraySwipeRefresh>(Resource.Id.swiperefresh);
            ScrollView = view.FindViewById<NestedScrollView>(Resource.Id.testStepScrollView);
            ContentHolder = view.FindViewById<LinearLayout>(Resource.Id.testStepHolder);

            StepStatusTextView = view.FindViewById<TextView>(Resource.Id.stepStatusTextView);

            Step = view.FindViewById<TitleEntryView>(Resource.Id.step);
            Data = view.FindViewById<TitleEntryView>(Resource.Id.data);
            ExpectedResults = view.FindViewById<TitleEntryView>(Resource.Id.stepExpectedResult);
            Evidences = view.FindViewById<TitleEntryView>(Resource.Id.evidences);
            Defects = view.FindViewById<TitleEntryView>(Resource.Id.defects);
            Comment = view.FindViewById<TitleEntryView>(Resource.Id.comment);

            // The toolbar's selection texts are set before the first UpdateToolbar call. Later
            // changes arrive through the SelectionText and DeleteSelectionText cases in
            // OnPropertyChanged.
            Toolbar.ActionButtonText = ViewModel.DeleteSelectionText;
            Toolbar.CountText = ViewModel.SelectionText;
            UpdateToolbar();

            // The content and the status label start hidden. The IsBusy case shows them once the
            // sync started below reports it is no longer busy.
            ContentHolder.Visibility = StepStatusTextView.Visibility = ViewStates.Gone;
            // A blank color leaves the layout's own background tint; the RunStatusHexColor case
            // applies later values.
            if (!string.IsNullOrWhiteSpace(ViewModel.RunStatusHexColor))
            {
                StepStatusTextView.SetBackgroundTint(ViewModel.RunStatusHexColor);
            }

            // The spinner is turned on before the sync starts, so the user sees loading progress
            // instead of an empty screen.
            SwipeRefresh.Refreshing = true;

            // SetContent returns the inflated content view. The `as` cast gives null if the
            // details_value layout root is not a TextView, and the Text assignments below would
            // then throw.
            StepTextView = Step.SetContent(Resource.Layout.details_value) as TextView;
            DataTextView = Data.SetContent(Resource.Layout.details_value) as TextView;
            ExpectedResultsTextView = ExpectedResults.SetContent(Resource.Layout.details_value) as TextView;
            // Evidences and Defects inflate the same layout, so both hold views with the same ids.
            // That is why the lookups further down search inside each entry rather than the whole
            // fragment view.
            Evidences.SetContent(Resource.Layout.adaptable_layout_details_evidencelist);
            Defects.SetContent(Resource.Layout.adaptable_layout_details_evidencelist);
            Comment.SetContent(Resource.Layout.inline_field_change_comment_layout);

            // `ref` hands over the field itself, which is why the lists are only mutated in place,
            // never reassigned.
            evidenceAdapter = new EvidenceAdapter(ref evidenceList, this.Context);
            defectAdapter = new DefectAdapter(ref defectList, this.Context);
            statusAdapter = new StatusAdapter(ref statusList);

            Step.Title = ViewModel.StepTitle;
            Data.Title = ViewModel.DataTitle;
            ExpectedResults.Title = ViewModel.ExpectedResultsTitle;
            Evidences.Title = ViewModel.EvidencesTitle;
            Defects.Title = ViewModel.DefectsTitle;
            Comment.Title = ViewModel.CommentTitle;

            StepTextView.Text = ViewModel.Step;
            // Data and Expected Results are shown only when they contain non-whitespace text. For
            // example, a Data value of "  " hides the whole entry, title included.
            // OnPropertyChanged applies the same rule on later changes.
            if(!string.IsNullOrWhiteSpace(ViewModel.Data))
            {
                Data.Visibility = ViewStates.Visible;
                DataTextView.Text = ViewModel.Data;
            }
            else
            {
                Data.Visibility = ViewStates.Gone;
            }
            
            if (!string.IsNullOrWhiteSpace(ViewModel.ExpectedResults))
            {
                ExpectedResults.Visibility = ViewStates.Visible;
                ExpectedResultsTextView.Text = ViewModel.ExpectedResults;
            }
            else
            {
                ExpectedResults.Visibility = ViewStates.Gone;
            }

            // Searching from Evidences rather than from the root view returns the evidence copies
            // of the shared ids "layout" and "yellow_add_element", not the defect ones.
            EvidenceAdaptableLayout = Evidences.FindViewById<AdaptableLayout>(Resource.Id.layout);
            AddEvidenceElement = Evidences.FindViewById<RelativeLayout>(Resource.Id.yellow_add_element);
            AddEvidenceText = Evidences.FindViewById<TextView>(Resource.Id.yellow_add_element_text);

            EvidenceAdaptableLayout.Adapter = evidenceAdapter;

            AddEvidenceText.Text = ViewModel.AddEvidenceMenuTitle;

            DefectsAdaptableLayout = Defects.FindViewById<AdaptableLayout>(Resource.Id.layout);
            AddDefectElement = Defects.FindViewById<RelativeLayout>(Resource.Id.yellow_add_element);
            AddDefectText = Defects.FindViewById<TextView>(Resource.Id.yellow_add_element_text);

            DefectsAdaptableLayout.Adapter = defectAdapter;

            AddDefectText.Text = ViewModel.AddDefectMenuTitle;

            // The editor lives inside the comment layout inflated by Comment.SetContent above.
            CommentEditTextView = Comment.FindViewById<ConfirmationEditText>(Resource.Id.editText);

            CommentEditTextView.Hint = ViewModel.AddComment;
            CommentEditTextView.Text = ViewModel.Comment;
            CommentEditTextView.ConfirmText = ViewModel.CommentSaveChange;
            CommentEditTextView.CancelText = ViewModel.CommentCancelChange;

            // Text followed by ApproveChange is the pattern this file uses whenever it sets the
            // comment from code. It appears again in the Comment property case and in the delete
            // confirmation.
            CommentEditTextView.ApproveChange();

            statusPickerDialog = new RunStatusPickerDialog(statusAdapter);
            // Created with empty titles and null. OnAddDefectClick and OnAddEvidenceClick fill in
            // every displayed text before each Show.
            createDefectPickerDialog = new CreateDefectPickerDialog(String.Empty, null);
            fileSourcePickerDialog = new FileSourcePickerDialog(String.Empty, null);

            UpdateToolbar();
            // The refresh gesture runs the same command with no argument.
            ViewModel.SyncDataCommand.Execute(false);

            return view;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            // Runs after base.OnDestroy and cancels any pending, unapproved edit in the comment
            // editor.
            this.CommentEditTextView.CancelChange();
        }


        #region BINDINGS
        /// <summary>
        /// Every subscription here has a matching unsubscription in CleanupBindings. Keep the two
        /// lists paired, or handlers get added twice on rebinding or keep this fragment referenced.
        /// The null checks skip controls not yet created, and each check also guards the adapter or
        /// child view made alongside it in OnCreateView.
        /// </summary>
        protected override void SetBindings()
        {
            base.SetBindings();
            //ViewModel bindings

            ViewModel.ShowCreateDefect += OnShowCreateDefect;
            ViewModel.ShowCreateSubTask += OnShowCreateSubTask;
            ViewModel.ShowAddSubTask += OnShowAddSubTask;
            ViewModel.ShowEvidenceScreen += OnShowEvidence;
            ViewModel.ShowPreviousScreen += OnShowPreviousScreen;

            if (statusPickerDialog != null)
            {
                statusPickerDialog.OnClickEvent += OnStatusDialogClick;
            }

            if (fileSourcePickerDialog != null)
            {
                fileSourcePickerDialog.OnElementClick += OnSourceDialogClick;
            }

            if (createDefectPickerDialog != null)
            {
                createDefectPickerDialog.OnElementClick += OnCreateDefectDialogClick;
            }

            //FragmentControls bindings
            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange += OnRefreshChange;
                SwipeRefresh.Refresh += OnRefresh;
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

            if (Toolbar != null)
            {
                Toolbar.OnActionClick += OnToolbarDelete;
                Toolbar.OnCheckAllChange += OntoolbarCheckChange;
            }

            if (StepStatusTextView != null)
            {
                StepStatusTextView.Click += OnTestStatusClick;
            }
        }

        /// <summary>
        /// Mirrors SetBindings in the same order and calls the base class last, the reverse of
        /// SetBindings, which calls it first.
        /// </summary>
        protected override void CleanupBindings()
        {
            //ViewModel bindings
            ViewModel.ShowCreateDefect -= OnShowCreateDefect;
            ViewModel.ShowCreateSubTask -= OnShowCreateSubTask;
            ViewModel.ShowAddSubTask -= OnShowAddSubTask;
            ViewModel.ShowEvidenceScreen -= OnShowEvidence;
            ViewModel.ShowPreviousScreen -= OnShowPreviousScreen;

            if (statusPickerDialog != null)
            {
                statusPickerDialog.OnClickEvent -= OnStatusDialogClick;
            }

            if (fileSourcePickerDialog != null)
            {
                fileSourcePickerDialog.OnElementClick -= OnSourceDialogClick;
            }

            if (createDefectPickerDialog != null)
            {
                createDefectPickerDialog.OnElementClick -= OnCreateDefectDialogClick;
            }

            //FragmentControls bindings
            if (SwipeRefresh != null)
            {
                SwipeRefresh.RefrehsingChange -= OnRefreshChange;
                SwipeRefresh.Refresh -= OnRefresh;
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

            if (StepStatusTextView != null)
            {
                StepStatusTextView.Click -= OnTestStatusClick;
            }

            base.CleanupBindings();
        }

        /// <summary>
        /// Property names not listed here are ignored. Every case writes straight into views
        /// created in OnCreateView.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsBusy):
                    // Content and status label are visible only while not busy. The spinner
                    // follows IsBusy directly, so true shows the spinner with empty content and
                    // false shows the content.
                    if (!ViewModel.IsBusy)
                    {
                        ContentHolder.Visibility = StepStatusTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        ContentHolder.Visibility = StepStatusTextView.Visibility = ViewStates.Gone;
                    }

                    SwipeRefresh.Refreshing = ViewModel.IsBusy;
                    break;
                case nameof(ViewModel.Title):
                    {
                        // Both are set because the toolbar is also the activity's support action
                        // bar.
                        Toolbar.Title = ActionBar.Title = ViewModel.Title;
                    }
                    break;
                case nameof(ViewModel.RunStatus):
                    {
                        StepStatusTextView.Text = ViewModel.RunStatus;
                    }
                    break;
                case nameof(ViewModel.RunStatusHexColor):
                    {
                        StepStatusTextView.SetBackgroundTint(ViewModel.RunStatusHexColor);
                    }
                    break;
                case nameof(ViewModel.Step):
                    {
                        StepTextView.Text = ViewModel.Step;
                    }
                    break;
                case nameof(ViewModel.Data):
                    {
                        if (!string.IsNullOrWhiteSpace(ViewModel.Data))
                        {
                            Data.Visibility = ViewStates.Visible;
                            DataTextView.Text = ViewModel.Data;
                        }
                        else
                        {
                            Data.Visibility = ViewStates.Gone;
                        }
                    }
                    break;
                case nameof(ViewModel.ExpectedResults):
                    {
                        if (!string.IsNullOrWhiteSpace(ViewModel.ExpectedResults))
                        {
                            ExpectedResults.Visibility = ViewStates.Visible;
                            ExpectedResultsTextView.Text = ViewModel.ExpectedResults;
                        }
                        else
                        {
                            ExpectedResults.Visibility = ViewStates.Gone;
                        }
                    }
                    break;
                // A null collection simply empties the list. For example, three evidences followed
                // by null leave zero items, and the adapter is still notified so the rows
                // disappear.
                case nameof(ViewModel.Evidences):
                    {
                        evidenceList.Clear();
                        if (ViewModel.Evidences != null)
                        {
                            evidenceList.AddRange(ViewModel.Evidences);
                        }

                        evidenceAdapter.NotifyDataSetChange();
                    }
                    break;
                case nameof(ViewModel.Defects):
                    {
                        defectList.Clear();
                        if (ViewModel.Defects != null)
                        {
                            defectList.AddRange(ViewModel.Defects);
                        }

                        defectAdapter.NotifyDataSetChange();
                    }
                    break;
                case nameof(ViewModel.Comment):
                    {
                        // Skips rewriting the editor when it already shows this text, for example
                        // when a comment the user just approved comes back from the view model.
                        // Rewriting it would re-run ApproveChange for no reason.
                        if (!this.CommentEditTextView.Text.Equals(ViewModel.Comment))
                        {
                            this.CommentEditTextView.Text = ViewModel.Comment;
                            this.CommentEditTextView.ApproveChange();
                        }
                    }
                    break;
                case nameof(ViewModel.CanUploadComment):
                    {
                        // The editor accepts input only while the view model allows uploading a
                        // comment.
                        this.CommentEditTextView.Enabled = ViewModel.CanUploadComment;
                    }
                    break;
                // Unlike the evidence and defect cases, there is no null check, so TestStatusList
                // must be non-null when this is raised. This adapter is refreshed with
                // NotifyDataSetChanged, not the NotifyDataSetChange used by the other two.
                case nameof(ViewModel.TestStatusList):
                    {
                        statusList.Clear();
                        statusList.AddRange(ViewModel.TestStatusList);
                        statusAdapter.NotifyDataSetChanged();
                    }
                    break;
                case nameof(ViewModel.SelectionEnabled):
                    {
                        UpdateToolbar();
                    }
                    break;
                case nameof(ViewModel.SelectionText):
                    {
                        Toolbar.CountText = ViewModel.SelectionText;
                    }
                    break;
                case nameof(ViewModel.DeleteSelectionText):
                    {
                        Toolbar.ActionButtonText = ViewModel.DeleteSelectionText;
                    }
                    break;
                case nameof(ViewModel.AllSelected):
                    {
                        Toolbar.AreAllChecked = ViewModel.AllSelected;
                    }
                    break;

            }
        }
        #endregion

        #region HELPER
        /// <summary>
        /// In selection mode the up arrow and title are hidden and NavigationMode is false, leaving
        /// the toolbar to its count and delete texts. Leaving selection mode restores the title
        /// from the view model and turns up-navigation back on.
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
                Toolbar.Title = ViewModel.Title;
                Toolbar.NavigationMode = true;
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                ActionBar.SetDisplayShowTitleEnabled(true);
            }
        }        
        #endregion

        #region NAVIGATION HANDLERS

        /// <summary>
        /// The activity builds the target fragment from a tag string, and SelfReplace swaps it into
        /// NavigationFrame with the navigation bundle. The `as` cast yields null if the tag
        /// produces a different fragment type.
        /// </summary>
        private void OnShowCreateDefect(TestStepDetailViewModel from, CreateDefectNavigation navBundle)
        {
            var fragment = (Activity as AppMainTabActivity).CreateFragment("CreateDefectFragmentTAG") as CreateDefectFragment;
            SelfReplace<CreateDefectViewModel>(fragment, Resource.Id.NavigationFrame, true, navBundle);
        }

        private void OnShowCreateSubTask(TestStepDetailViewModel from, PickParentIssueNavigation navBundle)
        {
            var fragment = (Activity as AppMainTabActivity).CreateFragment("PickParentIssueFragmentTAG") as PickParentIssueFragment;
            SelfReplace<PickParentIssueViewModel>(fragment, Resource.Id.NavigationFrame, true, navBundle);
        }

        private void OnShowAddSubTask(TestStepDetailViewModel from, AddSubTaskNavigation navBundle)
        {
            var fragment = (Activity as AppMainTabActivity).CreateFragment("PickIssuesFragmentTAG") as AddSubTaskFragment;

            SelfReplace<AddSubTaskViewModel>(fragment, Resource.Id.NavigationFrame, true, navBundle);
        }

        /// <summary>
        /// Returns to the previous fragment. The sender and the bundle are not used.
        /// </summary>
        private void OnShowPreviousScreen(TestStepDetailViewModel from, NavigationBundle navBundle)
        {
            FragmentManager.PopBackStack();
        }

        /// <summary>
        /// FileProvider turns the local path into a content URI under the given authority, which
        /// must match a provider the app declares. Without GrantReadUriPermission, the receiving
        /// app could not open that URI.
        /// </summary>
        private void OnShowEvidence(object sender, OpenFileDescriptor  fileDescriptor)
        {
            var mimeType = fileDescriptor.MimeType;
            var file = new File(fileDescriptor.AbsolutePath);
            var fileUri = FileProvider.GetUriForFile(this.Context, "vallera-it.xray.evidenceprovider", file);

            Intent overIntent = new Intent();
            overIntent.SetAction(Intent.ActionView);
            overIntent.SetDataAndType(fileUri, mimeType);
            overIntent.AddFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.NoHistory | ActivityFlags.SingleTop);

            // The chooser lets the user pick which installed app displays the file of this MIME
            // type.
            StartActivity(Intent.CreateChooser(overIntent, "Inspect Evidence"));
        }
        #endregion

        #region UI EVENT HANDLERS
        /// <summary>
        /// Shows a confirmation before deleting the selected items. The texts are styled through
        /// AsHtml with a color and a font family. The delete command runs only from the positive
        /// button. Non-cancelable with no outside-touch dismissal, the dialog closes only through
        /// its two buttons.
        /// </summary>
        private void OnToolbarDelete(object sender, EventArgs clickEvent)
        {
            var boldTitle = ViewModel.DeleteNotificationTitle.AsHtml("#DE000000", "sans-serif-medium");
            var message = ViewModel.DeleteNotificationMessage.AsHtml("#8A000000", "sans-serif");
            var confirmationButton = ViewModel.DeleteNotificationConfirmation.AsHtml("#D0021B", "sans-serif-medium");
            var cancelationButton = ViewModel.DeleteNotificationCancellation.AsHtml("#00A3AC", "sans-serif-medium");

            AlertDialog dialog = new AlertDialog.Builder(Context, Resource.Style.NoTitleAlertDialog)
                .SetTitle(boldTitle)
                .SetMessage(message)
                .SetPositiveButton(confirmationButton, (mDialog, args) =>
                {
                    ViewModel.DeleteCurrentSelectionCommand.Execute();
                    (mDialog as Android.App.Dialog).Dismiss();
                })
                .SetNegativeButton(cancelationButton, (mDialog, args) =>
                {
                    (mDialog as Android.App.Dialog).Dismiss();
                })
                .SetCancelable(false)
                .Create();

            dialog.SetCanceledOnTouchOutside(false);
            // The positive button's color can only be set once the dialog is showing, so it is
            // done in the ShowEvent handler.
            dialog.ShowEvent += OnDeleteDialogShow;

            dialog.Show();
        }

        /// <summary>
        /// The chosen status comes back through OnStatusDialogClick. The title is refreshed on
        /// every open, so later view model text changes appear the next time.
        /// </summary>
        private void OnTestStatusClick(object sender, EventArgs clickArgs)
        {
            this.statusPickerDialog.Title = ViewModel.ChangeRunStatusMenuTitle;
            this.statusPickerDialog.Show(FragmentManager, "TestStatusPicker");
        }

        /// <summary>
        /// Ignored in selection mode, so a tap on "add" while items are being selected does
        /// nothing.
        /// </summary>
        private void OnAddEvidenceClick(object sender, EventArgs clickArgs)
        {
            if(!ViewModel.SelectionEnabled)
            {
                this.fileSourcePickerDialog.Title = ViewModel.PickFileSourceTitle;
                this.fileSourcePickerDialog.CameraText = ViewModel.PickFileSourceCameraText;
                this.fileSourcePickerDialog.GalleryText = ViewModel.PickFileSourceLibraryText;
                this.fileSourcePickerDialog.DocumentText = ViewModel.PickFileSourceDocumentText;
                this.fileSourcePickerDialog.Show(this.FragmentManager, "FileSourcePicker");
            }
        }

        /// <summary>
        /// Also ignored in selection mode. The option picked in the dialog is handled by
        /// OnCreateDefectDialogClick.
        /// </summary>
        private void OnAddDefectClick(object sender, EventArgs clickArgs)
        {
            if (!ViewModel.SelectionEnabled)
            {
                this.createDefectPickerDialog.Title = ViewModel.CreateDefectTypeTitle;
                this.createDefectPickerDialog.CreateDefectText = ViewModel.CreateDefectText;
                this.createDefectPickerDialog.CreateSubTaskText = ViewModel.CreateSubTaskText;
                this.createDefectPickerDialog.AddSubTaskText = ViewModel.AddSubTaskText;
                this.createDefectPickerDialog.Show(this.FragmentManager, "CreateDefectPicker");
            }
        }
        #endregion

        #region DIALOG EVENT HANDLERS
        /// <summary>
        /// The dialog is dismissed in every case, including an element not matched by the switch.
        /// </summary>
        private void OnSourceDialogClick(object sender, SourceClickEvent clickEvent)
        {
            switch (clickEvent.ClickedElement)
            {
                case SourceClickEvent.Element.Camera:
                    ViewModel.UploadEvidenceFromCameraCommand.Execute();
                    break;
                case SourceClickEvent.Element.Document:
                    ViewModel.UploadEvidenceFromDocumentsCommand.Execute();
                    break;
                case SourceClickEvent.Element.Gallery:
                    ViewModel.UploadEvidenceFromLibraryCommand.Execute();
                    break;
            }
            clickEvent.Dialog.Dismiss();
        }

        /// <summary>
        /// The commands started here lead to the ShowCreateDefect, ShowCreateSubTask and
        /// ShowAddSubTask events handled in the navigation region, if the view model raises them.
        /// The dialog closes either way.
        /// </summary>
        private void OnCreateDefectDialogClick(object sender, DefectClickEvent clickEvent)
        {
            switch (clickEvent.ClickedElement)
            {
                case DefectClickEvent.Element.CreateDefect:
                    ViewModel.CreateDefectCommand.Execute();
                    break;
                case DefectClickEvent.Element.CreateSubTask:
                    ViewModel.CreateSubTaskCommand.Execute();
                    break;
                case DefectClickEvent.Element.AddSubTask:
                    ViewModel.AddSubTaskCommand.Execute();
                    break;
            }
            clickEvent.Dialog.Dismiss();
        }

        /// <summary>
        /// The tapped status element is passed to the command as is, and the picker is then closed.
        /// </summary>
        private void OnStatusDialogClick (object sender, ClickBundle<TestStatus, TestStatusElementViewModel> clickEvent)
        {
            var dialog = clickEvent.Dialog;
            var statusElement = clickEvent.Element;
            ViewModel.UpdateStepStatusCommand.Execute(statusElement);
            dialog.Dismiss();
        }
        #endregion

        #region CUSTOM CONTROLS EVENT HANDLERS
        /// <summary>
        /// With no saved comment there is nothing to delete, so the long press does nothing.
        /// Confirming empties the editor and approves the empty text. Cancel and the blocked
        /// outside touch leave the comment unchanged.
        /// </summary>
        private void OnCommentLongClick(object sender, View.LongClickEventArgs longClickArgs)
        {
            if(string.IsNullOrEmpty(ViewModel.Comment))
            {
                return;
            }

            var boldTitle = ViewModel.CommentDeleteConfirmTitle.AsHtml("#DE000000", "sans-serif-medium");
            var message = ViewModel.CommentDeleteConfirmMessage.AsHtml("#8A000000", "sans-serif");
            var confirmationButton = ViewModel.CommentDeleteChange.AsHtml("#D0021B", "sans-serif-medium");
            var cancelationButton = ViewModel.CommentCancelChange.AsHtml("#00A3AC", "sans-serif-medium");

            AlertDialog dialog = new AlertDialog.Builder(Context, Resource.Style.NoTitleAlertDialog)
                .SetTitle(boldTitle)
                .SetMessage(message)
                .SetPositiveButton(confirmationButton, (mDialog, args) =>
                {
                    this.CommentEditTextView.Text = String.Empty;
                    this.CommentEditTextView.ApproveChange();
                    (mDialog as Android.App.Dialog).Dismiss();
                })
                .SetNegativeButton(cancelationButton, (mDialog, args) =>
                {
                    (mDialog as Android.App.Dialog).Dismiss();
                })
                .SetCancelable(false)
                .Create();

            dialog.SetCanceledOnTouchOutside(false);
            // Reuses the same handler as the toolbar delete dialog to color the confirm button.
            dialog.ShowEvent += OnDeleteDialogShow;

            dialog.Show();
        }
        /// <summary>
        /// Writes only when the values differ. When the AllSelected case has just set
        /// AreAllChecked, toolbar and view model already agree and the write is skipped.
        /// </summary>
        private void OntoolbarCheckChange(object sender, bool isChecked)
        {
            if (ViewModel.AllSelected != isChecked)
            {
                ViewModel.AllSelected = isChecked;
            }
        }

        private void OnDeleteDialogShow(object sender, EventArgs e)
        {
            // The sender is the AlertDialog shown. GetButton returns the button only after the
            // dialog has been shown, which is why this runs from ShowEvent.
            var buttonPositive = (sender as AlertDialog).GetButton((int)DialogButtonType.Positive);
            buttonPositive.SetTextColor("#D0021B");
        }

        /// <summary>
        /// The same tap does two things: in selection mode it toggles the item, otherwise it asks
        /// the view model to open the evidence.
        /// </summary>
        private void OnEvidenceElementClick(object sender, AdaptableLayout.ClickEventBundle<EvidenceElementViewModel> clickEvent)
        {
            if (ViewModel.SelectionEnabled)
            {
                ViewModel.ToggleSelectEvidence(clickEvent.Content);
            }
            else
            {
                ViewModel.ShowEvidenceCommand.Execute(clickEvent.Content);
            }

        }
        /// <summary>
        /// Each long press flips selection mode and toggles the pressed item. A first long press
        /// enters selection mode with that item toggled. A long press while already selecting
        /// leaves selection mode and toggles that item too.
        /// </summary>
        private void OnEvidenceElementLongClick(object sender, AdaptableLayout.ClickEventBundle<EvidenceElementViewModel> clickeEvent)
        {
            ViewModel.SelectionEnabled = !ViewModel.SelectionEnabled;
            ViewModel.ToggleSelectEvidence(clickeEvent.Content);
        }

        private void OnDefectElementClick(object sender, AdaptableLayout.ClickEventBundle<DefectElementViewModel> clickEvent)
        {

        }

        /// <summary>
        /// Uploads only real changes. Approving text equal to the current comment, for example "ok"
        /// over "ok", runs no command.
        /// </summary>
        private void OnCommentApproved(object sender, string approvedText)
        {
            if (!approvedText.Equals(ViewModel.Comment))
            {
                ViewModel.UploadCommentCommand.Execute(approvedText);
            }
        }

        /// <summary>
        /// Scrolls until the editor's bottom edge is in view whenever its confirm and cancel
        /// buttons appear or disappear. The shown flag is not used.
        /// </summary>
        private void OnCommentButtonVisibility(object sender, bool shown)
        {
            this.ScrollView.SmoothScrollTo(0, CommentEditTextView.Bottom);
        }

        private void OnRefresh(object sender, EventArgs refreshArgs)
        {
            ViewModel.SyncDataCommand.Execute();
        }

        /// <summary>
        /// When refreshing ends, the view jumps back to the top of the freshly loaded content.
        /// Nothing happens when refreshing starts.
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
