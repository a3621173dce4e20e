/*
 * Favorites tab that splits report view models into three titled sections by report type: overall
 * coverage, test executions and traceability. Unlike the single-section tabs, it owns three lists
 * that the sections are built on. UpdateAdapterSections refills these lists on each content update
 * and then refreshes the adapter. A click in any section is mapped back to the element's index in
 * the view model's ContentList and run through ShowItemCommand. The view model's three
 * report-navigation events are forwarded to onNavigation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.OS;
using Android.Util;
using Android.Views;

using XrayCore.Core.Navigation;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.TabEntry;

using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Favorites;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public class FavoriteReportsFragment : BaseFavoriteListFragment<FavoriteReportsTabViewModel, ReportData, ReportDataElementViewModel, FavoriteReportAdapter>
    {
        protected override int EmptyViewIconId => Resource.Drawable.begin_listing_reports;

        FavoriteReportAdapter.ReportSection OverrallSection;
        FavoriteReportAdapter.ReportSection ExecutionSection;
        FavoriteReportAdapter.ReportSection TraceabilitySection;

        /// <summary>
        /// These lists are created once and afterwards only cleared and refilled, never reassigned,
        /// so the references handed to the sections keep pointing at the current data.
        /// </summary>
        List<ReportDataElementViewModel> overrallListing = new List<ReportDataElementViewModel>();
        List<ReportDataElementViewModel> executionListing = new List<ReportDataElementViewModel>();
        List<ReportDataElementViewModel> traceabilityListing = new List<ReportDataElementViewModel>();

        public FavoriteReportsFragment(FavoriteReportsTabViewModel viewModel) : base(viewModel) { }

        protected override BaseSegmentedListAdapter.IListSection[] AcquireSections()
        {
            // Each list is passed by ref, tying each section to its own field rather than to the
            // base Contents.
            OverrallSection = new FavoriteReportAdapter.ReportSection("Overall Requirement Coverage Reports", "OverrallSection", ref overrallListing, Adapter) { ShowTitle = true };
            ExecutionSection = new FavoriteReportAdapter.ReportSection("Test Executions Reports", "ExecutionSection", ref executionListing, Adapter) { ShowTitle = true };
            TraceabilitySection = new FavoriteReportAdapter.ReportSection("Traceability Reports", "TraceabilitySection", ref traceabilityListing, Adapter) { ShowTitle = true };

            return new BaseSegmentedListAdapter.IListSection[] { OverrallSection, ExecutionSection, TraceabilitySection };
        }

        /// <summary>
        /// Replaces the base update by sorting each element into the list for its ReportType;
        /// elements of any other type appear in no section. For example, two Overall elements and
        /// one Traceability element give lists of 2, 0 and 1. The input is scanned three times,
        /// once per type.
        /// </summary>
        protected override void UpdateAdapterSections(IReadOnlyCollection<ReportDataElementViewModel> newList)
        {
            overrallListing.Clear();
            executionListing.Clear();
            traceabilityListing.Clear();

            overrallListing.AddRange(newList.Where(element => ((ReportDataElementViewModel)element).Content.ReportType == Report.ReportType.Overall).ToList());
            executionListing.AddRange(newList.Where(element => ((ReportDataElementViewModel)element).Content.ReportType == Report.ReportType.Execution).ToList());
            traceabilityListing.AddRange(newList.Where(element => ((ReportDataElementViewModel)element).Content.ReportType == Report.ReportType.Traceability).ToList());

            // A single full refresh happens after all three lists have changed.
            Adapter.NotifyDataSetChanged();
        }

        protected override void SetBindings()
        {
            base.SetBindings();
            // The section fields are assigned in AcquireSections, which must have run before this.
            OverrallSection.OnItemClicked += OnOverallClick;
            ExecutionSection.OnItemClicked += OnExecutionClick;
            TraceabilitySection.OnItemClicked += OnTraceabilityClick;

            ViewModel.ShowTestReport += OnShowTestReport;
            ViewModel.ShowCoverageReport += OnShowCoverageReport;
            ViewModel.ShowTraceabilityReport += OnShowTraceabilityReport;
        }

        protected override void CleanupBindings()
        {
            OverrallSection.OnItemClicked -= OnOverallClick;
            ExecutionSection.OnItemClicked -= OnExecutionClick;
            TraceabilitySection.OnItemClicked -= OnTraceabilityClick;

            ViewModel.ShowTestReport -= OnShowTestReport;
            ViewModel.ShowCoverageReport -= OnShowCoverageReport;
            ViewModel.ShowTraceabilityReport -= OnShowTraceabilityReport;

            base.CleanupBindings();
        }

        void OnOverallClick(object sender, ClickEventBundle<ReportDataElementViewModel> clickEvent)
        {
            var currentModel = clickEvent.Content;
            // Positions are counted within one section, so the element is looked up in ContentList
            // to get its index there. If it is absent, IndexOf returns -1, and that value is
            // passed on.
            var currentPosition = ViewModel.ContentList.IndexOf(currentModel);

            ViewModel.ShowItemCommand.Execute(currentPosition);
        }

        void OnTraceabilityClick(object sender, ClickEventBundle<ReportDataElementViewModel> clickEvent)
        {
            // Same lookup as OnOverallClick; the three click handlers differ only in which section
            // they are attached to.
            var currentModel = clickEvent.Content;
            var currentPosition = ViewModel.ContentList.IndexOf(currentModel);

            ViewModel.ShowItemCommand.Execute(currentPosition);
        }

        void OnExecutionClick(object sender, ClickEventBundle<ReportDataElementViewModel> clickEvent)
        {
            var currentModel = clickEvent.Content;
            var currentPosition = ViewModel.ContentList.IndexOf(currentModel);

            ViewModel.ShowItemCommand.Execute(currentPosition);
        }

        /// <summary>
        /// All three report events go to the same onNavigation callback, each with its own bundle
        /// type. Nothing happens when no callback is set.
        /// </summary>
        void OnShowTraceabilityReport(FavoriteReportsTabViewModel from, TraceabilityReportNavigation navBundle)
        {
            onNavigation?.Invoke(from, navBundle);
        }

        void OnShowCoverageReport(FavoriteReportsTabViewModel from, CoverageReportNavigation navBundle)
        {
            onNavigation?.Invoke(from, navBundle);
        }

        void OnShowTestReport(FavoriteReportsTabViewModel from, ExecutionReportNavigation navBundle)
        {
            onNavigation?.Invoke(from, navBundle);
        }
    }
}
