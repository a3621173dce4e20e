/*
 * Feeds test run view models to a load-more list, inflating each row from the test run listing
 * layout into a TestRunViewHolder.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters
{
    public class TestRunAdapter : BaseLoadMoreAdapter<TestRun, TestRunViewHolder, TestRunElementViewModel>
    {
        public TestRunAdapter()
            : base(0.7f)
        {
        }

        /// <summary>
        /// Keeping the caller's list instance means items added to it later are what the next
        /// load-more refresh shows.
        /// </summary>
        public TestRunAdapter(ref List<TestRunElementViewModel> contents) : base(0.7f)
        {
            content = contents;
        }

        protected override TestRunViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, [GeneratedEnum] int viewType)
        {
            return new TestRunViewHolder(inflater.Inflate(Resource.Layout.listing_design_testrun, parent, false) as RelativeLayout);
        }
    }
}
