/*
 * Plain list adapter for execution status rows. It has no load-more or click routing and builds a
 * single holder type from an inflated row layout.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Execution;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Execution
{
    public class StatusExecutionCoverageAdapter : BaseListAdapter<Status, StatusExecutionCoverageViewHolder, ExecutionStatusElementViewModel>
    {
        #region Constructor
        public StatusExecutionCoverageAdapter() : base() { }
        /// <summary>
        /// The list passed in becomes the adapter's content, so later changes to it are shown once
        /// a notify call is made.
        /// </summary>
        public StatusExecutionCoverageAdapter(ref List<ExecutionStatusElementViewModel> contents) => content = contents;
        #endregion

        protected override StatusExecutionCoverageViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            // The inflated root is cast with as, so the holder receives null unless the layout
            // root is a RelativeLayout.
            var inflatedView = inflater.Inflate(Resource.Layout.req_item_layout, parent, attachToRoot: false) as RelativeLayout;
            return new StatusExecutionCoverageViewHolder(inflatedView);
        }
    }
}
