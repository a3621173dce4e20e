/*
 * Shows the same Jira issue state rows as the load-more state adapter, but on the plain list base,
 * which takes no visible threshold. It suits a fixed list of states to choose from.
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
	public class JiraIssueStateSelectionAdapter : BaseListAdapter<JiraIssue, JiraIssueStateViewHolder, BaseJiraStateElementViewModel<JiraIssue>>
	{
		public JiraIssueStateSelectionAdapter() {}
		
		/// <summary>
		/// Shares the caller's list object as content.
		/// </summary>
		public JiraIssueStateSelectionAdapter(ref List<BaseJiraStateElementViewModel<JiraIssue>> contents) {
			content = contents;
		}

		protected override JiraIssueStateViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
		{
			// Same holder and layout as JiraIssueStateAdapter, so rows look identical in both
			// lists.
			return new JiraIssueStateViewHolder(inflater.Inflate(Resource.Layout.list_item__detail_section_simple, parent, false) as RelativeLayout);
		}
	}
}
