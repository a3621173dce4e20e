/*
 * Lists report types in a RecyclerView. Each row is a ReportViewHolder built from the
 * ListReportView layout, and the generic base adapter does the binding.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Reports;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Reports
{
    public class ReportAdapter : BaseListAdapter<Report, ReportViewHolder, ReportTypeElementViewModel>
    {
        #region Constructors

        public ReportAdapter() : base()
        {

        }

        /// <summary>
        /// Runs the default constructor first, then uses the caller's list as the adapter content.
        /// </summary>
        public ReportAdapter(ref List<ReportTypeElementViewModel> contents) : this()
        {
            content = contents;
        }

        #endregion

        #region Overrides

        protected override ReportViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            
            // The layout root is cast to RelativeLayout but kept as a plain View for the holder.
            View view = inflater.Inflate(Resource.Layout.ListReportView, parent, false) as RelativeLayout;

            return new ReportViewHolder(view);
        }

        #endregion
    }
}
