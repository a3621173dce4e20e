/*
 * Plain list adapter for test status rows. It builds a single holder type from an inflated row
 * layout and adds no behaviour of its own.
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
    public class TestStatusCoverageAdapter : BaseListAdapter<TestStatus, TestStatusCoverageViewHolder, TestStatusElementViewModel>
    {
        #region Constructor
        public TestStatusCoverageAdapter() : base() { }
        /// <summary>
        /// The caller's list becomes the adapter's content, so later edits to it appear once a
        /// notify call is made.
        /// </summary>
        public TestStatusCoverageAdapter(ref List<TestStatusElementViewModel> contents) => content = contents;
        #endregion

        protected override TestStatusCoverageViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            // The cast uses as, so the holder receives null unless the layout root is a
            // LinearLayout.
            var inflatedView = inflater.Inflate(Resource.Layout.test_status_req_item_layout, parent, attachToRoot: false) as LinearLayout;
            return new TestStatusCoverageViewHolder(inflatedView);
        }
    }
}
