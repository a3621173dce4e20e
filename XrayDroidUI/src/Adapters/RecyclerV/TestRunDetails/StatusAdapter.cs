/*
 * Lists test statuses for a test run using the plain list base adapter, with each row a
 * TestStatusViewHolder built from the test status layout.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.TestRunDetails;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.TestRunDetails
{
	public class StatusAdapter : BaseListAdapter<TestStatus, TestStatusViewHolder, TestStatusElementViewModel>
	{
		/// <summary>
		/// The only constructor requires a list, and that same list object serves as content.
		/// </summary>
		public StatusAdapter(ref List<TestStatusElementViewModel> contents)
		{
			content = contents;
		}

		protected override TestStatusViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
		{
			// The test status layout's root must be a RelativeLayout for the holder to receive it.
			return new TestStatusViewHolder(inflater.Inflate(Resource.Layout.list_item__test_status, parent, false) as RelativeLayout);
		}
	}
}
