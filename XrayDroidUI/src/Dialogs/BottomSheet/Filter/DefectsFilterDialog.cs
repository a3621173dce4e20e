/*
 * Filter dialog for the defects tab that offers both an assigned-to-me switch and an issue status
 * spinner. The status options live in IssueStatuses, which OnCreateView hands to a
 * DefectIssueAdapter and BindFilterSettings refills from the settings' PossibleSelections. Widget
 * changes flow back by writing into CurrentSettings and calling ApplyFilterSettings. SetBindings
 * and CleanupBindings attach and detach those handlers on each resume and pause.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Element;
using System.Collections.Generic;
using Xray.Droid.UI.Adapters.Spinner;
using XrayCore.ViewModels.Element.Jira;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;
using XrayCore.Core.Domain.Jira;

namespace Xray.Droid.UI.Dialogs.BottomSheet.Filter
{
    public class DefectsFilterDialog : BaseGenericListFilterDialog<DefectTabViewModel, JiraIssue, DefectIssueElementViewModel, DefectFilterSetting>
    {
        /// <summary>
        /// Refilled in place by BindFilterSettings rather than reassigned, so the field keeps the
        /// same instance that was passed to the adapter.
        /// </summary>
        private List<IssueStatusElementViewModel> IssueStatuses;
        private DefectIssueAdapter issueStatusAdapter;
        protected override bool ShowAssigneeFilter { get { return true; } }
        protected override bool ShowIssueStatusFilter { get { return true; } }

        public DefectsFilterDialog(DefectTabViewModel viewModel) : base(viewModel)
        {
            IssueStatuses = new List<IssueStatusElementViewModel>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            issueStatusAdapter = new DefectIssueAdapter(view.Context, ref IssueStatuses);
            IssueStatusFilterOptions.Adapter = issueStatusAdapter;
            issueStatusAdapter.NotifyDataSetChanged();
            // Restores the stored choice without animation; for example, a SelectedIndex of 2
            // selects the third status in the list.
            IssueStatusFilterOptions?.SetSelection(CurrentSettings.IssueStatusSetting.SelectedIndex, false);

            return view;
        }

        public override void BindFilterSettings()
        {
            AssigneeFilterTitle.Text = CurrentSettings.AssigneToMeSetting.ShortTitle;
            AssigneeFilterSwitch.Checked = CurrentSettings.AssigneToMeSetting.IsToggled;
            IssueStatusFilterTitle.Text = CurrentSettings.IssueStatusSetting.ShortTitle;
            IssueStatuses.Clear();
            IssueStatuses.AddRange(CurrentSettings.IssueStatusSetting.PossibleSelections);

            // The null-conditional calls let this run before OnCreateView has created the adapter;
            // in that case only the titles, the switch and the list are updated.
            issueStatusAdapter?.NotifyDataSetChanged();
            IssueStatusFilterOptions?.SetSelection(CurrentSettings.IssueStatusSetting.SelectedIndex, false);
        }

        protected override void SetBindings()
        {
            base.SetBindings();

            AssigneeFilterSwitch.CheckedChange += OnAssigneeFilterChange;

            // Only the spinner handler is guarded by a null check; the switch handler is attached
            // unconditionally.
            if (IssueStatusFilterOptions != null)
            {
                IssueStatusFilterOptions.ItemSelected += OnIssueStatusSelected;
            }
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            AssigneeFilterSwitch.CheckedChange -= OnAssigneeFilterChange;

            if (IssueStatusFilterOptions != null)
            {
                IssueStatusFilterOptions.ItemSelected -= OnIssueStatusSelected;
            }
        }

        private void OnAssigneeFilterChange(object sender, CompoundButton.CheckedChangeEventArgs checkedArgs)
        {
            bool toggleValue = checkedArgs.IsChecked;
            // Comparing with the stored value skips a redundant apply, for example when
            // BindFilterSettings sets Checked to the value already in the settings.
            if (toggleValue != CurrentSettings.AssigneToMeSetting.IsToggled)
            {
                CurrentSettings.AssigneToMeSetting.IsToggled = toggleValue;
                ApplyFilterSettings();
            }
        }

        private void OnIssueStatusSelected(object sender, AdapterView.ItemSelectedEventArgs selectionArgs)
        {
            int selectedPosition = selectionArgs.Position;
            // Same guard as the switch: a selection event that reports the index already stored,
            // such as one caused by SetSelection with that index, does not apply the filter again.
            if (CurrentSettings.IssueStatusSetting.SelectedIndex != selectedPosition)
            {
                CurrentSettings.IssueStatusSetting.SelectedIndex = selectedPosition;
                ApplyFilterSettings();
            }
        }
    }
}
