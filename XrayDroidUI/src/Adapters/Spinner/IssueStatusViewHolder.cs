/*
 * Shows an issue status title in the spinner's text view and rewrites it each time the view model
 * reports a Title change.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssueStatusViewHolder : BaseSpinnerViewHolder<IssueStatus, IssueStatusElementViewModel>
    {
        protected TextView NameView;
       
        public IssueStatusViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
        }
        
        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            // A drop-down row is aligned to the start and centred vertically, while the closed
            // selected view is centred both ways; the kind is fixed when the holder is created.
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
                // nameof here evaluates to "Title", so only that notification updates the text and
                // all others are ignored.
                case nameof(ViewModel.Title):
                    NameView.Text = ViewModel.Title;
                    break;
            }
        }
    }
}
