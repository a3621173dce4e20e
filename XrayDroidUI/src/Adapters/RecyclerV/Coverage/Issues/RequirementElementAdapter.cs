/*
 * Plain list adapter for the requirement rows of a coverage item. It builds a single holder type
 * from an inflated row layout, with no extra behaviour.
 */
using System.Collections.Generic;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Issues;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Issues
{
    public class RequirementElementAdapter : BaseListAdapter<CoverageDetail.RequirementDetail, RequirementElementViewHolder, CoverageElementViewModel.RequirementElementViewModel>
    {
        #region Constructor
        public RequirementElementAdapter() : base() { }
        /// <summary>
        /// The caller's list becomes the adapter's content, so changes made to it later show once a
        /// notify call is made.
        /// </summary>
        public RequirementElementAdapter(ref List<CoverageElementViewModel.RequirementElementViewModel> contents) => content = contents;
        #endregion

        protected override RequirementElementViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            // The as cast hands the holder null unless the layout root is a RelativeLayout.
            var inflatedView = inflater.Inflate(Resource.Layout.req_item_layout, parent, attachToRoot: false) as Android.Widget.RelativeLayout;
            return new RequirementElementViewHolder(inflatedView);
        }
    }
}
