/*
 * Draws one defect row in the traceability list: a tier label column and a content area inflated
 * from a stub, which shows the defect's title, description and a status line. All views and the
 * fixed background colours are set up once in the constructor. BindToModel only fills in text, and
 * OnViewModelProprtyChange does nothing, so changes to the view model after binding are not shown.
 */
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using System.ComponentModel;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Traceability
{
    public class TraceabilityDefectViewHolder : BaseViewHolder<TraceabilityDefectElementViewModel, RunDefect>
    {
        private DirectionalTextView TierView;
        private ViewStub StubView;
        private View rootStubedView;

        private TextView TitleView;
        private TextView DescriptionView;
        private TextView StatusView;

        public TraceabilityDefectViewHolder(View rootView) : base(rootView)
        {
            // The marker is hidden; this tile uses only the tier label and the stub content.
            rootView.FindViewById(Resource.Id.tileview_marker).Visibility = ViewStates.Gone;
            TierView = rootView.FindViewById<DirectionalTextView>(Resource.Id.tileview_title);
            StubView = rootView.FindViewById<ViewStub>(Resource.Id.tileview_stub);
            // The layout has to be set before Inflate, and Inflate replaces the stub in the
            // hierarchy. So inflation runs once per holder, and the inflated view is kept for the
            // lookups below.
            StubView.LayoutResource = Resource.Layout.item_coverage_content_jira_defect;
            rootStubedView = StubView.Inflate();

            TitleView = rootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_defect_title);
            DescriptionView = rootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_defect_description);
            StatusView = rootStubedView.FindViewById<TextView>(Resource.Id.tileview_content_jira_defect_status);

            // Two fixed colours, one for the tier label and one for the inflated content area.
            Color textBackGroundKey = Color.ParseColor("#4DD0021B");
            Color rootValue = Color.ParseColor("#0DD0021B");

            TierView.SetBackgroundColor(textBackGroundKey);
            rootStubedView.SetBackgroundColor(rootValue);
        }

        public override void BindToModel(TraceabilityDefectElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            // Only the row at adapter position 0 shows the DEFECTS heading; every other row leaves
            // the tier column blank.
            TierView.Text = AdapterPosition == 0 ? "DEFECTS" : string.Empty;
            TitleView.Text = viewModel.Title;
            DescriptionView.Text = viewModel.Description;
            // Header and status are both converted with AsHtml and the same colour argument, and
            // the status also drops its newlines. The line then reads header, one space, status.
            var header = viewModel.IssueStatusHeader.AsHtml("#000000");
            var tail = viewModel.IssueStatus.AsHtml("#000000", clearNewLines: true);
            var builder = new SpannableStringBuilder("");

            builder
                .Append(header)
                .Append(' ')
                .Append(tail);

            StatusView.SetText(builder, TextView.BufferType.Spannable);
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
