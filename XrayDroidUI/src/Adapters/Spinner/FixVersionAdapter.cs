/*
 * Spinner adapter for project version view models, inflating the shared issue spinner layout for
 * every view and handing the selected or drop-down kind to FixVersionViewHolder for its alignment.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class FixVersionAdapter : BaseSpinnerAdapter<ProjectVersion, ProjectVersionElementViewModel, FixVersionViewHolder>
    {
        public FixVersionAdapter(Context context, ref List<ProjectVersionElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override FixVersionViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new FixVersionViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
