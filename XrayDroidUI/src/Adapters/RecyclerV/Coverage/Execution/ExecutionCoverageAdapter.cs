/*
 * Shows test execution report rows with load-more support and keeps at most one row's details
 * expanded at a time. Status taps coming from row holders are forwarded as one StatusClick event
 * that pairs the row's view model with the tapped status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Execution;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Execution
{
    public class ExecutionCoverageAdapter : BaseLoadMoreAdapter<ExecutionReportTest, ExecutionCoverageViewHolder, TestExecutionReportElementViewModel>
    {
        /// <summary>
        /// Same de-duplication as LoadMoreData: a handler that is already subscribed is not added
        /// again.
        /// </summary>
        EventHandler<CoverageStatusClickBundle> statusClick;
        public event EventHandler<CoverageStatusClickBundle> StatusClick
        {
            add
            {
                if (statusClick == null || !statusClick.GetInvocationList().Contains(value))
                {
                    statusClick += value;
                }
            }
            remove
            {
                statusClick -= value;    
            }
        }
        /// <summary>
        /// Holder whose details were last expanded or toggled; null when there is none.
        /// </summary>
        ExecutionCoverageViewHolder CurrentExpandedElement;

        #region Constructor
        public ExecutionCoverageAdapter() : base(visibleThreshold: 0.7f) { }
        /// <summary>
        /// content refers to the caller's list, so items the caller adds appear once a notify call
        /// is made.
        /// </summary>
        public ExecutionCoverageAdapter(ref List<TestExecutionReportElementViewModel> contents) : base(visibleThreshold: 0.7f) => content = contents;
        #endregion

        protected override ExecutionCoverageViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            var holder = new ExecutionCoverageViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.coverage_exec_item_layout, parent, false), this);
            // Each new holder reports status taps here, and the adapter wraps them together with
            // the holder's view model.
            holder.StatusClick += OnRequrimentClick;
            return holder;
        }

        /// <summary>
        /// Tapping the current holder again flips its details; tapping another holder collapses the
        /// previous one and forces the new one open. Passing null collapses the current holder and
        /// clears the tracking.
        /// </summary>
        public void ExpandElement(ExecutionCoverageViewHolder holder)
        {
            if (holder != null && holder.Equals(CurrentExpandedElement))
            {
                CurrentExpandedElement?.ToggleDetailVisibility();

            }
            else
            {
                CurrentExpandedElement?.ToggleDetailVisibility(false);
                holder?.ToggleDetailVisibility(forceState: true);

            }
            CurrentExpandedElement = holder;
        }

        void OnRequrimentClick(object sender, ExecutionStatusElementViewModel status)
        {
            var item = sender as ExecutionCoverageViewHolder;
            statusClick?.Invoke(this, new CoverageStatusClickBundle(item.ViewModel, status));
        }

        #region CoverageStatusBundle
        public class CoverageStatusClickBundle
        {
            internal CoverageStatusClickBundle(TestExecutionReportElementViewModel coverage, ExecutionStatusElementViewModel status)
            {
                this.Coverage = coverage;
                this.Status = status;
            }

            public readonly TestExecutionReportElementViewModel Coverage;
            public readonly ExecutionStatusElementViewModel Status;
        }
        #endregion
    }
}
