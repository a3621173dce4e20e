/*
 * Load-more list of traceability requirements with stable ids derived from issue keys. The base
 * adapter adds a loading row at the end while more requirements are fetched.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Traceability;
using XrayCore.ViewModels.Element;
using XrayCore.Core.Domain;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Traceability
{
    public class TraceabilityRequirementAdapter : BaseLoadMoreAdapter<TraceabilityReportRequirement, TraceabilityRequirementViewHolder, TraceabilityRequirementElementViewModel>
    {
        /// <summary>
        /// Uses the default threshold of 0.7, so loading starts once the last visible row reaches
        /// 70% of the list.
        /// </summary>
        public TraceabilityRequirementAdapter() : base(0.7f)
        {
            HasStableIds = true;
        }

        public TraceabilityRequirementAdapter(ref List<TraceabilityRequirementElementViewModel> contents) : base(0.7f)
        {
            content = contents;
            HasStableIds = true;
        }

        protected override TraceabilityRequirementViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            View inflatedView = inflater.Inflate(Resource.Layout.traceability_requirement_item_layout, parent, attachToRoot: false);
            return new TraceabilityRequirementViewHolder(inflatedView);
        }

        public override long GetItemId(int position)
        {
            // The loading placeholder is a null entry, so it gets id 0.
            if (content[position] == null)
                return default(long);
            string issueKey = content[position].Content.IssueKey;
            // Here issueCode holds the prefix hash and key holds the number; e.g. PRJ-42 gives the
            // hash of PRJ plus 42. A key without a numeric second part makes int.Parse or the
            // index throw.
            int issueCode = issueKey.Split('-')[0].GetHashCode();
            int key = int.Parse(issueKey.Split('-')[1]);
            return issueCode + key;
        }
    }
}
