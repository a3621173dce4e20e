/*
 * Spinner adapter for issue resolution view models, inflating the shared issue spinner layout for
 * each view and passing the selected or drop-down kind to IssueResolutionViewHolder.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssueResolutionAdapter : BaseSpinnerAdapter<IssueResolution, IssueResolutionElementViewModel, IssueResolutionViewHolder>
    {
        public IssueResolutionAdapter(Context context, ref List<IssueResolutionElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override IssueResolutionViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new IssueResolutionViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
