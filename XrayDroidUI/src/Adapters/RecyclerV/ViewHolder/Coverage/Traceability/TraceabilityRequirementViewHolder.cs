/*
 * Shows one requirement of a traceability report as an expandable recycler row, with a nested list
 * of its tests. The constructor inflates the simple data layout into the stub, finds its text
 * views and wires the nested RecyclerView to a TraceabilityTestAdapter built on the
 * TraceabilityTests list. Each BindToModel refills that same list, sets the texts and status tint,
 * and builds the details and counter lines with AcquireDetails and AcquireCounters. Tapping the
 * row calls ToggleExpanded, which does nothing while the list is empty, and expanding refreshes
 * the nested adapter.
 */
using System;
using System.Collections.Generic;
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
    public class TraceabilityRequirementViewHolder : BaseViewHolder<TraceabilityRequirementElementViewModel, TraceabilityReportRequirement>
    {
        //--------------------------------------------------
        //  Variables
        //--------------------------------------------------

        private ImageView IconView;
        private ViewStub StubView;
        private ExpandableTitleEntryView ExpandableView;
        private RecyclerView ContentListView;

        private View rootStubedView;
        private TextView TitleView, DescriptionView, StatusView, DetailView, CountView;
        private ImageView ExpandIndicatorView;

        private TraceabilityTestAdapter TraceabilityTestAdapter;

        /// <summary>
        /// Owned by this holder and handed to the adapter at construction. It is only cleared and
        /// refilled, never replaced, so the field keeps pointing at the list object the adapter was
        /// given.
        /// </summary>
        private List<TraceabilityTestElementViewModel> TraceabilityTests = new List<TraceabilityTestElementViewModel>();

        //--------------------------------------------------
        //  Constructors
        //--------------------------------------------------

        public TraceabilityRequirementViewHolder(View rootView) : base(rootView)
        {
            TraceabilityTestAdapter = new TraceabilityTestAdapter(ref TraceabilityTests);
            // Requirement rows show the border space and hide the tier label, which test rows use
            // instead. The next view is made Invisible rather than Gone, so it still takes its
            // layout space.
            rootView.FindViewById(Resource.Id.BorderSpace).Visibility = ViewStates.Visible;
            rootView.FindViewById(Resource.Id.TierText).Visibility = ViewStates.Gone;
            rootView.FindViewById(2131231035).Visibility = ViewStates.Invisible;
            IconView = rootView.FindViewById<ImageView>(Resource.Id.IconImage);
            StubView = rootView.FindViewById<ViewStub>(Resource.Id.TierStub);
            ExpandableView = rootView.FindViewById<ExpandableTitleEntryView>(Resource.Id.Expandable);
            ContentListView = rootView.FindViewById<RecyclerView>(Resource.Id.ContentRecycler);
            // The layout must be set before Inflate. The views below are then looked up in the
            // inflated view, not in rootView.
            StubView.LayoutResource = Resource.Layout.traceability_simple_layout_data;
            rootStubedView = StubView.Inflate();

            TitleView = rootStubedView.FindViewById<TextView>(Resource.Id.TitleText);
            DescriptionView = rootStubedView.FindViewById<TextView>(Resource.Id.DescriptionText);
            StatusView = rootStubedView.FindViewById<TextView>(Resource.Id.StatusText);
            DetailView = rootStubedView.FindViewById<TextView>(Resource.Id.DetailsText);
            CountView = rootStubedView.FindViewById<TextView>(Resource.Id.CountText);
            ExpandIndicatorView = rootStubedView.FindViewById<ImageView>(Resource.Id.ExpandIndicatorIcon);

            //  LayoutManager will throw an JNI error if you call GetLayoutManager() before setting an LayoutManager to RecycleView
            ContentListView.SetLayoutManager(new LinearLayoutManager(ContentListView.Context));
            ContentListView.SetAdapter(TraceabilityTestAdapter);
            // Keeps up to 20 off-screen test rows ready for reuse without rebinding.
            ContentListView.SetItemViewCacheSize(20);

            // Refreshing on expand lets the nested list draw the tests filled in during the
            // latest bind, which the collapsed list skipped.
            ExpandableView.AfterExpansionChange += (sender, isExpanded) =>
            {
                if (isExpanded)
                {
                    TraceabilityTestAdapter.NotifyDataSetChanged();
                }
            };
            // Any tap on the row toggles expansion; the click position is not used.
            OnClick += (sender, position) => ToggleExpanded();
        }

        /// <summary>
        /// Toggles the expandable area, or sets it to forceState when one is given. With no tests
        /// it returns at once, so rows without tests never expand. The rotation is chosen from
        /// IsExpanded before it changes: clockwise if the row is currently expanded, anticlockwise
        /// if it is collapsed. The indicator animates only while visible, and BindToModel makes it
        /// visible only when there are tests.
        /// </summary>
        public void ToggleExpanded(bool? forceState = null)
        {
            if (TraceabilityTests.Count <= 0) return;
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

        private void AcquireDetails(TraceabilityRequirementElementViewModel viewModel, TextView target)
        {
            const string Gray = "#4A4A4A";

            var issueStatusHeader = viewModel.IssueStatusHeader.AsHtml(textColorHex: Gray);
            var issueStatus = viewModel.IssueStatus.AsHtml(textColorHex: Gray, bold: true);
            var versionHeader = viewModel.VersionHeader.AsHtml(textColorHex: Gray);
            var version = viewModel.Version.AsHtml(textColorHex: Gray, bold: true);

            var builder = new SpannableStringBuilder("");
            builder.Append(issueStatusHeader).Append(' ').Append(issueStatus)
                   .Append(' ').Append('|').Append(' ')
                   .Append(versionHeader).Append(' ').Append(version);
            target.SetText(builder, TextView.BufferType.Spannable);
        }

        /// <summary>
        /// Writes the three counters as "Tests 5 • Runs 3 • Defects 1": gray headers, with the
        /// counts in bold blue, green and red. The counts go through ToString, so zero shows as 0.
        /// </summary>
        private void AcquireCounters(TraceabilityRequirementElementViewModel viewModel, TextView target)
        {
            const string Gray = "#4A4A4A";
            const string Blue = "#0D7384";
            const string Green = "#26B34B";
            const string Red = "#D0021B";

            var testsCounterHeader = viewModel.TestsHeader.AsHtml(textColorHex: Gray);
            var testsCounter = viewModel.TestsCounter.ToString().AsHtml(textColorHex: Blue, bold: true);

            var runsHeader = viewModel.RunsHeader.AsHtml(textColorHex: Gray);
            var runsCounter = viewModel.RunsCounter.ToString().AsHtml(textColorHex: Green, bold: true);

            var defectsHeader = viewModel.DefectsHeader.AsHtml(textColorHex: Gray);
            var defectsCounter = viewModel.DefectsCounter.ToString().AsHtml(textColorHex: Red, bold: true);

            var builder = new SpannableStringBuilder("");
            builder.Append(testsCounterHeader).Append(' ').Append(testsCounter)
                   .Append(' ').Append('•').Append(' ')
                   .Append(runsHeader).Append(' ').Append(runsCounter)
                   .Append(' ').Append('•').Append(' ')
                   .Append(defectsHeader).Append(' ').Append(defectsCounter);
            target.SetText(builder, TextView.BufferType.Spannable);
        }

        //--------------------------------------------------
        //  Overridden Methods
        //--------------------------------------------------

        /// <summary>
        /// Called by RecyclerView when view recycled and need to be fresh with <see cref="T:Android.Support.V7.Widget.RecyclerView.ViewHolder" />.
        /// </summary>
        /// <param name="viewModel">The cell view model which contains all inforation about this cell.</param>
        public override void BindToModel(TraceabilityRequirementElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            TitleView.Text = viewModel.Title;
            DescriptionView.Text = viewModel.Description;
            StatusView.Text = viewModel.RequirementStatus;
            StatusView.SetBackgroundTint(viewModel.RequirementColorHex);
            IconView.LoadFromURL(viewModel.IconURL, Resource.Drawable.traceabilityXrayStub, false);
            // Clear then AddRange keeps the same list object and drops the tests of the row this
            // holder showed before recycling. NotifyDataSetChanged then tells the nested adapter
            // to redraw.
            TraceabilityTests.Clear();
            TraceabilityTests.AddRange(viewModel.Tests);
            TraceabilityTestAdapter.NotifyDataSetChanged();
            // A hidden indicator makes ToggleExpanded skip the rotation. Invisible keeps its
            // space, so the text layout does not shift between rows with and without tests.
            ExpandIndicatorView.Visibility = viewModel.Tests.IsEmpty() ? ViewStates.Invisible : ViewStates.Visible;
            AcquireDetails(viewModel, DetailView);
            AcquireCounters(viewModel, CountView);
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
