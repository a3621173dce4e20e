/*
 * Shows a test run row. BindToModel writes the title, the description, an HTML line with test type
 * and versions, and the status text tinted with the run's ColorHex. It hides the description when
 * it is blank. Property changes are ignored after binding, and SetAlpha fades the icon, title,
 * description and status.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.Listings
{
    public class TestRunViewHolder : ListingViewHolder<
                                         TestRunElementViewModel,
                                         TestRun>
    {
        private readonly TextView Description;
        private readonly TextView TypeAndStatus;
        private readonly ImageView Icon;
        private readonly TextView Status;
        private readonly TextView Title;

        public TestRunViewHolder(View rootView) : base(rootView)
        {
            Icon = rootView.FindViewById<ImageView>(2131230991);
            Title = rootView.FindViewById<TextView>(2131231014);
            Description = rootView.FindViewById<TextView>(2131231012);
            TypeAndStatus = rootView.FindViewById<TextView>(2131231015);
            Status = rootView.FindViewById<TextView>(2131231013);
        }

        public override void BindToModel(TestRunElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            // With TestTypeHeader "Type:", TestType "Manual", TestVersionHeader "Versions:" and
            // TestVersions "1.0", the line is <span>Type: <b>Manual</b> | Versions:
            // <b>1.0</b></span>; empty versions leave only the first part.
            var typeAndStatusString = $"<span>{ViewModel.TestTypeHeader} <b>{ViewModel.TestType}</b>";

            if (!string.IsNullOrEmpty(ViewModel.TestVersions))
            {
                typeAndStatusString += $" | {ViewModel.TestVersionHeader} <b>{ViewModel.TestVersions}</b></span>";
            }

            Title.Text = viewModel.Title;

            TypeAndStatus.SetText(typeAndStatusString.AsHtml(), TextView.BufferType.Normal);

            Description.Text = viewModel.Description;

            Status.Text = ViewModel.TestStatus;
            // The tint comes from the bound TestRun content itself, not from a view model
            // property.
            Status.SetBackgroundTint(viewModel.Content.ColorHex);

            IsClickable = viewModel.IsClickable;
            // Gone rather than Invisible, so a blank description takes no space in the row.
            Description.Visibility =
            string.IsNullOrWhiteSpace(viewModel.Description) ? ViewStates.Gone : ViewStates.Visible;
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
        }

        protected override void SetAlpha(float alpha)
        {
            Icon.Alpha = alpha;

            Title.Alpha = alpha;

            Description.Alpha = alpha;

            Status.Alpha = alpha;
        }
    }
}
