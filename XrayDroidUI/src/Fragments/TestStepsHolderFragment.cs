/*
 * Shows a step holder view model's steps as swipeable pages, one TestStepDetailFragment per
 * TestStepDetailViewModel, with a NavigationIndicator serving as the pager's indicator and action
 * button. OnCreateView builds the pager and hides the host activity's navigation bar, and
 * OnDestroy shows it again. The selected page is kept in step both ways: view model changes and
 * tab-selection events move the indicator, and indicator moves run SelectSubTabCommand. Handlers
 * are attached in SetBindings and detached in CleanupBindings, and both use IndicatorView, which
 * OnCreateView assigns.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Autofac;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters.ViewPager;
using Xray.Droid.UI.Fragments.Base;
using Xray.Droid.UI.Views;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.Holder;
using XrayCore.ViewModels.Tabs.TabEntry;
using XrayCore.ViewModels.Tabs.TabEntry.SubHolder;

namespace Xray.Droid.UI.Fragments
{
    public class TestStepsHolderFragment : BaseFragment<StepsHolderViewModel>
    {
        private ViewPager viewPage;
        private NavigationIndicator IndicatorView;

        private ViewPagerAdapter Adapter;

        /// <summary>
        /// A null view model is replaced by one resolved from the app's Autofac container.
        /// </summary>
        public TestStepsHolderFragment(StepsHolderViewModel viewModel) : base(viewModel ?? XrayCore.App.Container.Resolve<StepsHolderViewModel>())
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.TestStepsHolder, container, false) as RelativeLayout;

            viewPage = view.FindViewById<ViewPager>(Resource.Id.TestStepsHolderViewPager);
            IndicatorView = view.FindViewById<NavigationIndicator>(Resource.Id.TestStepsHolderNavigationIndicator);

            ((AppMainTabActivity)Activity).NavigationBarVisibility = ViewStates.Gone;

            var fragments = SpawnFragments();

            // Every page title is an empty string.
            Adapter = new ViewPagerAdapter(ChildFragmentManager, (index) => string.Empty, fragments);
            IndicatorView.Setup(viewPage, Adapter);

            IndicatorView.ActionLable = ViewModel.IndicatorLable;
            // Shows the view model's current page when the view is built again.
            IndicatorView.SelectedIndex = ViewModel.SelectedSubTabIndex;

            return view;
        }

        private Fragment[] SpawnFragments()
        {
            // Only TestStepDetailViewModel entries become pages, in HeldTabs order. With three
            // held tabs where one is another type, the pager gets two pages. A null HeldTabs gives
            // an empty array.
            return ViewModel.HeldTabs?
                .Where(heldModel => heldModel is TestStepDetailViewModel)
                .Select(heldModel => new TestStepDetailFragment(heldModel as TestStepDetailViewModel))
                .ToArray() ?? new Fragment[0];
        }

        public override void OnDestroy()
        {
            ((AppMainTabActivity)Activity).NavigationBarVisibility = ViewStates.Visible;
            base.OnDestroy();
        }

        protected override void SetBindings()
        {
            base.SetBindings();

            ViewModel.ShowPreviousScreen += ShowPreviousScreen;

            ViewModel.OnShowTabSelection += ShowTab;

            IndicatorView.OnActionClick += OnIndicatorClick;
            IndicatorView.SelectedPositionChange += OnSelectedChange;

        }

        protected override void CleanupBindings()
        {
            ViewModel.ShowPreviousScreen -= ShowPreviousScreen;

            ViewModel.OnShowTabSelection -= ShowTab;

            IndicatorView.OnActionClick -= OnIndicatorClick;
            IndicatorView.SelectedPositionChange -= OnSelectedChange;

            base.CleanupBindings();
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(BaseTabEntryHolderViewModel.HeldTabs):
                    {
                        // The whole page set is rebuilt from the new list. The selection is then
                        // set again only if the indicator's index no longer matches the view
                        // model.
                        Adapter.ReplaceFragments(SpawnFragments());

                        if (ViewModel.SelectedSubTabIndex != IndicatorView.SelectedIndex)
                        {
                            IndicatorView.SelectedIndex = ViewModel.SelectedSubTabIndex;
                        }
                    }
                    break;

                case nameof(StepsHolderViewModel.IndicatorLable):
                    {
                        IndicatorView.ActionLable = ViewModel.IndicatorLable;
                    }
                    break;

                case nameof(BaseTabEntryHolderViewModel.SelectedSubTabIndex):
                    {
                        // Checking first avoids setting an index the indicator already shows.
                        if (ViewModel.SelectedSubTabIndex != IndicatorView.SelectedIndex)
                        {
                            IndicatorView.SelectedIndex = ViewModel.SelectedSubTabIndex;
                        }
                    }
                    break;
            }
        }

        private void ShowPreviousScreen(StepsHolderViewModel from, NavigationBundle navBundle)
        {
            OnBackPressed();
        }

        private void ShowTab(object sender, TabSelectionBundle selectionBundle)
        {
            var index = selectionBundle.SelectionIndex;

            // Only the indicator is moved here, and the view model is not updated directly.
            IndicatorView.SelectedIndex = index;
        }

        private void OnIndicatorClick(object sender, EventArgs e)
        {
            ViewModel.GoToNextStepCommand.Execute(false);
        }

        private void OnSelectedChange(object sender, int position)
        {
            // The command is skipped when the view model already holds this position, for example
            // when the change started from the view model. This keeps selection changes from
            // bouncing between the two.
            if (ViewModel.SelectedSubTabIndex != position)
            {
                ViewModel.SelectSubTabCommand.Execute(position, false);
            }
        }

        public override bool OnBackPressed()
        {
            // Always reports the back press as handled, popping the fragment manager's back stack
            // after the base handling; ShowPreviousScreen sends the view model's back navigation
            // through here too.
            base.OnBackPressed();

            FragmentManager.PopBackStack();
            return true;
        }
    }
}
