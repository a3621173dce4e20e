/*
 * Supplies the home screen's pending test executions list: it uses the load-more base adapter with
 * a visible threshold of 0.7 and adds only how each row's view holder is built.
 */
using System.Collections.Generic;
using Android.Support.Constraints;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.HomeListings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.HomeListings
{
	public class PendingTestExecutionAdapter : BaseLoadMoreAdapter<JiraIssue, HomeExecutionViewHolder, TestExecutionElementViewModel>
	{
		public PendingTestExecutionAdapter() : base(visibleThreshold: 0.7f) { }

		/// <summary>
		/// The caller's list object itself becomes the base adapter's content, so later edits to
		/// that list show up here once the adapter is notified.
		/// </summary>
		public PendingTestExecutionAdapter(ref List<TestExecutionElementViewModel> contents) : base(visibleThreshold: 0.7f)
		{
			content = contents;
		}

		protected override HomeExecutionViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
		{
			// Passing parent with attachToRoot false gives the row the parent's layout params
			// without attaching it, since the RecyclerView attaches rows itself; the cast yields
			// null if the layout root is not a ConstraintLayout.
			return new HomeExecutionViewHolder(inflater.Inflate(Resource.Layout.list_item__home_stat, parent, false) as ConstraintLayout);
		}
	}
}
