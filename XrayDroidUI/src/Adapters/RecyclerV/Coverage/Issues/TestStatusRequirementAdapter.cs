/*
 * Plain list adapter for requirement status rows. It builds a single holder type from an inflated
 * row layout and adds nothing else.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Issues;
using static XrayCore.Core.Domain.TestStatus;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Issues
{
    public class TestStatusRequirementAdapter : BaseListAdapter<RequirementStatus, TestStatusRequirementViewHolder, TestStatusRequirementElementViewModel>
    {
        #region Constructor
        public TestStatusRequirementAdapter() : base() { }
        /// <summary>
        /// The caller's list becomes the adapter's content, so changes made to it later show once a
        /// notify call is made.
        /// </summary>
        public TestStatusRequirementAdapter(ref List<TestStatusRequirementElementViewModel> contents) => content = contents;
        #endregion

        protected override TestStatusRequirementViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            // The as cast hands the holder null unless the layout root is a LinearLayout.
            var inflatedView = inflater.Inflate(Resource.Layout.test_status_req_item_layout, parent, attachToRoot: false) as LinearLayout;
            return new TestStatusRequirementViewHolder(inflatedView);
        }
    }
}
