/*
 * Lists Jira issue states through the load-more base adapter with a visible threshold of 0.7. It
 * shares JiraIssueStateViewHolder and the simple detail section layout with the selection adapter.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Listings
{
	public class JiraIssueStateAdapter : BaseLoadMoreAdapter<JiraIssue, JiraIssueStateViewHolder, BaseJiraStateElementViewModel<JiraIssue>>
	{
		public JiraIssueStateAdapter() : base(visibleThreshold: 0.7f) { }

		/// <summary>
		/// Content is the caller's own list instance, not a copy.
		/// </summary>
		public JiraIssueStateAdapter(ref List<BaseJiraStateElementViewModel<JiraIssue>> contents) : base(visibleThreshold: 0.7f)
		{
			content = contents;
		}

		protected override JiraIssueStateViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
		{
			// The simple detail section layout's root must be a RelativeLayout, or the cast passes
			// null to the holder.
			return new JiraIssueStateViewHolder(inflater.Inflate(Resource.Layout.list_item__detail_section_simple, parent, false) as RelativeLayout);
		}
	}
}
