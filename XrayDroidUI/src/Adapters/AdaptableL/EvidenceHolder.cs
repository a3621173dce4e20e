/*
 * Shows an evidence attachment as a list row with its description and either a selection checkbox
 * or an evidence icon. EvidenceAdapter inflates the row layout and wraps it in an EvidenceHolder,
 * and the holder fills the row from its view model at bind time. After binding, the holder listens
 * for IsSelected changes so the checkbox and icon follow the view model without a rebind.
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



namespace Xray.Droid.UI.Adapters.AdaptableL
{
    /// <inheritdoc />
    public class EvidenceHolder : ViewHolder<RunFileAttachment, EvidenceElementViewModel>
    {
        public readonly CheckBox Selected;
        public readonly ImageView Icon;
        public readonly TextView DescriptionText;

        public EvidenceHolder(View rootView, int viewHolderType) :
            base(rootView, viewHolderType)
        {
            // All three views are looked up in the layout the adapter inflates, and UpdateCheckBox
            // toggles both Icon and Selected, so each id has to exist in that layout.
            DescriptionText = rootView.FindViewById<TextView>(Resource.Id.DescriptionText);
            Selected = rootView.FindViewById<CheckBox>(Resource.Id.CheckBox);
            Icon = rootView.FindViewById<ImageView>(Resource.Id.EvidenceIcon);
        }

        public override void BindToModel(EvidenceElementViewModel viewModel)
        {
            // The lines below read the ViewModel property rather than the parameter, so the base
            // bind has to run first.
            base.BindToModel(viewModel);

            DescriptionText.Text = ViewModel.Description;
            // Sets the selection state at bind time so that a reused holder does not keep the last
            // item's state.
            UpdateCheckBox(ViewModel.IsSelected);
        }

        /// <summary>
        /// The checkbox and the evidence icon are never visible at the same time. When the row is
        /// not selectable (null), only the icon shows.
        /// </summary>
        private void UpdateCheckBox(bool? selected)
        {
            if (selected == null)
            {
                Selected.Visibility = ViewStates.Gone;
                Icon.Visibility = ViewStates.Visible;
            }
            else
            {
                Icon.Visibility = ViewStates.Gone;
                Selected.Visibility = ViewStates.Visible;
                // The cast cannot throw here because a null selection took the first branch.
                Selected.Checked = (bool) selected;
            }
        }


        /// <summary>
        /// Only IsSelected is handled here; any other property name leaves the row as it is.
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


    /// <summary>
    /// Adds nothing to the base adapter beyond choosing the row layout and the holder type.
    /// </summary>
    public class EvidenceAdapter : BaseAdapter<RunFileAttachment, EvidenceHolder, EvidenceElementViewModel>
    {
        public EvidenceAdapter(
            ref System.Collections.Generic.List<EvidenceElementViewModel> contents, Context context)
            : base(ref contents, context)
        {
        }

        public override EvidenceHolder OnCreateViewHolder(LayoutInflater inflater, ViewGroup parent, int viewHolderType)
        {
            // Passing false leaves the view unattached, with the parent only supplying its layout
            // parameters.
            var v = inflater.Inflate(Resource.Layout.test_run_sa_icon_checkbox_text_item, parent, false);
            return new EvidenceHolder(v, viewHolderType);
        }
    }
}
