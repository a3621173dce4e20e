/*
 * Lists defects with stable ids derived from each defect's issue key, so that RecyclerView can
 * match rows across data changes.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Traceability;
using XrayCore.ViewModels.Element;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.TestRunModels;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Traceability
{
    public class TraceabilityDefectAdapter : BaseListAdapter<RunDefect, TraceabilityDefectViewHolder, TraceabilityDefectElementViewModel>
    {
        public TraceabilityDefectAdapter(ref List<TraceabilityDefectElementViewModel> contents) : base()
        {
            content = contents;
            // Stable ids make RecyclerView call GetItemId for every position.
            HasStableIds = true;
        }

        protected override TraceabilityDefectViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            View inflatedView = inflater.Inflate(Resource.Layout.traceability_requirement_item_layout, parent, attachToRoot: false);
            return new TraceabilityDefectViewHolder(inflatedView);
        }

        public override long GetItemId(int position)
        {
            var model = content[position];
            // A null entry gets id 0.
            if (model == null)
                return default(long);
            // Keys are expected in the form prefix-number: e.g. PRJ-42 gives the hash of PRJ plus
            // 42. A key without a numeric second part makes the index or int.Parse throw.
            int key = model.Content.IssueKey.Split('-')[0].GetHashCode();
            int issueCode = int.Parse(model.Content.IssueKey.Split('-')[1]);
            return key + issueCode;
        }
    }
}
