/*
 * Shows a project version's title in the spinner text view and refreshes it whenever the view
 * model reports a Title change.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class FixVersionViewHolder : BaseSpinnerViewHolder<ProjectVersion, ProjectVersionElementViewModel>
    {
        protected TextView NameView;
       
        public FixVersionViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
        }
        
        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            // A drop-down row gets start and vertically centred alignment, and the closed selected
            // view is centred both ways; the kind comes from the constructor and does not change.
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
                // Only a change named "Title" updates the text; other property names fall through
                // the switch untouched.
                case nameof(ViewModel.Title):
                    NameView.Text = ViewModel.Title;
                    break;
            }
        }
    }
}
