/*
 * Supplies a segmented list adapter for favourite test plans. PlanSection gives each section a
 * plain text title row and one row per TestPlanElementViewModel, drawn by TestPlanViewHolder from
 * the JiraIssueView layout. The title row uses the private TitleViewHolder. Each section passes
 * its title, tag, contents list and owning adapter straight to its base.
 */
using System.Collections.Generic;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Favorites
{
    public class FavoritePlanAdapter : BaseSegmentedListAdapter
    {

        public FavoritePlanAdapter() : base()
        {

        }


        /// <summary>
        /// Keeps the inflated title view itself, so the root of the title layout has to be a
        /// TextView.
        /// </summary>
        private class TitleViewHolder : RecyclerView.ViewHolder
        {
            public readonly TextView TitleView;

            public TitleViewHolder(TextView rootView) : base(rootView)
            {
                TitleView = rootView;
            }
        }

        public class PlanSection : BaseListSection<JiraIssue, TestPlanElementViewModel, TestPlanViewHolder>
        {

            public PlanSection(string title, string sectionTAG, ref List<TestPlanElementViewModel> contents, BaseSegmentedListAdapter adapter) : base(title, sectionTAG, ref contents, adapter)
            {

            }

            /// <summary>
            /// Only a TitleViewHolder gets the section title; other holder types are ignored.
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
            /// Clears the text on release, so a reused title row does not show this section's title
            /// by mistake.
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
                // Inflated without attaching, leaving attachment to the RecyclerView.
                var view = inflater.Inflate(Resource.Layout.ListingTitleView, parent, false) as TextView;
                return new TitleViewHolder(view);
            }

            public override RecyclerView.ViewHolder SpawnViewHolder(LayoutInflater inflater, ViewGroup parent)
            {
                var view = inflater.Inflate(Resource.Layout.JiraIssueView, parent, false);
                // Plan rows share the JiraIssueView layout with execution rows but use
                // TestPlanViewHolder.
                return new TestPlanViewHolder(view);
            }
        }

    }
}
