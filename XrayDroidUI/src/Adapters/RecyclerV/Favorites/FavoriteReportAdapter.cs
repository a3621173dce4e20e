/*
 * Supplies a segmented list adapter for favourite reports. ReportSection gives each section a
 * plain text title row and one row per ReportDataElementViewModel, each wrapping ReportData. Item
 * rows are drawn by ReportDataViewHolder from the ReportView layout. The title row uses the
 * private TitleViewHolder. The constructor forwards the title, tag, contents list and owning
 * adapter to the base section unchanged.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.ReportData;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Services.Interface.Repository;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Favorites
{
    public class FavoriteReportAdapter : BaseSegmentedListAdapter
    {

        public FavoriteReportAdapter() : base()
        {

        }


        /// <summary>
        /// Holds the title layout's root view as its only view, which is why the constructor takes
        /// a TextView.
        /// </summary>
        private class TitleViewHolder : RecyclerView.ViewHolder
        {
            public readonly TextView TitleView;

            public TitleViewHolder(TextView rootView) : base(rootView)
            {
                TitleView = rootView;
            }
        }

        public class ReportSection : BaseListSection<ReportData, ReportDataElementViewModel, ReportDataViewHolder>
        {

            public ReportSection(string title, string sectionTAG, ref List<ReportDataElementViewModel> contents, BaseSegmentedListAdapter adapter) : base(title, sectionTAG, ref contents, adapter)
            {

            }

            /// <summary>
            /// The type check means a holder of any other kind passed here is skipped silently.
            /// </summary>
            public override void BindTitleToModel(RecyclerView.ViewHolder holder)
            {
                var titleHolder = holder as TitleViewHolder;
                if (titleHolder != null)
                {
                    titleHolder.TitleView.Text = Title;
                }
            }
            /// <summary>
            /// Resetting to an empty string leaves a released title row blank until it is bound
            /// again.
            /// </summary>
            public override void UnbindTitleFromModel(RecyclerView.ViewHolder holder)
            {
                var titleHolder = holder as TitleViewHolder;
                if (titleHolder != null)
                {
                    titleHolder.TitleView.Text = string.Empty;
                }
            }

            public override RecyclerView.ViewHolder SpawnTitleViewHolder(LayoutInflater inflater, ViewGroup parent)
            {
                // The as cast yields the TextView that TitleViewHolder expects.
                var view = inflater.Inflate(Resource.Layout.ListingTitleView, parent, false) as TextView;
                return new TitleViewHolder(view);
            }

            public override RecyclerView.ViewHolder SpawnViewHolder(LayoutInflater inflater, ViewGroup parent)
            {
                // Unlike the execution and plan sections, report rows inflate the ReportView
                // layout.
                var view = inflater.Inflate(Resource.Layout.ReportView, parent, false);
                return new ReportDataViewHolder(view);
            }
        }

    }
}
