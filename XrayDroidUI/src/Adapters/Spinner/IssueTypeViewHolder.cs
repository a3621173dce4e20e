/*
 * Shows an issue type's title as plain text in the spinner and keeps it current through the view
 * model's PropertyChanged notifications.
 */
using System.ComponentModel;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.ViewHolder;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;
using Xray.Droid.Extensions;
using FFImageLoading;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssueTypeViewHolder : BaseSpinnerViewHolder<IssueType, IssueTypeElementViewModel>
    {
        protected TextView NameView;
       
        public IssueTypeViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
        }
        
        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            // Drop-down rows are aligned to the start and centred vertically and the selected view
            // is centred both ways; because Type never changes, a holder keeps one alignment for
            // as long as it lives.
            if (Type == SpinnerAdapterViewHolderType.DropView)
            {
                NameView.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
            }
            else
            {
                NameView.Gravity = GravityFlags.Center;
            }
        }

        protected override void OnUnBind()
        {
        }
        
        protected override void OnPropertyChange(object sender, PropertyChangedEventArgs changeArgument)
        {
            base.OnPropertyChange(sender, changeArgument);
            switch (changeArgument.PropertyName)
            {
                // Only a PropertyChanged named "Title" reaches this case, and it rereads the title
                // into the same text view; other names are ignored.
                case nameof(ViewModel.Title):
                    NameView.Text = ViewModel.Title;
                    break;
            }
        }
    }
}
