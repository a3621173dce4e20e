/*
 * Shows project version element view models in a plain list, inflating each row from the version
 * listing layout into a ProjectVersionViewHolder and leaving binding to the generic list base.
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
    public class ProjectVersionAdapter : BaseListAdapter<ProjectVersion, ProjectVersionViewHolder, ProjectVersionElementViewModel>
    {
        public ProjectVersionAdapter()
            : base()
        {
        }
        /// <summary>
        /// The caller's list instance is kept, so changes to its items appear after the next
        /// refresh.
        /// </summary>
        public ProjectVersionAdapter(ref List<ProjectVersionElementViewModel> contents) : base()
        {
            content = contents;
        }

        protected override ProjectVersionViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, [GeneratedEnum] int viewType)
        {
            return new ProjectVersionViewHolder(inflater.Inflate(Resource.Layout.listing_design_version, parent, false) as RelativeLayout);
        }
    }
}
