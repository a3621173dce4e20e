/*
 * Spinner adapter for issue priority view models; it inflates the priority spinner layout, whose
 * icon and name views IssuePriorityViewHolder looks up, for both the selected view and the
 * drop-down rows.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class IssuePriorityAdapter : BaseSpinnerAdapter<IssuePriority, IssuePriorityElementViewModel, IssuePriorityViewHolder>
    {
        public IssuePriorityAdapter(Context context, ref List<IssuePriorityElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override IssuePriorityViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new IssuePriorityViewHolder(inflater.Inflate(Resource.Layout.spinner_design_priority, parent, false), viewType);
            return viewHolder;
        }
    }
}
