/*
 * Lists traceability tests with stable ids derived from each test's key, so that RecyclerView can
 * track rows across updates.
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
    public class TraceabilityTestAdapter : BaseListAdapter<TraceabilityReportTest, TraceabilityTestViewHolder, TraceabilityTestElementViewModel>
    {
        public TraceabilityTestAdapter(ref List<TraceabilityTestElementViewModel> contents) : base()
        {
            content = contents;
            // With stable ids on, RecyclerView asks GetItemId for every position.
            HasStableIds = true;
        }

        protected override TraceabilityTestViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            View inflatedView = inflater.Inflate(Resource.Layout.traceability_requirement_item_layout, parent, attachToRoot: false);
            return new TraceabilityTestViewHolder(inflatedView);
        }

        public override long GetItemId(int position)
        {
            var model = content[position];
            // A null entry gets id 0.
            if (model == null)
                return default(long);
            // The key must look like prefix-number: e.g. TST-7 gives the hash of TST plus 7. Any
            // other shape makes the index or int.Parse throw.
            int key = model.Content.Key.Split('-')[0].GetHashCode();
            int issueCode = int.Parse(model.Content.Key.Split('-')[1]);
            return key + issueCode;
        }
    }
}
