/*
 * Spinner adapter for test run status view models, inflating the shared issue spinner layout for
 * every view and passing the selected or drop-down kind to RunStatusViewHolder.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class RunStatusAdapter : BaseSpinnerAdapter<RunStatus, RunStatusElementViewModel, RunStatusViewHolder>
    {
        public RunStatusAdapter(Context context, ref List<RunStatusElementViewModel> contents) : base(context, ref contents)
        {

        }

        protected override RunStatusViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType)
        {
            var viewHolder = new RunStatusViewHolder(inflater.Inflate(Resource.Layout.spinner_design_issue, parent, false), viewType);
            return viewHolder;
        }
    }
}
