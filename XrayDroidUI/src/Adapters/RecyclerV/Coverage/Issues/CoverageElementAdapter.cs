/*
 * Shows coverage rows and keeps at most one row's details expanded at a time. Requirement taps
 * coming from row holders are forwarded as one RequirementClick event that pairs the row's view
 * model with the tapped requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Issues;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.RecyclerV.Coverage.Issues
{
    public class CoverageElementAdapter : BaseListAdapter<CoverageDetail, CoverageElementViewHolder, CoverageElementViewModel>
    {
        /// <summary>
        /// A handler that is already in the invocation list is not subscribed a second time.
        /// </summary>
        EventHandler<CoverageRequirementClickBundle> requirementClick;
        public event EventHandler<CoverageRequirementClickBundle> RequirementClick
        {
            add
            {
                if (requirementClick == null || !requirementClick.GetInvocationList().Contains(value))
                {
                    requirementClick += value;
                }
            }
            remove
            {
                requirementClick -= value;
            }
        }
        /// <summary>
        /// Holder whose details were last expanded or toggled; null when there is none.
        /// </summary>
        CoverageElementViewHolder CurrentExpandedElement;

        #region Constructor
        public CoverageElementAdapter() : base() { }
        /// <summary>
        /// content refers to the caller's list, so additions the caller makes appear once a notify
        /// call is made.
        /// </summary>
        public CoverageElementAdapter(ref List<CoverageElementViewModel> contents) => content = contents;
        #endregion

        protected override CoverageElementViewHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            var holder = new CoverageElementViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.coverage_item_layout, parent, false), this);
            // Each new holder reports requirement taps here, so the adapter can attach the
            // holder's view model before raising its own event.
            holder.RequirementClick += OnRequrimentClick;
            return holder;
        }

        /// <summary>
        /// Tapping the current holder again flips its details; tapping a different one collapses
        /// the previous holder and forces the new one open. Passing null collapses the current
        /// holder and clears the tracking.
        /// </summary>
        public void ExpandElement(CoverageElementViewHolder holder)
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

        void OnRequrimentClick(object sender, CoverageElementViewModel.RequirementElementViewModel requirement)
        {
            var item = sender as CoverageElementViewHolder;
            requirementClick?.Invoke(this, new CoverageRequirementClickBundle(item.ViewModel, requirement));
        }

        #region CoverageRequirementBundle
        public class CoverageRequirementClickBundle
        {
            internal CoverageRequirementClickBundle(CoverageElementViewModel coverage, CoverageElementViewModel.RequirementElementViewModel requirement)
            {
                this.Coverage = coverage;
                this.Requirement = requirement;
            }

            public readonly CoverageElementViewModel Coverage;
            public readonly CoverageElementViewModel.RequirementElementViewModel Requirement;
        }
        #endregion
    }
}
