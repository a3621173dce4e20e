/*
 * Supplies the row views for a load-more list of Jira issues on the coverage screen. The generic
 * base takes the issue, holder and element view model types; this subclass only decides how a row
 * holder is built.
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
    public class CoverageIssueAdapter : BaseLoadMoreAdapter<JiraIssue, CoverageIssueViewHolder, JiraIssueElementViewModel>
    {
        #region Constructors
        public CoverageIssueAdapter() : base(0.7f)
        { }

        /// <summary>
        /// The caller's list object is stored as is, so items the caller later adds to it are the
        /// ones the adapter sees.
        /// </summary>
        public CoverageIssueAdapter(ref List<JiraIssueElementViewModel> contents) : base(0.7f) { content = contents; }
        #endregion
        #region Base RecyclerV
        /// <summary>
        /// Inflates without attaching to the parent, since the list attaches rows itself; a root
        /// that is not a RelativeLayout gives the holder null.
        /// </summary>
        protected override CoverageIssueViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        { return new CoverageIssueViewHolder(inflater.Inflate(Resource.Layout.listing_coverage_issue, parent, false) as RelativeLayout); }
        #endregion
    }
}
