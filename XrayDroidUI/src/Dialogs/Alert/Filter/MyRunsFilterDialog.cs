/*
 * Shows a filter dialog for the runs tab with three spinner sections (project, fix version and run
 * status) that edit a RunsFilterSetting held as CurrentSettings. OnCreateView finds the views,
 * takes the settings from the view model and calls BindFilterSettings, which refills the three
 * backing lists and moves each spinner to the stored index. The spinner handlers write the chosen
 * index back into the settings. Picking a project loads its versions asynchronously and then
 * rebinds. Accept sends the settings through the view model's command, and the "FilterSettings"
 * property change then dismisses the dialog.
 */
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using Xray.Droid.UI.Adapters.Spinner;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Dialogs.Alert.Filter
{
    public class MyRunsFilterDialog : FilterSettingsDialog<RunsTabViewModel, TestRun, TestRunElementViewModel, RunsFilterSetting>
    {
        #region Fields
        protected ExpandableTitleEntryView ProjectContainer;
        protected TextView ProjectSelectionText;
        protected Spinner ProjectOptionsSpinner;

        protected ExpandableTitleEntryView VersionContainer;
        protected TextView VersionSelectionText;
        protected Spinner VersionOptionsSpinner;

        protected ExpandableTitleEntryView RunStatusContainer;
        protected TextView RunStatusSelectionText;
        protected Spinner RunStatusOptionsSpinner;

        /// <summary>
        /// Each adapter is created once and keeps the list field it was given, so later binds
        /// refill that list in place instead of replacing it.
        /// </summary>
        private ProjectAdapter projectsAdapter;
        private FixVersionAdapter fixVersionAdapter;
        private RunStatusAdapter runStatusAdapter;

        private List<ProjectElementViewModel> projects = new List<ProjectElementViewModel>();
        private List<ProjectVersionElementViewModel> versions = new List<ProjectVersionElementViewModel>();
        private List<RunStatusElementViewModel> runStatuses = new List<RunStatusElementViewModel>();
        #endregion

        #region Properties
        /// <summary>
        /// All four flags return true, so the base class skips these view-model lifecycle events
        /// for this dialog.
        /// </summary>
        protected override bool SkipCreateVMEvent => true;
        protected override bool SkipDestroyVMEvent => true;
        protected override bool SkipAppearingVMEvent => true;
        protected override bool SkipDisapearingVMEvent => true;
        #endregion

        #region Constructors / Destructors
        public MyRunsFilterDialog(RunsTabViewModel viewModel) : base(viewModel) 
        { }
        #endregion

        #region Lifecycle
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            //Load current Layout
            View view = inflater.Inflate(Resource.Layout.dialog_filter_my_runs, container, false);

            //Find UI Elements
            Toolbar         = view.FindViewById<CreateToolbar>(Resource.Id.toolbar);
            ProjectContainer = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.project_container);
            ProjectSelectionText = view.FindViewById<TextView>(Resource.Id.project_selection);
            ProjectOptionsSpinner = view.FindViewById<Spinner>(Resource.Id.project_options_spinner);

            VersionContainer        = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.version_container);
            VersionSelectionText    = view.FindViewById<TextView>(Resource.Id.version_selection);
            VersionOptionsSpinner   = view.FindViewById<Spinner>(Resource.Id.version_options_spinner);

            RunStatusContainer          = view.FindViewById<ExpandableTitleEntryView>(Resource.Id.status_container);
            RunStatusSelectionText      = view.FindViewById<TextView>(Resource.Id.status_selection);
            RunStatusOptionsSpinner     = view.FindViewById<Spinner>(Resource.Id.status_options_spinner);

            AcceptFiltersButton         = view.FindViewById<Button>(Resource.Id.accept_button);

            //Bind them to our Data
            CurrentSettings = ViewModel.FilterSettings;
            BindFilterSettings();
            return view;
        }
        #endregion

        #region Functions
        public override void BindFilterSettings()
        {
            // The null checks let BindFilterSettings be called again after a clear or a project
            // change without creating new adapters.
            if(projectsAdapter == null)
            {
                projectsAdapter = new ProjectAdapter(this.Context, ref projects);
            }

            if (fixVersionAdapter == null)
            {
                fixVersionAdapter = new FixVersionAdapter(this.Context, ref versions);
            }

            if (runStatusAdapter == null)
            {
                runStatusAdapter = new RunStatusAdapter(this.Context, ref runStatuses);
            }

            Toolbar.Title = ViewModel.FilterOptionsTitle;
            // The toolbar's create action is relabelled as the clear action, and OnClearClick
            // handles its click.
            Toolbar.CreateText = ViewModel.FilterOptionsClear;
            Toolbar.EnableCreation = true;

            //Setup Project
            ProjectContainer.Title = CurrentSettings.ProjectSetting.ShortTitle;
            ProjectSelectionText.Text = CurrentSettings.ProjectSetting.Title;
            // Clear then AddRange keeps the same list instance the adapter holds, and
            // NotifyDataSetChanged below makes the spinner redraw from it.
            projects.Clear();
            projects.AddRange(CurrentSettings.ProjectSetting.PossibleSelections);
            if (ProjectOptionsSpinner.Adapter == null)
            {
                ProjectOptionsSpinner.Adapter = projectsAdapter;
            }
            projectsAdapter.NotifyDataSetChanged();
            // Passing false turns off the selection animation. Setting the index here can still
            // raise ItemSelected, and the handlers ignore it when the position equals the stored
            // index.
            ProjectOptionsSpinner.SetSelection(CurrentSettings.ProjectSetting.SelectedIndex, false);

            //Setup Fix Version
            VersionContainer.Title = CurrentSettings.FixVersionSetting.ShortTitle;
            VersionSelectionText.Text = CurrentSettings.FixVersionSetting.Title;
            //Only show Version data it we have a selected project!
            if (CurrentSettings.ProjectSetting.SelectedValue?.Content != null)
            {
                versions.Clear();
                versions.AddRange(CurrentSettings.FixVersionSetting.PossibleSelections);
                if (VersionOptionsSpinner.Adapter == null)
                {
                    VersionOptionsSpinner.Adapter = fixVersionAdapter;
                }
                fixVersionAdapter.NotifyDataSetChanged();
                VersionOptionsSpinner.SetSelection(CurrentSettings.FixVersionSetting.SelectedIndex, false);
                VersionContainer.Visibility = ViewStates.Visible;
            }
            else
            {
                VersionContainer.Visibility = ViewStates.Gone;
            }

            //Setup Test Run Status
            RunStatusContainer.Title = CurrentSettings.RunStatusSetting.ShortTitle;
            RunStatusSelectionText.Text = CurrentSettings.RunStatusSetting.Title;
            runStatuses.Clear();
            runStatuses.AddRange(CurrentSettings.RunStatusSetting.PossibleSelections);
            if (RunStatusOptionsSpinner.Adapter == null)
            {
                RunStatusOptionsSpinner.Adapter = runStatusAdapter;
            }
            runStatusAdapter.NotifyDataSetChanged();
            RunStatusOptionsSpinner.SetSelection(CurrentSettings.RunStatusSetting.SelectedIndex, false);

            //Display Accept Filter Button
            AcceptFiltersButton.Text = ViewModel.FilterOptionsAccept;
        }

        public override void ApplyFilterSettings()
        {
            // The dialog is not dismissed here. It closes in OnPropertyChanged once the view model
            // raises "FilterSettings".
            ViewModel.SetFilterSettingsCommand.Execute(CurrentSettings, false);
        }

        protected override void SetBindings()
        {
            // The base bindings are set first here, while CleanupBindings removes this class's
            // handlers before calling the base, in reverse order.
            base.SetBindings();

            AcceptFiltersButton.Click       += OnSettingsAccept;
            Toolbar.OnCreateClick           += OnClearClick;
            Toolbar.OnCloseClick            += (s, e) => Dismiss();

            // Each spinner handler is attached only if its view was found in the inflated layout.
            if (ProjectOptionsSpinner != null)
            {
                ProjectOptionsSpinner.ItemSelected += OnProjectSelectedAsync;
            }
            if (VersionOptionsSpinner != null)
            {
                VersionOptionsSpinner.ItemSelected += OnFixVersionSelected;
            }
            if (RunStatusOptionsSpinner != null)
            {
                RunStatusOptionsSpinner.ItemSelected += OnRunStatusSelected;
            }
        }

        protected override void CleanupBindings()
        {
            // These unsubscriptions mirror SetBindings, so a later SetBindings call does not add
            // the same handlers twice.
            AcceptFiltersButton.Click -= OnSettingsAccept;
            Toolbar.OnCreateClick -= OnClearClick;

            if (ProjectOptionsSpinner != null)
            {
                ProjectOptionsSpinner.ItemSelected -= OnProjectSelectedAsync;
            }
            if (VersionOptionsSpinner != null)
            {
                VersionOptionsSpinner.ItemSelected -= OnFixVersionSelected;
            }
            if (RunStatusOptionsSpinner != null)
            {
                RunStatusOptionsSpinner.ItemSelected -= OnRunStatusSelected;
            }

            base.CleanupBindings();
        }

        /// <summary>
        /// Only the "FilterSettings" property is handled. It fires after ApplyFilterSettings
        /// succeeds in updating the view model, and it closes the dialog.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "FilterSettings":
                    Dismiss();
                    break;
            }
        }

        #endregion

        #region Events

        private void OnClearClick(object sender, EventArgs e)
        {
            // Resetting changes the settings object in place. The rebind then redraws all three
            // sections, which also hides the version section if no project content remains
            // selected.
            CurrentSettings.ResetSettings();
            BindFilterSettings();
        }

        private void OnSettingsAccept(object sender, EventArgs e)
        {
            //Check if there was a change in Settings so we can save those back
            if (ViewModel.FilterSettings != CurrentSettings)
            {
                ApplyFilterSettings();
            }
            else
            {
                Dismiss();
            }
        }

        /// <summary>
        /// Runs on the UI thread as an async void handler, so an exception thrown by
        /// SyncProjectVersions is caught here, since no caller observes it. IsBusy is set back to
        /// false whether or not the sync succeeds. The index check keeps the SetSelection call in BindFilterSettings
        /// from re-triggering a fetch for the same project.
        /// </summary>
        private async void OnProjectSelectedAsync(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selectedIndex = selectionArgs.Position;
            // Example: the stored index is 0 and the user picks position 2. The index becomes 2,
            // the versions for that project are synced and the dialog rebinds. The resulting
            // SetSelection(2) then reports position 2, which equals the stored index, so nothing
            // runs again.
            if (CurrentSettings.ProjectSetting.SelectedIndex != selectedIndex)
            {
                CurrentSettings.ProjectSetting.SelectedIndex = selectedIndex;
                // A selected value with null content means no real project is chosen, so there are
                // no versions to fetch.
                if (CurrentSettings.ProjectSetting.SelectedValue.Content != null)
                {
                    //If a project with values is selected, fetch these
                    ViewModel.IsBusy = true;
                    try
                    {
                        await CurrentSettings.SyncProjectVersions();
                    }
                    catch (Exception)
                    {
                        //Versions could not be loaded, so leave them empty
                        CurrentSettings.FixVersionSetting.Reset();
                    }
                    finally
                    {
                        ViewModel.IsBusy = false;
                    }
                }
                else
                {
                    //Otherwise clear versions
                    CurrentSettings.FixVersionSetting.Reset();
                }
                // Rebinding after the sync or reset shows or hides the version section and refills
                // its spinner from the new possible selections.
                BindFilterSettings();
            }
        }

        private void OnFixVersionSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selectedIndex = selectionArgs.Position;
            // Only the index is stored here. No rebind is needed because no other section depends
            // on the fix version.
            if (CurrentSettings.FixVersionSetting.SelectedIndex != selectedIndex)
            {
                CurrentSettings.FixVersionSetting.SelectedIndex = selectedIndex;
            }
        }

        private void OnRunStatusSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selectedIndex = selectionArgs.Position;
            // As with the fix version, an unchanged position is ignored, so a SetSelection during
            // binding does not write the same index again.
            if (CurrentSettings.RunStatusSetting.SelectedIndex != selectedIndex)
            {
                CurrentSettings.RunStatusSetting.SelectedIndex = selectedIndex;
            }
        }
        #endregion

    }
}
