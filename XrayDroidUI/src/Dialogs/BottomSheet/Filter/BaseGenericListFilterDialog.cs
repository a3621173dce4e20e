/*
 * Base for bottom-sheet filter dialogs over a filtered list view model. OnCreateView inflates a
 * fixed filter layout itself and finds the assignee and issue-status controls. It then takes the
 * title and current FilterSettings from the view model and asks the subclass to fill the controls
 * through BindFilterSettings. A FilterSettings change on the view model rebinds the controls, and
 * ApplyFilterSettings hands CurrentSettings back through SetFilterSettingsCommand.
 */
using Android.Support.Design.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Dialogs.BottomSheet;
using Xray.Droid.UI.Dialogs.Interfaces;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;

namespace Xray.Droid.UI.Dialogs.BottomSheet.Filter
{
    /// <summary>
    /// Subclasses implement BindFilterSettings and the two Show flags; CurrentSettings holds the
    /// settings object they bind to the controls.
    /// </summary>
    public abstract class BaseGenericListFilterDialog<TViewModel, ContainedType, ElementViewModel, FilterSettings>
        : BaseBottomSheetDialogFragment<TViewModel>, IFilterDialog<TViewModel, ContainedType, ElementViewModel, FilterSettings>
        where TViewModel : BaseListTabFilteredViewModel<ContainedType, ElementViewModel, FilterSettings>
        where ContainedType : class
        where ElementViewModel : BaseElementViewModel<ContainedType>
        where FilterSettings : BaseFilterSettings
    {

        // UI
        protected TextView TitleView;
        protected RelativeLayout AssigneeFilterContainer;
        protected TextView AssigneeFilterTitle;
        protected Switch AssigneeFilterSwitch;
        protected RelativeLayout IssueStatusFilterContainer;
        protected TextView IssueStatusFilterTitle;
        protected Spinner IssueStatusFilterOptions;


        // Options
        protected abstract bool ShowAssigneeFilter { get; }
        protected abstract bool ShowIssueStatusFilter { get; }

        // Settings
        protected FilterSettings CurrentSettings;

        // State
        public abstract void BindFilterSettings();

        // Abstract
        protected override bool SkipCreateVMEvent => true;

        /// <summary>
        /// Together with SkipCreateVMEvent, these overrides answer true for each lifecycle
        /// view-model event flag overridden here.
        /// </summary>
        protected override bool SkipDestroyVMEvent => true;

        protected override bool SkipAppearingVMEvent => true;

        protected override bool SkipDisapearingVMEvent => true;

        /// <summary>
        /// Exposes the view model and the current settings through the IFilterDialog interface.
        /// </summary>
        public TViewModel DialogViewModel => ViewModel;

        public FilterSettings CurrentFilterSettings => CurrentSettings;

        public BaseGenericListFilterDialog(TViewModel viewModel) : base(viewModel)
        {

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // The layout is inflated here directly rather than through a base OnCreateView, with
            // attachToRoot false because the fragment attaches the returned view.
            var root = inflater.Inflate(Resource.Layout.dialog_filter, container, false);

            // UI
            TitleView = root.FindViewById<TextView>(Resource.Id.filter_container_title);

            AssigneeFilterContainer = root.FindViewById<RelativeLayout>(Resource.Id.filter_container_assigned_container);
            AssigneeFilterTitle = root.FindViewById<TextView>(Resource.Id.filter_container_assigned_title);
            AssigneeFilterSwitch = root.FindViewById<Switch>(Resource.Id.filter_container_assigned_switch);

            IssueStatusFilterContainer = root.FindViewById<RelativeLayout>(Resource.Id.filter_container_issueStatus_container);
            IssueStatusFilterTitle = root.FindViewById<TextView>(Resource.Id.filter_container_issueStatus_title);
            IssueStatusFilterOptions = root.FindViewById<Spinner>(Resource.Id.filter_container_issueStatus_spinner);

            // Metadata
            TitleView.Text = ViewModel.FilterOptionsTitle;
            // CurrentSettings must be set before BindFilterSettings runs, since subclasses
            // populate the controls from it.
            CurrentSettings = ViewModel.FilterSettings; 

            // Populate
            BindFilterSettings();

            return root;
        }

        public void ApplyFilterSettings()
        {
            // Sends the settings object held in CurrentSettings to the view model's command.
            ViewModel.SetFilterSettingsCommand.Execute(CurrentSettings, false);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only FilterSettings changes are handled; other property names fall through and are
            // ignored.
            switch (e.PropertyName)
            {
                case nameof(ViewModel.FilterSettings):
                    // Refreshes the local reference and rebinds, so the controls follow settings
                    // replaced by the view model.
                    CurrentSettings = ViewModel.FilterSettings;
                    BindFilterSettings();
                    break;
            }
        }
    }
}
