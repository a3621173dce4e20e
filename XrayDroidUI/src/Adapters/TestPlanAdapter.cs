/*
 * Feeds test plan view models, each wrapping a Jira issue, to a load-more list using the same test
 * path listing layout as the test execution list.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Support.Constraints;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;


namespace Xray.Droid.UI.Adapters
{
    public class TestPlanAdapter : BaseLoadMoreAdapter<JiraIssue, TestPlanViewHolder, TestPlanElementViewModel>
    {
        public TestPlanAdapter()
            : base(0.7f)
        {
        }

        /// <summary>
        /// The stored reference is the caller's list itself, so adding or removing items there
        /// changes what the adapter shows.
        /// </summary>
        public TestPlanAdapter(ref List<TestPlanElementViewModel> contents) : base(0.7f)
        {
            content = contents;
        }

        protected override TestPlanViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, [GeneratedEnum] int viewType)
        {
            return new TestPlanViewHolder(inflater.Inflate(Resource.Layout.listing_design_testpath, parent, false) as ConstraintLayout);
        }
    }
}
