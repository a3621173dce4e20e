/*
 * Binds project element view models to list rows and turns each row's favourite tap into one
 * adapter-level event. A holder reports the tapped row's position, the adapter looks that position
 * up in its content list, and FavoriteClick is raised with the adapter as sender and the project's
 * view model as argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters
{
    public class ProjectAdapter : BaseListAdapter<Project, ProjectViewHolder, ProjectElementViewModel>
    {
        private EventHandler<ProjectElementViewModel> favoriteClick;
        public event EventHandler<ProjectElementViewModel> FavoriteClick
        {
             add
            {
                // A handler already in the invocation list is not added again, so subscribing
                // twice still gives one call per tap; Contains compares delegates by target and
                // method, so two separately written lambdas are both added.
                if (favoriteClick == null || !favoriteClick.GetInvocationList().Contains(value))
                {
                    favoriteClick += value;
                }
            }
            remove
            {
                favoriteClick -= value;
            }
        }

        public ProjectAdapter()
            : base()
        {
        }
        public ProjectAdapter(ref List<ProjectElementViewModel> contents) : base()
        {
            content = contents;
        }

        protected override ProjectViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, [GeneratedEnum] int viewType)
        {
            ProjectViewHolder viewHolder = new ProjectViewHolder(inflater.Inflate(Resource.Layout.listing_design_version, parent, false) as RelativeLayout);
            // The position is resolved against content only when the tap arrives, so it indexes
            // the list as it is at that moment.
            viewHolder.FavoriteClick += (sender, position) =>
            {
                ProjectElementViewModel model = content[position];
                favoriteClick?.Invoke(this, model);
            };
            return viewHolder;
        }
    }
}
