/*
 * Feeds test execution view models, each wrapping a Jira issue, to a load-more list, inflating
 * every row from the test path listing layout into a TestExecutionViewHolder.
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
    public class TestExecutionAdapter : BaseLoadMoreAdapter<JiraIssue, TestExecutionViewHolder, TestExecutionElementViewModel>
    {
        public TestExecutionAdapter()
            : base(0.7f)
        {
        }

        /// <summary>
        /// Both constructors pass the same 0.7f to the load-more base; this one also keeps the
        /// caller's list instance, so later item changes show after a refresh.
        /// </summary>
        public TestExecutionAdapter(ref List<TestExecutionElementViewModel> contents) : base(0.7f)
        {
            content = contents;
        }

        protected override TestExecutionViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, [GeneratedEnum] int viewType)
        {
            return new TestExecutionViewHolder(inflater.Inflate(Resource.Layout.listing_design_testpath, parent, false) as ConstraintLayout);
        }
    }
}
