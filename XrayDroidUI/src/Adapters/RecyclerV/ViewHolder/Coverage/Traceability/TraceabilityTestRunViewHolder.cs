/*
 * Draws one test run row in the traceability list: a tier label, a title, a tinted status, a
 * one-line detail summary and an expandable nested list of the run's defects. The constructor
 * inflates the stub content once, hides the parts the row does not use and wires the nested
 * RecyclerView to an adapter over TraceabilityDefects. BindToModel refills that list and shows the
 * expand indicator only when there are defects. A tap on the row comes through the base OnClick
 * event and calls ToggleExpanded, which does nothing while the list is empty.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System.Collections.Generic;
using System.ComponentModel;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Traceability;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Traceability
{
    public class TraceabilityTestRunViewHolder : BaseViewHolder<TraceabilityTestRunElementViewModel, TestRun>
    {
        private DirectionalTextView TierView;
        private ViewStub StubView;
        private View RootStubedView;

        private TextView TitleView;
        private TextView StatusView;
        private TextView DetailView;
        private ImageView ExpandIndicatorView;

        private ExpandableTitleEntryView ExpandableView;
        private RecyclerView ContentView;

        private TraceabilityDefectAdapter TraceabilityDefectAdapter;
        /// <summary>
        /// The defect adapter is created over this same list instance, so the holder only clears
        /// and refills it and never assigns a new list.
        /// </summary>
        private List<TraceabilityDefectElementViewModel> TraceabilityDefects = new List<TraceabilityDefectElementViewModel>();

        public TraceabilityTestRunViewHolder(View rootView) : base(rootView)
        {
            TraceabilityDefectAdapter = new TraceabilityDefectAdapter(ref TraceabilityDefects);
            rootView.FindViewById(Resource.Id.tileview_marker).Visibility = ViewStates.Gone;
            TierView = rootView.FindViewById<DirectionalTextView>(Resource.Id.tileview_title);
            StubView = rootView.FindViewById<ViewStub>(Resource.Id.tileview_stub);
            StubView.LayoutResource = Resource.Layout.item_coverage_content_jira_testrun;
            RootStubedView = StubView.Inflate();

            TitleView = RootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_testrun_title);
            // The description and the detail control container are hidden; this row shows only the
            // title, the status and the detail summary.
            RootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_testrun_description).Visibility = ViewStates.Gone;
            StatusView = RootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_testrun_status);
            DetailView = RootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_testrun_detail);
            RootStubedView.FindViewById(Resource.Id.tileview_content_jira_testrun_detailcontrol).Visibility = ViewStates.Gone;
            ExpandIndicatorView = RootStubedView.FindViewById<ImageView>(Resource.Id.tileview_content_jira_testrun_detailcontrol_image);
            ExpandableView = RootStubedView.FindViewById<ExpandableTitleEntryView>(Resource.Id.tileview_content_jira_testrun_detailcontrol_detaillayout);
            ContentView = RootStubedView.FindViewById<RecyclerView>(Resource.Id.tileview_content_jira_testrun_detailcontrol_detaillayout_content);

            // Up to 20 offscreen defect rows are kept cached for reuse instead of being bound
            // again on scroll.
            ContentView.SetItemViewCacheSize(20);
            ContentView.SetAdapter(TraceabilityDefectAdapter);
            ContentView.SetLayoutManager(new LinearLayoutManager(ContentView.Context, LinearLayoutManager.Vertical, false));

            // Two fixed colours, one for the tier label and one for the inflated content area.
            Color textBackGroundKey = Color.ParseColor("#4D26B34B");
            Color rootValue = Color.ParseColor("#0D26B34B");

            TierView.SetBackgroundColor(textBackGroundKey);
            RootStubedView.SetBackgroundColor(rootValue);

            // The nested defect rows are refreshed after each expand or collapse.
            ExpandableView.AfterExpansionChange += (sender, isExpanded) =>
            {
                TraceabilityDefectAdapter.NotifyDataSetChanged();
            };

            // OnClick comes from the base holder. Its position argument is ignored, and every tap
            // flips the expansion.
            OnClick += (sender, position) => ToggleExpanded();
        }

        public void ToggleExpanded(bool? forceState = null)
        {
            // With no defects there is nothing to show, so neither the indicator nor the expansion
            // changes.
            if (TraceabilityDefects.Count <= 0)
                return;

            if (ExpandIndicatorView.Visibility == ViewStates.Visible)
            {
                // The animation is chosen from the state before the flip below: expanded picks the
                // up rotation, collapsed picks the down one. The indicator is animated only while
                // it is visible.
                int animResourceId = ExpandableView.IsExpanded ? Resource.Animation.rotation_up_anim : Resource.Animation.rotation_down_anim;
                var expandAnim = AnimationUtils.LoadAnimation(ExpandIndicatorView.Context, animResourceId);
                ExpandIndicatorView.StartAnimation(expandAnim);
            }

            ExpandableView.IsExpanded = forceState ?? !ExpandableView.IsExpanded;
        }

        /// <summary>
        /// Builds the detail line from up to four header and value pairs, in this order: version,
        /// finished, executed by, environment. A pair is skipped when its converted value is empty.
        /// " | " goes before a pair only when the builder already has text, so the line never
        /// starts with a separator or repeats one. For example, an empty version and user, with a
        /// finish date and an environment set, gives: finished header, date, separator, environment
        /// header, environment.
        /// </summary>
        private void AcquireDetails(TraceabilityTestRunElementViewModel viewModel, TextView target)
        {
            var headerTextColor = "#4A4A4A";
            var versionHead = viewModel.VersionHeader.AsHtml(headerTextColor);
            var versionTail = viewModel.Version.AsHtml(headerTextColor, clearNewLines: true);
            var finishedHead = viewModel.FinishedHeader.AsHtml(headerTextColor);
            var finishedTail = viewModel.FinishDate.AsHtml(headerTextColor, clearNewLines: true);
            var executedHead = viewModel.ExecutedHeader.AsHtml(headerTextColor);
            var executedTail = viewModel.User.AsHtml(headerTextColor, clearNewLines: true);
            var envHead = viewModel.EnvironmentHeader.AsHtml(headerTextColor);
            var envTail = viewModel.Environment.AsHtml(headerTextColor, clearNewLines: true);

            var builder = new SpannableStringBuilder("");

            // Version comes first, so it never needs a separator before it.
            if (!versionTail.IsEmpty())
            {
                builder
                    .Append(versionHead)
                    .Append(' ')
                    .Append(versionTail);
            }

            if (!finishedTail.IsEmpty())
            {
                // The separator check is passed as a function and reads the builder's text as it
                // stands after the earlier pairs.
                builder
                    .AppendIf(" | ", () => !builder.ToString().IsEmpty())
                    .Append(finishedHead)
                    .Append(' ')
                    .Append(finishedTail);
            }

            if (!executedTail.IsEmpty())
            {
                builder
                    .AppendIf(" | ", () => !builder.ToString().IsEmpty())
                    .Append(executedHead)
                    .Append(' ')
                    .Append(executedTail);
            }

            if (!envTail.IsEmpty())
            {
                builder
                    .AppendIf(" | ", () => !builder.ToString().IsEmpty())
                    .Append(envHead)
                    .Append(' ')
                    .Append(envTail);
            }

            target.SetText(builder, TextView.BufferType.Spannable);
        }

        public override void BindToModel(TraceabilityTestRunElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            // Only the row at adapter position 0 shows the RUNS heading; later rows leave the tier
            // column blank.
            TierView.Text = AdapterPosition == 0 ? "RUNS" : string.Empty;
            TitleView.Text = viewModel.Title;
            StatusView.Text = viewModel.Status;
            StatusView.SetBackgroundTint(viewModel.StatusColorHex);

            // The list is refilled in place and then announced to the adapter, which holds this
            // same list.
            TraceabilityDefects.Clear();
            TraceabilityDefects.AddRange(viewModel.Defects);
            TraceabilityDefectAdapter.NotifyDataSetChanged();

            // Invisible rather than Gone keeps the indicator's space in the layout whether or not
            // a run has defects.
            ExpandIndicatorView.Visibility = viewModel.Defects.IsEmpty()
                ? ViewStates.Invisible : ViewStates.Visible;

            AcquireDetails(viewModel, DetailView);
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
