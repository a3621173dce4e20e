/*
 * Shows a project's title in the spinner text view and keeps it in step with Title changes on the
 * bound view model.
 */
using System.ComponentModel;
using Android.Views;
using Android.Widget;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class ProjectViewHolder : BaseSpinnerViewHolder<Project, ProjectElementViewModel>
    {
        protected TextView NameView;

        public ProjectViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
        }

        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;
            // A drop-down row aligns its text to the start and centres it vertically, and the
            // selected view centres it both ways; Type is readonly, so the choice is fixed.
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
                // nameof yields "Title", so only that change rewrites the text.
                case nameof(ViewModel.Title):
                    NameView.Text = ViewModel.Title;
                    break;
            }
        }
    }
}
