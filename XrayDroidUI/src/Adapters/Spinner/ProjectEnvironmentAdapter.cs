/*
 * Spinner adapter for project environment view models whose content type is a plain string,
 * inflating the shared issue spinner layout and passing the view kind to
 * ProjectEnvironmentViewHolder.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class ProjectEnvironmentAdapter : BaseSpinnerAdapter<string, ProjectEnvironmentElementViewModel, ProjectEnvironmentViewHolder>
    {
        public ProjectEnvironmentAdapter(Context context, ref List<ProjectEnvironmentElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override ProjectEnvironmentViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new ProjectEnvironmentViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
