/*
 * Lists tests in any Jira state through the load-more base adapter with a visible threshold of
 * 0.7. Rows reuse the home stat layout, wrapped in GeneralTestViewHolder.
 */
using System.Collections.Generic;
using Android.Support.Constraints;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Listings
{
	public class GeneralTestAdapter : BaseLoadMoreAdapter<JiraIssue, GeneralTestViewHolder, BaseJiraStateElementViewModel<JiraIssue>>
	{
		public GeneralTestAdapter() : base(visibleThreshold: 0.7f) { }

		/// <summary>
		/// The caller's list becomes content by reference, so the caller's later changes are seen
		/// after a notify.
		/// </summary>
		public GeneralTestAdapter(ref List<BaseJiraStateElementViewModel<JiraIssue>> contents) : base(visibleThreshold: 0.7f)
		{
			content = contents;
		}

		protected override GeneralTestViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
		{
			// The layout's root must be a ConstraintLayout, or the holder receives null.
			return new GeneralTestViewHolder(inflater.Inflate(Resource.Layout.list_item__home_stat, parent, false) as ConstraintLayout);
		}
	}
}
