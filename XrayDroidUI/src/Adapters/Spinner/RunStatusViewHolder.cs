/*
 * Shows a test run status title in the spinner's text view and keeps it current as the view model
 * reports Title changes.
 */
using System.ComponentModel;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class RunStatusViewHolder : BaseSpinnerViewHolder<RunStatus, RunStatusElementViewModel>
    {
        protected TextView NameView;
       
        public RunStatusViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
        }
        
        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            // Drop-down rows use start alignment centred vertically, while the closed selected
            // view is centred horizontally and vertically; the kind is fixed when the holder is
            // built.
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
                // Only a change named "Title" updates the text view; any other property name
                // leaves it as it was.
                case nameof(ViewModel.Title):
                    NameView.Text = ViewModel.Title;
                    break;
            }
        }
    }
}
