/*
 * Shows a searchable tab list of projects and moves to a report options list when the view model
 * asks for it. Tapping a row hands its position to the view model's ShowItemCommand; long taps do
 * nothing. The fragment listens for ShowProjectReportList only between SetBindings and
 * CleanupBindings, and answers it by replacing itself in the main content area with a report
 * options fragment that receives the navigation bundle.
 */
using System.Collections.Generic;

using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Autofac;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Adapters;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Fragments.List.Tab;
using Xray.Droid.UI.Views;
using XrayCore;
using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;

namespace Xray.Droid.UI.Fragments.List
{
    public class AllProjectsFragment : BaseTabListFragment<AllProjectsViewModel, Project, ProjectElementViewModel, 
        ProjectAdapter, ProjectViewHolder>
    {
        protected override int EmptyViewIconId => Resource.Drawable.ic_material_projects;

        /// <summary>
        /// When null is passed, the view model is resolved from the app's Autofac container
        /// instead, so the fragment can still be built without one.
        /// </summary>
        public AllProjectsFragment(AllProjectsViewModel viewModel) : base(viewModel ?? App.Container.Resolve<AllProjectsViewModel>()) 
        { }

        public override bool IsSearchEnabled => true;

        protected override void OnListClick(object sender, ClickEventBundle<ProjectElementViewModel> clickBundle)
        {
            // Only the row position is passed to the command; the clicked element is not.
            var (clickedProject, position) = clickBundle;
            ViewModel.ShowItemCommand.Execute(position);
        }

        protected override void OnListLongClick(object sender, ClickEventBundle<ProjectElementViewModel> clickBundle)
        {
            return;
        }

        protected override void SetBindings()
        {
            base.SetBindings();

            // This subscription is removed again in CleanupBindings, so the handler is attached
            // only while bindings are active.
            this.ViewModel.ShowProjectReportList += this.OnShowProjectReportList;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();

            this.ViewModel.ShowProjectReportList -= this.OnShowProjectReportList;
        }

        void OnShowProjectReportList(AllProjectsViewModel from, ReportListNavigation navBundle)
        {
            // The destination is created by tag through the hosting tab activity; both `as` casts
            // give null if the activity or the created fragment is of another type.
            var destinationFrag = (Activity as AppMainTabActivity).CreateFragment("ReportOptionsListFragmentTAG") as ReportOptionsListFragment;
            // The bundle received from the view model is passed on to the replacement fragment.
            this.SelfReplace(destinationFrag, Resource.Id.MainContent, true, navBundle);
        }
    }
}
