/*
 * Feeds Jira issue element view models to a load-more list, inflating each row from the issue
 * listing layout into a JiraIssueViewHolder while binding and paging stay in the generic base.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters
{
    public class JiraIssueAdapter : BaseLoadMoreAdapter<JiraIssue, JiraIssueViewHolder, JiraIssueElementViewModel>
    {
        public JiraIssueAdapter()
            : base(0.7f)
        {
        }

        /// <summary>
        /// The adapter keeps the caller's list instance, so items later added to or removed from it
        /// are what the list shows; reassigning the caller's variable afterwards does not reach the
        /// adapter.
        /// </summary>
        public JiraIssueAdapter(ref List<JiraIssueElementViewModel> contents) : base(0.7f)
        {
            content = contents;
        }

        protected override JiraIssueViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, [GeneratedEnum] int viewType)
        {
            return new JiraIssueViewHolder(inflater.Inflate(Resource.Layout.listing_design_issue, parent, false) as RelativeLayout);
        }
    }
}
