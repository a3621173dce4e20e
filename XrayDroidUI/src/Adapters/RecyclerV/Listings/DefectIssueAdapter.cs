/*
 * Lists defect issues using the load-more base adapter with a visible threshold of 0.7. Each row
 * is a DefectIssueViewHolder built from the defect listing layout, whose root is expected to be a
 * RelativeLayout.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Listings
{
    public class DefectIssueAdapter : BaseLoadMoreAdapter<JiraIssue, DefectIssueViewHolder, DefectIssueElementViewModel>
    {
        /// <summary>
        /// Resource ids are compile-time constants, so the layout id can be held in a const.
        /// </summary>
        private const int DefectIssueLayoutId = Resource.Layout.listing_design_defect;

        public DefectIssueAdapter() : base(visibleThreshold: 0.7f) { }

        /// <summary>
        /// Adopts the caller's list object as content, so the caller and the adapter share one
        /// list.
        /// </summary>
        public DefectIssueAdapter(ref List<DefectIssueElementViewModel> contents) : base(visibleThreshold: 0.7f)
        {
            content = contents;
        }

        protected override DefectIssueViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            // The cast gives null if the layout's root is not a RelativeLayout.
            return new DefectIssueViewHolder(inflater.Inflate(DefectIssueLayoutId, parent, false) as RelativeLayout);
        }
    }
}
