/*
 * Shows an issue resolution's title in the spinner text view and keeps it in step with later Title
 * changes on the view model.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssueResolutionViewHolder : BaseSpinnerViewHolder<IssueResolution, IssueResolutionElementViewModel>
    {
        protected TextView NameView;
       
        public IssueResolutionViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
        }
        
        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            // Drop-down rows use start alignment centred vertically and the selected view is
            // centred in both directions; since Type is set once, the same holder never switches
            // between the two.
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
                // The case label is the string "Title", so any other property name leaves the view
                // as it is.
                case nameof(ViewModel.Title):
                    NameView.Text = ViewModel.Title;
                    break;
            }
        }
    }
}
