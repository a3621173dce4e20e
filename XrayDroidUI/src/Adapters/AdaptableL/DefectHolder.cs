/*
 * Binds defect row view models to a row layout with an optional icon, a tri-state checkbox and a
 * description, and supplies an adapter that inflates that layout for each holder. BindToModel
 * fills the views on each bind, and OnPropertyChange then keeps only the checkbox in step with
 * later IsSelected changes. The header region of the shared layout is hidden on every bind.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using XrayCore.Core.Domain.TestRunModels;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using Xray.Droid.Extensions;
using static Xray.Droid.UI.Views.AdaptableLayout;
using Plugin.CurrentActivity;


namespace Xray.Droid.UI.Adapters.AdaptableL
{
    /// <inheritdoc />
    public class DefectHolder : ViewHolder<RunDefect, DefectElementViewModel>
    {
        public readonly ImageView Icon;
        public readonly LinearLayout HeaderContainer;
        public readonly CheckBox Selected;
        public readonly TextView DescriptionText;

        /// <summary>
        /// Looks up the child views once so every bind reuses them; an id missing from the inflated
        /// layout leaves its field null.
        /// </summary>
        public DefectHolder(View rootView, int viewHolderType) : base(rootView, viewHolderType)
        {
            DescriptionText = rootView.FindViewById<TextView>(Resource.Id.DescriptionText);
            HeaderContainer = rootView.FindViewById<LinearLayout>(Resource.Id.HeaderContainer);
            Selected = rootView.FindViewById<CheckBox>(Resource.Id.CheckBox);
            Icon = rootView.FindViewById<ImageView>(Resource.Id.Icon);
        }

        public override void BindToModel(DefectElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            DescriptionText.Text = ViewModel.Description;
            UpdateCheckBox(ViewModel.IsSelected);

            // The icon is only touched when a URL is present: a mask resource is shown first, and
            // the default defect drawable is handed to LoadFromURL together with the current
            // activity.
            if (ViewModel.Content.IconUrl != null)
            {
                Icon.SetImageResource(Resource.Drawable.idconInnerMask);
                var drawable = RootView.Context.Resources
                    .GetDrawable(Resource.Drawable.ic_defect_default, null);

                Icon.LoadFromURL(CrossCurrentActivity.Current.Activity, ViewModel.Content.IconUrl.ToString(),
                    drawable);
                Icon.Visibility = ViewStates.Visible;
            }

            HeaderContainer.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// A null selection hides the checkbox entirely, while true or false shows it and sets its
        /// state, so a view model can opt out of selection.
        /// </summary>
        private void UpdateCheckBox(bool? selected)
        {
            if (selected == null)
            {
                Selected.Visibility = ViewStates.Gone;
            }
            else
            {
                Selected.Visibility = ViewStates.Visible;
                Selected.Checked = (bool) selected;
            }
        }

        /// <summary>
        /// Only IsSelected changes are reflected live; other property changes leave the views as
        /// they were until the next BindToModel.
        /// </summary>
        protected override void OnPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChange(sender, e);
            switch (e.PropertyName)
            {
                case nameof(ViewModel.IsSelected):
                    UpdateCheckBox(ViewModel.IsSelected);
                    break;
            }
        }
    }


    /// <inheritdoc />
    public class DefectAdapter : BaseAdapter<RunDefect, DefectHolder, DefectElementViewModel>
    {
        public DefectAdapter(
            ref System.Collections.Generic.List<DefectElementViewModel> contents, Context context)
            : base(ref contents, context)
        {
        }

        public override DefectHolder OnCreateViewHolder(LayoutInflater inflater, ViewGroup parent, int viewHolderType)
        {
            // attachToRoot is false, so the parent only supplies layout parameters and the view is
            // not added to it here.
            var v = inflater.Inflate(Resource.Layout.test_run_sa_icon_checkbox_text_item, parent, false);
            return new DefectHolder(v, viewHolderType);
        }
    }
}
