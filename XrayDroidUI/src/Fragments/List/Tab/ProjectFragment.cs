/*
 * Shows a searchable list of projects in a tab and opens the general issue list when a project is
 * tapped. A tap sends the row position to ShowItemCommand. The view model's ShowGeneralIssues
 * event is subscribed in SetBindings and removed in CleanupBindings. OnShowGeneralIssues handles
 * that event: it creates a GeneralIssueFragment and swaps it into mainFragmentContainer together
 * with the navigation bundle. Long presses do nothing.
 */
using System.ComponentModel;

using Autofac;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.BottomSheet.Filter;
using Xray.Droid.UI.Fragments.List;
using XrayCore;
using XrayCore.ViewModels;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class ProjectFragment
        : BaseTabListFragment<ProjectTabViewModel, Project,
          ProjectElementViewModel, ProjectAdapter, ProjectViewHolder>
    {
        public override bool IsSearchEnabled => true;

        /// <summary>
        /// When viewModel is null, the base constructor receives a ProjectTabViewModel resolved
        /// from App.Container instead.
        /// </summary>
        public ProjectFragment(ProjectTabViewModel viewModel)
            : base(viewModel ?? App.Container.Resolve<ProjectTabViewModel>())
        { }

        protected override int EmptyViewIconId => Resource.Drawable.ic_release_versions_active_36dp;

        protected override void SetBindings()
        {
            base.SetBindings();

            // listen for navigation
            ViewModel.ShowGeneralIssues += OnShowGeneralIssues;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            // Pairs with the subscription in SetBindings, so a rebind does not stack handlers and
            // the view model no longer calls into this fragment after cleanup.
            ViewModel.ShowGeneralIssues -= OnShowGeneralIssues;
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            // SearchConstraintHint and Title changes get no handling here beyond the base call.
            switch (e.PropertyName)
            {
                case nameof(ViewModel.SearchConstraintHint):
                    break;
                case nameof(ViewModel.Title):
                    break;
            }
        }

        #region CLICK_EVENTS
        protected override void OnListClick(object sender, ClickEventBundle<ProjectElementViewModel> clickBundle)
        {
            // Only the adapter position goes to the view model; ShowItemCommand decides which
            // project that position maps to.
            ViewModel.ShowItemCommand.Execute(clickBundle.Position);     
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<ProjectElementViewModel> clickBundle)
        {
            // NO PERFORM !!!
        }
        #endregion

        #region NAVIGATION_SHOW
        private void OnShowGeneralIssues(ProjectTabViewModel from, GeneralIssueNavigation navBundle)
        {
            // The host Activity must be an AppMainTabActivity; with any other host, the as cast
            // yields null and this line throws.
            GeneralIssueFragment fragmentInstance = (Activity as AppMainTabActivity).CreateFragment<GeneralIssueFragment>("GeneralIssueFragmentTAG");
            // The type argument is the view model type of the fragment being shown, and navBundle
            // passes the view model's navigation data on to it.
            SelfReplace<GeneralIssueTabViewModel>(fragmentInstance, Resource.Id.mainFragmentContainer, true, navBundle);
        }
        #endregion
    }
}
