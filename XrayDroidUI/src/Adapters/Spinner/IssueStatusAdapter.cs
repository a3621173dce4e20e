/*
 * Spinner adapter for issue status view models that inflates the shared issue spinner layout for
 * both views and passes the selected or drop-down kind to IssueStatusViewHolder.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssueStatusAdapter : BaseSpinnerAdapter<IssueStatus, IssueStatusElementViewModel, IssueStatusViewHolder>
    {
        public IssueStatusAdapter(Context context, ref List<IssueStatusElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override IssueStatusViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new IssueStatusViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
