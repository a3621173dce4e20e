/*
 * Supplies the row views for a selectable list of Jira issues. The generic base takes the issue,
 * holder and element view model types; this subclass only decides how each row holder is built.
 */
using Android.Views;
using Android.Widget;

using System.Collections.Generic;

using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;

using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters
{
    public class JiraIssueSelectionAdapter : BaseListAdapter<JiraIssue, JiraIssueViewHolder, JiraIssueElementViewModel>
    {
        #region Constructors
        public JiraIssueSelectionAdapter()
        { }

        /// <summary>
        /// The caller's list object is stored as is, so items the caller later adds to it show up
        /// in this adapter.
        /// </summary>
        public JiraIssueSelectionAdapter(ref List<JiraIssueElementViewModel> contents) { content = contents; }
        #endregion
        #region Base RecyclerV
        /// <summary>
        /// Inflates without attaching to the parent, since the list attaches rows itself; a root
        /// that is not a RelativeLayout gives the holder null.
        /// </summary>
        protected override JiraIssueViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        { return new JiraIssueViewHolder(inflater.Inflate(Resource.Layout.listing_jira_issue_selection, parent, false) as RelativeLayout); }
        #endregion
    }
}
