/*
 * Shows an issue priority's title in the priority's own colour, with the icon view hidden, the
 * same way in the selected view and in drop-down rows.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using Xray.Droid.Extensions;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssuePriorityViewHolder : BaseSpinnerViewHolder<IssuePriority, IssuePriorityElementViewModel>
    {
        private ImageView IconView;
        private TextView NameView;
       
        internal IssuePriorityViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            IconView = rootView.FindViewById<ImageView>(Resource.Id.iconView);
            NameView = rootView.FindViewById<TextView>(Resource.Id.element_spinner_issue_detail_text_view_name);
        }

        /// <summary>
        /// With no OnPropertyChange override, title or colour changes made after binding are not
        /// shown until the holder is bound again.
        /// </summary>
        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            NameView.SetTextColor(ViewModel.ColorHexCode);
            IconView.Visibility = ViewStates.Gone;
        }

        protected override void OnUnBind()
        {
        }
    }
}
