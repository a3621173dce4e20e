/*
 * Lists test preconditions, one row per PreConditionElementViewModel. The adapter inflates a row
 * for each holder, and the holder writes the view model's texts into two text views when bound.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using static Xray.Droid.UI.Views.AdaptableLayout;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using System.Collections.Generic;

namespace Xray.Droid.UI.Adapters.AdaptableL
{
    public class PreConditionHolder : ViewHolder<PreCondition, PreConditionElementViewModel>
    {
        public readonly TextView TitleView;
        public readonly TextView DescriptionView;

        public PreConditionHolder(View rootView, int viewHolderType) : base(rootView, viewHolderType)
        {
            TitleView = rootView.FindViewById<TextView>(Resource.Id.preconditionname);
            DescriptionView = rootView.FindViewById<TextView>(Resource.Id.preconditionsummary);
        }

        public override void BindToModel(PreConditionElementViewModel viewModel)
        {
            base.BindToModel(viewModel);
            // Title and summary share one line, so "Login" and "Valid user" show as "Login | Valid
            // user"; a null summary leaves "Login | ", because C# concatenates null as empty.
            TitleView.Text = ViewModel.Title + " | " + ViewModel.Summary;
            DescriptionView.Text = ViewModel.Description;
        }
    }

    public class PreConditionAdapter : BaseAdapter<PreCondition, PreConditionHolder, PreConditionElementViewModel>
    {
        public PreConditionAdapter(
            ref List<PreConditionElementViewModel> contents,
            Context context
            ) : base(ref contents, context)
        {
        }

        public override PreConditionHolder OnCreateViewHolder(LayoutInflater inflater, ViewGroup parent, int viewHolderType)
        {
            // Passing false with the parent gives the row the parent's layout parameters while
            // leaving attachment to the list.
            var view = inflater.Inflate(Resource.Layout.preconditionelement, parent, false);
            return new PreConditionHolder(view, viewHolderType);
        }
    }
}
