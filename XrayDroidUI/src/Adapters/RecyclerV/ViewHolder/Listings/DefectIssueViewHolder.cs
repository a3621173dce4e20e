/*
 * Shows a defect issue as a row with a title, a description and a status label. The label's
 * background is tinted with the resolution colour. BindToModel copies every value once.
 * OnViewModelProprtyChange then refreshes only the one view that matches the changed property,
 * which keeps the row current without a rebind. The icon view is only dimmed by SetAlpha; nothing
 * here sets its image.
 */
using Android.Graphics;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Views.Listeners;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings
{
    public class DefectIssueViewHolder : ListingViewHolder<DefectIssueElementViewModel, JiraIssue>
    {
        ImageView Icon;
        TextView Title;
        TextView Description;
        TextView Status;



        public DefectIssueViewHolder(View rootView) : base(rootView)
        {
            Icon = rootView.FindViewById<ImageView>(Resource.Id.icon);
            Title = rootView.FindViewById<TextView>(Resource.Id.title);
            Description = rootView.FindViewById<TextView>(Resource.Id.description);
            Status = rootView.FindViewById<TextView>(Resource.Id.statusLabel);
        }

        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Case labels must equal the view model's property names exactly; any other name is
            // ignored.
            switch (e.PropertyName)
            {
                case "Title":
                    Title.Text = ViewModel.Title;
                    break;
                case "Description":
                    Description.Text = ViewModel.Description;
                    break;
                case "IsClickable":
                    // Keeps the holder's clickable state in step with the view model.
                    IsClickable = ViewModel.IsClickable;
                    break;

                case "ResolutionColorHex":
                    Status.SetBackgroundTint(ViewModel.ResolutionColorHex);
                    break;

                case "StatusName":
                    Status.Text = ViewModel.StatusName;
                    break;
            }
        }

        public override void BindToModel(DefectIssueElementViewModel viewModel)
        {
            // The lines below read ViewModel rather than the parameter, so they rely on the base
            // bind running first.
            base.BindToModel(viewModel);

            Title.Text = ViewModel.Title;
            Description.Text = ViewModel.Description;
            // The label's colour and text are set together, so they always describe the same
            // resolution.
            Status.SetBackgroundTint(ViewModel.ResolutionColorHex);
            Status.Text = ViewModel.StatusName;
            IsClickable = ViewModel.IsClickable;
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }


        protected override void SetAlpha(float alpha)
        {
            Icon.Alpha = Title.Alpha =  Description.Alpha = Status.Alpha = alpha;
        }
    }
}
