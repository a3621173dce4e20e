/*
 * Filter dialog for the test plans tab with a single assigned-to-me switch, while the issue status
 * section stays hidden. Binding copies the switch title and state from CurrentSettings. Toggling
 * the switch writes the new value back and calls ApplyFilterSettings.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.Core.Domain.Jira;

namespace Xray.Droid.UI.Dialogs.BottomSheet.Filter
{
    public class TestPlansFilterDialog : BaseGenericListFilterDialog<TestPlanTabViewModel, JiraIssue, TestPlanElementViewModel, TestPlanFilterSetting>
    {
        protected override bool ShowAssigneeFilter { get { return true; } }
        protected override bool ShowIssueStatusFilter { get { return false; } }
        public TestPlansFilterDialog(TestPlanTabViewModel viewModel) : base(viewModel)
        {
        }

        public override void BindFilterSettings()
        {
            AssigneeFilterTitle.Text = CurrentSettings.AssigneToMeSetting.ShortTitle;
            AssigneeFilterSwitch.Checked = CurrentSettings.AssigneToMeSetting.IsToggled;
            IssueStatusFilterContainer.Visibility = ViewStates.Gone;
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            AssigneeFilterSwitch.CheckedChange += OnAssigneeFilterChange;
        }

        protected override void CleanupBindings()
        {
            // Detaches its own handler before the base cleanup, reversing the order that
            // SetBindings used.
            AssigneeFilterSwitch.CheckedChange -= OnAssigneeFilterChange;
            base.CleanupBindings();
        }

        private void OnAssigneeFilterChange(object sender, CompoundButton.CheckedChangeEventArgs checkedArgs)
        {
            bool toggleValue = checkedArgs.IsChecked;
            // Skips the apply when the toggle already matches the settings, for example when
            // Checked is set to true while IsToggled is already true.
            if (toggleValue != CurrentSettings.AssigneToMeSetting.IsToggled)
            {
                CurrentSettings.AssigneToMeSetting.IsToggled = toggleValue;
                ApplyFilterSettings();
            }
        }
    }
}
