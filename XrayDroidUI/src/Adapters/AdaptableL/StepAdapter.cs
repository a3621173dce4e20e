/*
 * Lists test steps and turns taps on a step's status view into events that carry the step's view
 * model. Each bound StepHolder reports a status tap or long tap with its adapter position. The
 * adapter looks that position up in Contents, wraps the result in a ClickEventBundle and raises
 * its own event. Handlers are added to the holder at bind time and removed at unbind, so the two
 * calls must come in pairs.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using XrayCore.Core.Domain.TestRunModels;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using Xray.Droid.Extensions;
using static Xray.Droid.UI.Views.AdaptableLayout;


namespace Xray.Droid.UI.Adapters.AdaptableL
{

    /// <inheritdoc />
    public class StepAdapter : BaseAdapter<RunStep, StepHolder, TestStepElementViewModel>
    {
        public StepAdapter(
            ref System.Collections.Generic.List<TestStepElementViewModel> contents, Context context)
            : base(ref contents, context)
        {
        }


        public override StepHolder OnCreateViewHolder(LayoutInflater inflater, ViewGroup parent, int viewHolderType)
        {
            var v = inflater.Inflate(Resource.Layout.test_run_test_step_item, parent, false);
            return new StepHolder(v, viewHolderType);
        }

        /// <summary>
        /// Hooks the status events before the base bind. They are removed again in
        /// OnUnbindViewHolder.
        /// </summary>
        public override void OnBindViewHolder(StepHolder holder, int position)
        {
            // StepHolder's add accessor ignores a delegate it already holds, so binding a reused
            // holder again does not make one tap raise the event twice.
            holder.OnStatusClick += InternalOnStatusClick;
            holder.OnStatusLongClick += InternalOnStatusLongClick;
            base.OnBindViewHolder(holder, position);
        }

        public override void OnUnbindViewHolder(StepHolder holder)
        {
            // Removed before the base unbind, in reverse of the bind order.
            holder.OnStatusClick -= InternalOnStatusClick;
            holder.OnStatusLongClick -= InternalOnStatusLongClick;
            base.OnUnbindViewHolder(holder);
        }

        /// <summary>
        /// Stays null until the first listener subscribes.
        /// </summary>
        private EventHandler<ClickEventBundle<TestStepElementViewModel>> onStatusClick;

        public event EventHandler<ClickEventBundle<TestStepElementViewModel>> OnStatusClick
        {
            // Repeated adds of the same delegate are ignored, so each status tap reaches a
            // listener at most once.
            add
            {
                // Contains compares delegates by target and method. If the same handler is added
                // twice, the second add is skipped, and a single remove then takes it out
                // completely.
                if (onStatusClick == null || !onStatusClick.GetInvocationList().Contains(value))
                    onStatusClick += value;
            }
            // Removing a delegate that was never added leaves the list unchanged.
            remove { onStatusClick -= value; }
        }

        private EventHandler<ClickEventBundle<TestStepElementViewModel>> onStatusLongClick;

        public event EventHandler<ClickEventBundle<TestStepElementViewModel>> OnStatusLongClick
        {
            add
            {
                if (onStatusLongClick == null || !onStatusLongClick.GetInvocationList().Contains(value))
                    onStatusLongClick += value;
            }
            remove { onStatusLongClick -= value; }
        }

        /// <summary>
        /// The holder's adapter position is used as an index into Contents, so it must be valid for
        /// that list when the tap happens.
        /// </summary>
        private void InternalOnStatusClick(object sender, int position)
        {
            // The listener gets the step view model and the index it came from together, so it
            // does not have to look the step up again.
            var click = new ClickEventBundle<TestStepElementViewModel>(Contents[position], position);
            onStatusClick?.Invoke(sender, click);
        }

        private void InternalOnStatusLongClick(object sender, int position)
        {
            var click = new ClickEventBundle<TestStepElementViewModel>(Contents[position], position);
            // With no subscribers, the ?. makes the long tap do nothing.
            onStatusLongClick?.Invoke(sender, click);
        }
    }
}
