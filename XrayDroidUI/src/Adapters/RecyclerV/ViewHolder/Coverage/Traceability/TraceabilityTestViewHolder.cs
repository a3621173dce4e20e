/*
 * Shows one test of a traceability requirement as an expandable recycler row, with two nested
 * lists: one for its test runs and one for its defects. The constructor inflates the simple data
 * layout into the stub and hides the counter line. It also colors the tier column and the content,
 * and wires each nested RecyclerView to an adapter built on one of the holder's two lists.
 * BindToModel refills both lists and sets the texts, status tint and tier label. Tapping toggles
 * expansion when either list has items, and expanding refreshes both adapters.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Traceability;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Traceability
{
    public class TraceabilityTestViewHolder : BaseViewHolder<TraceabilityTestElementViewModel, TraceabilityReportTest>
    {
        //--------------------------------------------------
        //  Variables
        //--------------------------------------------------

        private DirectionalTextView TierView;
        private View SpaceView;
        private ViewStub StubView;

        private View rootStubedView;
        private TextView TitleView, DescriptionView, StatusView, DetailView;
        private ImageView ExpandIndicatorView;
        private ExpandableTitleEntryView ExpandableView;

        private RecyclerView ContentView, ContentDefectsView;

        private TraceabilityTestRunAdapter TraceabilityRunsAdapter;
        private TraceabilityDefectAdapter TraceabilityDefectAdapter;

        /// <summary>
        /// Both lists are owned by the holder and given to their adapters at construction. Binds
        /// clear and refill them in place, so the same list objects stay in use.
        /// </summary>
        private List<TraceabilityTestRunElementViewModel> TraceabilityRuns = new List<TraceabilityTestRunElementViewModel>();
        private List<TraceabilityDefectElementViewModel> TraceabilityTestDefects = new List<TraceabilityDefectElementViewModel>();

        //--------------------------------------------------
        //  Constructors
        //--------------------------------------------------

        public TraceabilityTestViewHolder(View rootView) : base(rootView)
        {
            TraceabilityRunsAdapter = new TraceabilityTestRunAdapter(ref TraceabilityRuns);
            TraceabilityDefectAdapter = new TraceabilityDefectAdapter(ref TraceabilityTestDefects);
            // Test rows drop the border space that requirement rows show, and use the tier label
            // instead.
            rootView.FindViewById(Resource.Id.BorderSpace).Visibility = ViewStates.Gone;
            TierView = rootView.FindViewById<DirectionalTextView>(Resource.Id.TierText);
            StubView = rootView.FindViewById<ViewStub>(Resource.Id.TierStub);
            StubView.LayoutResource = Resource.Layout.traceability_simple_layout_data;
            rootStubedView = StubView.Inflate();
            SpaceView = rootStubedView.FindViewById<View>(Resource.Id.SpaceView);
            TitleView = rootStubedView.FindViewById<TextView>(Resource.Id.TitleText);
            DescriptionView = rootStubedView.FindViewById<TextView>(Resource.Id.DescriptionText);
            StatusView = rootStubedView.FindViewById<TextView>(Resource.Id.StatusText);
            DetailView = rootStubedView.FindViewById<TextView>(Resource.Id.DetailsText);
            // The counter line is hidden, since this row has no counters to show.
            rootStubedView.FindViewById(Resource.Id.CountText).Visibility = ViewStates.Gone;
            ExpandIndicatorView = rootStubedView.FindViewById<ImageView>(Resource.Id.ExpandIndicatorIcon);
            ExpandableView = rootStubedView.FindViewById<ExpandableTitleEntryView>(Resource.Id.Expandable);
            ContentView = rootStubedView.FindViewById<RecyclerView>(Resource.Id.ContentRecycler);
            ContentDefectsView = rootStubedView.FindViewById<RecyclerView>(Resource.Id.DefectsRecycler);
            //  Sizing recycleView adapter content improves performance
            ContentView.SetItemViewCacheSize(20);
            ContentView.SetAdapter(TraceabilityRunsAdapter);
            ContentView.SetLayoutManager(new LinearLayoutManager(ContentView.Context));
            //  Sizing recycleView adapter content improves performance
            ContentDefectsView.SetItemViewCacheSize(20);
            ContentDefectsView.SetAdapter(TraceabilityDefectAdapter);
            ContentDefectsView.SetLayoutManager(new LinearLayoutManager(ContentView.Context));

            // The tier column and the inflated content each get their own fixed background color.
            // They are set once here because binds never change them.
            SpaceView.Visibility = ViewStates.Visible;
            var first_cell_color = Color.ParseColor("#4D00A3AC");
            var rest_cell_color = Color.ParseColor("#0D00A3AC");
            TierView.SetBackgroundColor(first_cell_color);
            rootStubedView.SetBackgroundColor(rest_cell_color);

            // Only expansion refreshes both nested lists; collapsing needs no redraw.
            ExpandableView.AfterExpansionChange += (sender, isExpanded) =>
            {
                if (isExpanded)
                {
                    TraceabilityDefectAdapter.NotifyDataSetChanged();
                    TraceabilityRunsAdapter.NotifyDataSetChanged();
                }
            };
            // Any tap on the row toggles expansion; the position is not used.
            OnClick += (sender, position) => ToggleExpanded();
        }

        /// <summary>
        /// Toggles or forces the expanded state, but returns only when both runs and defects are
        /// empty, so a row with 0 runs and 2 defects still expands. The rotation is chosen from
        /// IsExpanded before it changes and plays only while the indicator is visible.
        /// </summary>
        public void ToggleExpanded(bool? forceState = null)
        {
            if (TraceabilityRuns.Count <= 0 && TraceabilityTestDefects.Count <= 0) return;
            if (ExpandIndicatorView.Visibility == ViewStates.Visible)
            {
                var animateResource = ExpandableView.IsExpanded ? Resource.Animation.rotate_clockwise : Resource.Animation.rotate_anticlockwise;
                var animate = Android.Views.Animations.AnimationUtils.LoadAnimation(ExpandIndicatorView.Context, animateResource);
                ExpandIndicatorView.StartAnimation(animate);
            }
            ExpandableView.IsExpanded = forceState ?? !ExpandableView.IsExpanded;
        }

        //--------------------------------------------------
        //  Helper Methods
        //--------------------------------------------------

        private void AcquireDetails(TraceabilityTestElementViewModel viewModel, TextView target)
        {
            const string Gray = "#4A4A4A";

            var issueStatusHeader = viewModel.IssueStatusHeader.AsHtml(textColorHex: Gray);
            var issueStatus = viewModel.IssueStatus.AsHtml(textColorHex: Gray, bold: true);

            var builder = new SpannableStringBuilder("");
            builder.Append(issueStatusHeader).Append(' ').Append(issueStatus);
            target.SetText(builder, TextView.BufferType.Spannable);
        }

        //--------------------------------------------------
        //  Overridden Methods
        //--------------------------------------------------

        /// <summary>
        /// Called by RecyclerView when view recycled and need to be fresh with <see cref="T:Android.Support.V7.Widget.RecyclerView.ViewHolder" />.
        /// </summary>
        /// <param name="viewModel">The cell view model which contains all inforation about this cell.</param>
        public override void BindToModel(TraceabilityTestElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            // Only the first row of the list that holds this holder shows the tier label, so it
            // marks where the tests begin. A recycled row at any other position gets the label
            // cleared.
            TierView.Text = AdapterPosition == 0 ? "TESTS" : string.Empty;
            TitleView.Text = viewModel.Title;
            DescriptionView.Text = viewModel.Description;
            StatusView.Text = viewModel.RequirementStatus;
            StatusView.SetBackgroundTint(viewModel.RequirementColorHex);
            // Each list is cleared before refilling, so a recycled holder drops the runs and
            // defects of its previous row.
            TraceabilityRuns.Clear();
            TraceabilityRuns.AddRange(ViewModel.TestRuns);
            TraceabilityTestDefects.Clear();
            TraceabilityTestDefects.AddRange(ViewModel.TestDefects);
            TraceabilityRunsAdapter.NotifyDataSetChanged();
            TraceabilityDefectAdapter.NotifyDataSetChanged();
            // The indicator is hidden only when both lists are empty, which matches the early
            // return in ToggleExpanded.
            ExpandIndicatorView.Visibility = viewModel.TestRuns.IsEmpty() && viewModel.TestDefects.IsEmpty() ? ViewStates.Invisible : ViewStates.Visible;
            AcquireDetails(viewModel, DetailView);
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
    }
}
