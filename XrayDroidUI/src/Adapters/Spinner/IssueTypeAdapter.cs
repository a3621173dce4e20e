/*
 * Spinner adapter for issue type view models, inflating the shared issue spinner layout for every
 * view and giving IssueTypeViewHolder the selected or drop-down kind it aligns by.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssueTypeAdapter : BaseSpinnerAdapter<IssueType, IssueTypeElementViewModel, IssueTypeViewHolder>
    {
        public IssueTypeAdapter(Context context, ref List<IssueTypeElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override IssueTypeViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new IssueTypeViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
