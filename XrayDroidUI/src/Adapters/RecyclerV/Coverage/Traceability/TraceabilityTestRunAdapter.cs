/*
 * Lists traceability test runs, using each run's numeric Id as the stable id so that RecyclerView
 * can track rows across updates.
 */
using System.Collections.Generic;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Traceability;
using XrayCore.ViewModels.Element;
using XrayCore.Core.Domain;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Traceability
{
    public class TraceabilityTestRunAdapter : BaseListAdapter<TestRun, TraceabilityTestRunViewHolder, TraceabilityTestRunElementViewModel>
    {
        public TraceabilityTestRunAdapter(ref List<TraceabilityTestRunElementViewModel> contents) : base()
        {
            content = contents;
            // With stable ids on, RecyclerView asks GetItemId for every position.
            HasStableIds = true;
        }

        protected override TraceabilityTestRunViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            View inflatedView = inflater.Inflate(Resource.Layout.traceability_requirement_item_layout, parent, attachToRoot: false);
            return new TraceabilityTestRunViewHolder(inflatedView);
        }

        public override long GetItemId(int position)
        {
            var model = content[position];
            // A null entry gets id 0.
            if (model == null)
                return default(long);
            // The run's own Id is returned unchanged, so ids stay distinct exactly as far as run
            // ids do.
            return model.Content.Id;
        }
    }
}
