/*
 * Spinner adapter for project view models that inflates the shared issue spinner layout for both
 * views and tells ProjectViewHolder which kind it is drawing.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class ProjectAdapter : BaseSpinnerAdapter<Project, ProjectElementViewModel, ProjectViewHolder>
    {
        public ProjectAdapter(Context context, ref List<ProjectElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override ProjectViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new ProjectViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
