/*
 * Lets the user edit a general issue tab's filter through four option spinners and an
 * assigned-to-me switch. OnCreateView finds the controls, takes the view model's FilterSettings as
 * CurrentSettings and calls BindFilterSettings, which copies each setting's titles, options and
 * selected index into the controls. The change handlers write user input straight back into
 * CurrentSettings. Clear resets and rebinds; accept either runs SetFilterSettingsCommand, after
 * which a FilterSettings property change dismisses the dialog, or dismisses at once. SetBindings
 * uses the switch, button and toolbar without null checks, so OnCreateView must have found them
 * first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.Design.Widget;

using XrayCore;
using XrayCore.Core;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

using Xray.Droid.UI.Adapters.Spinner;
using Xray.Droid.UI.Views;

namespace Xray.Droid.UI.Dialogs.Alert.Filter
{
    public class GeneralIssueFilterDialog : FilterSettingsDialog<GeneralIssueTabViewModel, JiraIssue, BaseJiraStateElementViewModel<JiraIssue>, GeneralIssueFilterSetting>
    {
        #region Properties
        protected ExpandableTitleEntryView VersionContainer;
        protected TextView VersionSelectionText;
        protected Spinner VersionOptionsSpinner;
        protected ExpandableTitleEntryView ResolutionContainer;
        protected TextView ResolutionSelectionText;
        protected Spinner ResolutionOptionsSpinner;
        protected ExpandableTitleEntryView StatusContainer;
        protected TextView StatusSelectionText;
        protected Spinner StatusOptionsSpinner;
        protected ExpandableTitleEntryView TypeContainer;
        protected TextView TypeSelectionText;
        protected Spinner TypeOptionsSpinner;
        protected ExpandableTitleEntryView AssigneeContainer;
        protected TextView AssigneeOnlyText;
        protected Switch AssigneeOnlySwitch;

        protected override bool SkipCreateVMEvent { get { return true; } }
        protected override bool SkipDestroyVMEvent { get { return true; } }
        protected override bool SkipAppearingVMEvent { get { return true; } }
        protected override bool SkipDisapearingVMEvent { get { return true; } }

        /// <summary>
        /// Each option list is refilled in place and never replaced, so the list handed by
        /// reference to its adapter stays the one being filled.
        /// </summary>
        List<ProjectVersionElementViewModel> versions = new List<ProjectVersionElementViewModel>();
        FixVersionAdapter fixVersionAdapter;

        List<IssueResolutionElementViewModel> resolutions = new List<IssueResolutionElementViewModel>();
        IssueResolutionAdapter resolutionAdapter;

        List<IssueStatusElementViewModel> statuses = new List<IssueStatusElementViewModel>();
        IssueStatusAdapter statusAdapter;

        List<IssueTypeElementViewModel> types = new List<IssueTypeElementViewModel>();
        IssueTypeAdapter typeAdapter;
        #endregion
        #region Constructors
        public GeneralIssueFilterDialog(GeneralIssueTabViewModel viewModel) : base(viewModel)
        { }
        #endregion
        #region Base Android
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) 
        {
            // Not attached to the container: the returned view is placed by the dialog itself.
            View view = inflater.Inflate(Resource.Layout.dialog_general_issue_filter, container, false);

            Toolbar = view.FindViewById<CreateToolbar>(Resource.Id.mainCreateToolbar);
            VersionContainer = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.issueFixVersionSetting);
            VersionSelectionText = view.FindViewById<TextView>(Resource.Id.versionSelectionText);
            VersionOptionsSpinner = view.FindViewById<Spinner>(Resource.Id.issueVersionOptions);

            ResolutionContainer = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.issueResolutionSetting);
            ResolutionSelectionText = view.FindViewById<TextView>(Resource.Id.resolutionSelectionText);
            ResolutionOptionsSpinner = view.FindViewById<Spinner>(Resource.Id.issueResolutionOptions);

            StatusContainer = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.issueStatusSetting);
            StatusSelectionText = view.FindViewById<TextView>(Resource.Id.statusSelectionText);
            StatusOptionsSpinner = view.FindViewById<Spinner>(Resource.Id.issueStatusOptions);

            TypeContainer = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.issueTypeSetting);
            TypeSelectionText = view.FindViewById<TextView>(Resource.Id.typeSelectionText);
            TypeOptionsSpinner = view.FindViewById<Spinner>(Resource.Id.issueTypeOptions);

            AssigneeContainer = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.issueAssignedToMeSetting);
            AssigneeOnlyText = view.FindViewById<TextView>(Resource.Id.assignedToMeOptionText);
            AssigneeOnlySwitch = view.FindViewById<Switch>(Resource.Id.assignedToMeSwitch);

            AcceptFiltersButton = view.FindViewById<Button>(Resource.Id.btnSetFilters);

            // The handlers below change this settings object directly, so picks take effect on it
            // before accept is pressed.
            CurrentSettings = ViewModel.FilterSettings;

            // Binding here means the controls already show the current filter when the view is
            // returned.
            BindFilterSettings();

            return view;
        }
        #endregion
        #region IView Methods
        public override void BindFilterSettings()
        {
            #region Fix Versions Selection
            // Created once and reused, so later binds such as after a clear only refill the data.
            if (fixVersionAdapter == null)
            { fixVersionAdapter = new FixVersionAdapter(Context, ref versions); }

            // The toolbar's create action is used as the clear button, labelled with the view
            // model's clear text.
            Toolbar.Title = ViewModel.FilterOptionsTitle;
            Toolbar.CreateText = ViewModel.FilterOptionsClear;
            Toolbar.EnableCreation = true;

            VersionContainer.Title = CurrentSettings.FixVersionSetting.ShortTitle;
            VersionSelectionText.Text = CurrentSettings.FixVersionSetting.Title;

            // Clearing first keeps old options from piling up: with A, B stored and C, D possible,
            // the list ends as C, D.
            versions.Clear();
            versions.AddRange(CurrentSettings.FixVersionSetting.PossibleSelections);

            // The adapter is attached only on the first bind; later binds rely on the notify
            // below.
            if (VersionOptionsSpinner.Adapter == null)
            { VersionOptionsSpinner.Adapter = fixVersionAdapter; }

            // Without this the spinner would keep drawing the options from before the refill.
            fixVersionAdapter.NotifyDataSetChanged();

            // The index must lie inside the refilled list; false turns off the jump animation. A
            // selection event this may raise is harmless, because the handler only writes when the
            // index differs.
            VersionOptionsSpinner.SetSelection(CurrentSettings.FixVersionSetting.SelectedIndex, false); 
            #endregion

            #region Resolution Selection
            // Same pattern as fix versions: build the adapter once, refill its list, attach once,
            // notify, then select the stored index.
            if (resolutionAdapter == null)
            { resolutionAdapter = new IssueResolutionAdapter(Context, ref resolutions); }

            ResolutionContainer.Title = CurrentSettings.ResolutionSetting.ShortTitle;
            ResolutionSelectionText.Text = CurrentSettings.ResolutionSetting.Title;
                
            resolutions.Clear();
            resolutions.AddRange(CurrentSettings.ResolutionSetting.PossibleSelections);

            if (ResolutionOptionsSpinner.Adapter == null)
            { ResolutionOptionsSpinner.Adapter = resolutionAdapter; }

            resolutionAdapter.NotifyDataSetChanged();

            ResolutionOptionsSpinner.SetSelection(CurrentSettings.ResolutionSetting.SelectedIndex, false); 
            #endregion

            #region Status Selection
            // Status options follow the same build-once, refill, notify and select order as the
            // other spinners.
            if (statusAdapter == null)
            { statusAdapter = new IssueStatusAdapter(Context, ref statuses); }

            StatusContainer.Title = CurrentSettings.IssueStatusSetting.ShortTitle;
            StatusSelectionText.Text = CurrentSettings.IssueStatusSetting.Title;

            statuses.Clear();
            statuses.AddRange(CurrentSettings.IssueStatusSetting.PossibleSelections);

            if (StatusOptionsSpinner.Adapter == null)
            { StatusOptionsSpinner.Adapter = statusAdapter; }

            statusAdapter.NotifyDataSetChanged();

            StatusOptionsSpinner.SetSelection(CurrentSettings.IssueStatusSetting.SelectedIndex, false); 
            #endregion

            #region Type Selection
            // Type options follow the same build-once, refill, notify and select order as the
            // other spinners.
            if (typeAdapter == null)
            { typeAdapter = new IssueTypeAdapter(Context, ref types); }

            TypeContainer.Title = CurrentSettings.IssueTypeSetting.ShortTitle;
            TypeSelectionText.Text = CurrentSettings.IssueTypeSetting.Title;

            types.Clear();
            types.AddRange(CurrentSettings.IssueTypeSetting.PossibleSelections);

            if (TypeOptionsSpinner.Adapter == null)
            { TypeOptionsSpinner.Adapter = typeAdapter; }

            typeAdapter.NotifyDataSetChanged();

            TypeOptionsSpinner.SetSelection(CurrentSettings.IssueTypeSetting.SelectedIndex, false); 
            #endregion

            #region Assigned To Toggle
            VersionContainer.Title = CurrentSettings.FixVersionSetting.ShortTitle;
            VersionSelectionText.Text = CurrentSettings.FixVersionSetting.Title;

            versions.Clear();
            versions.AddRange(CurrentSettings.FixVersionSetting.PossibleSelections);

            if (VersionOptionsSpinner.Adapter == null)
            { VersionOptionsSpinner.Adapter = fixVersionAdapter; }

            fixVersionAdapter.NotifyDataSetChanged();

            VersionOptionsSpinner.SetSelection(CurrentSettings.FixVersionSetting.SelectedIndex, false);

            // Setting Checked can raise CheckedChange; the handler ignores it when the value
            // already matches IsToggled.
            AssigneeContainer.Title = CurrentSettings.AssigneToMeSetting.ShortTitle;
            AssigneeOnlyText.Text = CurrentSettings.AssigneToMeSetting.Title;
            AssigneeOnlySwitch.Checked = CurrentSettings.AssigneToMeSetting.IsToggled; 
            #endregion

            #region Accept Button
            AcceptFiltersButton.Text = ViewModel.FilterOptionsAccept;
            #endregion
        }

        /// <summary>
        /// The dialog stays open here; it is closed by OnPropertyChanged once the view model
        /// reports a new FilterSettings.
        /// </summary>
        public override void ApplyFilterSettings() 
        {
            ViewModel.SetFilterSettingsCommand.Execute(CurrentSettings);
        }
        #endregion
        #region Event Management
        /// <summary>
        /// The base bindings are set up before this dialog's own handlers are attached.
        /// </summary>
        protected override void SetBindings() 
        {
            base.SetBindings();

            AssigneeOnlySwitch.CheckedChange += OnAssignedToMeChange;
            AcceptFiltersButton.Click += OnSettingsAccept;

            Toolbar.OnCreateClick += OnClearClick;
            Toolbar.OnCloseClick += (sender, args) => { Dismiss(); };

            if (VersionOptionsSpinner != null)
            { VersionOptionsSpinner.ItemSelected += OnFixVersionSelected; }

            if (ResolutionOptionsSpinner != null)
            { ResolutionOptionsSpinner.ItemSelected += OnResolutionSelected; }

            if (StatusOptionsSpinner != null)
            { StatusOptionsSpinner.ItemSelected += OnStatusSelected; }

            if (TypeOptionsSpinner != null)
            { TypeOptionsSpinner.ItemSelected += OnTypeSelected; }
        }

        /// <summary>
        /// Detaches the same handlers SetBindings attached, then lets the base clean up last, in
        /// the reverse order.
        /// </summary>
        protected override void CleanupBindings() 
        {
            AssigneeOnlySwitch.CheckedChange -= OnAssignedToMeChange;
            AcceptFiltersButton.Click -= OnSettingsAccept;

            Toolbar.OnCreateClick -= OnClearClick;

            if (VersionOptionsSpinner != null)
            { VersionOptionsSpinner.ItemSelected -= OnFixVersionSelected; }

            if (ResolutionOptionsSpinner != null)
            { ResolutionOptionsSpinner.ItemSelected -= OnResolutionSelected; }

            if (StatusOptionsSpinner != null)
            { StatusOptionsSpinner.ItemSelected -= OnStatusSelected; }

            if (TypeOptionsSpinner != null)
            { TypeOptionsSpinner.ItemSelected -= OnTypeSelected; }

            base.CleanupBindings();
        }

        /// <summary>
        /// Only a FilterSettings change closes the dialog, which is what follows an applied filter;
        /// other property names are ignored.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case nameof(GeneralIssueTabViewModel.FilterSettings):
                    Dismiss();
                break;
                default:
                break;
            }
        }

        /// <summary>
        /// Writes only on a real change, so re-raised events with the stored value leave the
        /// setting untouched.
        /// </summary>
        void OnAssignedToMeChange(object sender, Switch.CheckedChangeEventArgs checkedArgs)
        {
            bool isChecked = checkedArgs.IsChecked;

            if (CurrentSettings.AssigneToMeSetting.IsToggled != isChecked)
            { CurrentSettings.AssigneToMeSetting.IsToggled = isChecked; }
        }

        /// <summary>
        /// Rebinding after the reset makes every control show the reset titles, options and indices
        /// at once.
        /// </summary>
        void OnClearClick(object sender, EventArgs e)
        {
            CurrentSettings.ResetSettings();
            BindFilterSettings();
        }

        /// <summary>
        /// When the view model holds a different settings object, the command applies it and the
        /// property change closes the dialog; otherwise there is nothing to apply and it closes
        /// here.
        /// </summary>
        void OnSettingsAccept(object sender, EventArgs e)
        {
            if (ViewModel.FilterSettings != CurrentSettings)
            {
                ApplyFilterSettings();
                return;
            }

            Dismiss();
        }

        /// <summary>
        /// Position indexes the versions list, which holds PossibleSelections in order, so it can
        /// be stored as SelectedIndex directly; picking the third option stores 2.
        /// </summary>
        void OnFixVersionSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selection = selectionArgs.Position;

            if (CurrentSettings.FixVersionSetting.SelectedIndex != selection)
            { CurrentSettings.FixVersionSetting.SelectedIndex = selection; }
        }

        /// <summary>
        /// Position maps straight onto the resolution options, which were copied in order from
        /// PossibleSelections.
        /// </summary>
        void OnResolutionSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selection = selectionArgs.Position;

            if (CurrentSettings.ResolutionSetting.SelectedIndex != selection)
            { CurrentSettings.ResolutionSetting.SelectedIndex = selection; }
        }

        /// <summary>
        /// Position maps straight onto the status options, which were copied in order from
        /// PossibleSelections.
        /// </summary>
        void OnStatusSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selection = selectionArgs.Position;

            if (CurrentSettings.IssueStatusSetting.SelectedIndex != selection)
            { CurrentSettings.IssueStatusSetting.SelectedIndex = selection; }
        }

        /// <summary>
        /// Position maps straight onto the type options, which were copied in order from
        /// PossibleSelections.
        /// </summary>
        void OnTypeSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selection = selectionArgs.Position;

            if (CurrentSettings.IssueTypeSetting.SelectedIndex != selection)
            { CurrentSettings.IssueTypeSetting.SelectedIndex = selection; }
        }
        #endregion
    }
}
