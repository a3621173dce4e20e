/*
 * Shows a test status as a name beside an icon tinted with the status colour. Both are set on bind
 * and refreshed when the view model reports a change to Title or StatusHexColor. Unlike the
 * listing holders, it derives from BaseViewHolder and does no alpha handling.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Adapters.ViewHolder;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.TestRunDetails
{
    public class TestStatusViewHolder : BaseViewHolder<TestStatusElementViewModel, TestStatus>
    {
        public readonly TextView NameView;
        public readonly ImageView IconView;
        public TestStatusViewHolder(View rootView) : base(rootView)
        {
            NameView = rootView.FindViewById<TextView>(Resource.Id.nameView);
            IconView = rootView.FindViewById<ImageView>(Resource.Id.icon);
        }


        public override void BindToModel(TestStatusElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            NameView.Text = ViewModel.Title;
            // The status colour is a hex string passed straight to the tint extension.
            IconView.SetTint(ViewModel.StatusHexColor);
        }



        protected override void OnViewModelProprtyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property name other than these two is ignored.
            switch (e.PropertyName)
            {
                case "Title":
                    NameView.Text = ViewModel.Title;
                    break;
                case "StatusHexColor":
                    IconView.SetTint(ViewModel.StatusHexColor);
                    break;
            }
        }
    }
}
