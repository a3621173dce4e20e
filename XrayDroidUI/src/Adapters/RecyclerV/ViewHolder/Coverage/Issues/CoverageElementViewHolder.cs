/*
 * Binds one coverage row: a title, a percentage bar with one segment per requirement, and an
 * expandable nested list of the same requirements. The constructor wires the nested RecyclerView
 * to an adapter over a list this holder owns. BindToModel refills that list, rebuilds the bar and
 * attaches click and expansion handlers, and UnBindFromModel detaches them, so the two calls must
 * come in pairs. Taps on a requirement are raised again through RequirementClick, while taps on
 * the bar are handed to the owning CoverageElementAdapter.
 */
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Issues;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain.Jira;
using XrayCore.ViewModels.Element.Jira;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Issues
{
    public class CoverageElementViewHolder : BaseViewHolder<CoverageElementViewModel, CoverageDetail>
    {
        private readonly CoverageElementAdapter Adapter;
        private TextView TitleView;
        private PercentageStatusBar OverviewBar;

        private ExpandableTitleEntryView DetailHolder;
        private RecyclerView RequirementContainer;

        private List<CoverageElementViewModel.RequirementElementViewModel> requirementList;
        private RequirementElementAdapter requirementAdapter;

        /// <summary>
        /// Backing delegate for RequirementClick. The custom add skips a handler that is already in
        /// the invocation list, so subscribing the same method twice still fires it only once per
        /// click.
        /// </summary>
        private EventHandler<CoverageElementViewModel.RequirementElementViewModel> requirementClick;
        public event EventHandler<CoverageElementViewModel.RequirementElementViewModel> RequirementClick
        {
            add
            {
                if (requirementClick == null || !requirementClick.GetInvocationList().Contains(value))
                    requirementClick += value;
            }

            remove
            {
                requirementClick -= value;
            }
        }

        public CoverageElementViewHolder(View rootView, CoverageElementAdapter myAdapter) : base(rootView)
        {
            // The adapter is kept so that taps on the bar can be reported back to it with this
            // holder.
            Adapter = myAdapter;
            TitleView = rootView.FindViewById<TextView>(Resource.Id.test_run_element_status_text);
            OverviewBar = rootView.FindViewById<PercentageStatusBar>(Resource.Id.item_coverage_jira_overview_bar);

            DetailHolder = rootView.FindViewById<ExpandableTitleEntryView>(
                Resource.Id.item_coverage_jira_detailcontrol_detaillayout);
            RequirementContainer = rootView.FindViewById<RecyclerView>(Resource.Id.item_coverage_jira_requirement_list);

            OverviewBar.ShowCount = false;

            // The requirement adapter is built over this list instance, so the holder only clears
            // and refills it and never assigns a new list.
            requirementList = new List<CoverageElementViewModel.RequirementElementViewModel>();
            requirementAdapter = new RequirementElementAdapter(ref requirementList);

            RequirementContainer.SetAdapter(requirementAdapter);
            RequirementContainer.SetLayoutManager(new LinearLayoutManager(RequirementContainer.Context, LinearLayoutManager.Vertical, false));
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
        }

        public override void BindToModel(CoverageElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            TitleView.Text = viewModel.Title;
            OverviewBar.TotalCount = viewModel.TotalIssues;
            // A recycled holder still carries the previous row's segments, so they are cleared
            // first; without this they would pile up on each bind.
            OverviewBar.RemoveAll();

            foreach (var requirement in viewModel.RequirementList)
            {
                var name = requirement.Title;
                var value = requirement.Count;
                // Color.ParseColor throws on a string it cannot parse, so one bad ColorHex aborts
                // the rest of the bind.
                var color = Color.ParseColor(requirement.ColorHex);
                OverviewBar.AddStatus(name, color, value);
            }

            requirementList.Clear();
            requirementList.AddRange(viewModel.RequirementList);
            // The list changed underneath the adapter without per-item notifications, so the whole
            // nested list is refreshed.
            requirementAdapter.NotifyDataSetChanged();

            // Handlers are attached on every bind and removed only in UnBindFromModel, so a second
            // bind without an unbind in between would attach them twice.
            requirementAdapter.OnItemClicked += OnItemClicked;
            OverviewBar.Click += OnOverviewClick;
            DetailHolder.BeforeExpansionChange += BeforeExpansionChange;
            DetailHolder.AfterExpansionChange += AfterExpansionChange;
        }

        public override void UnBindFromModel()
        {
            requirementAdapter.OnItemClicked -= OnItemClicked;
            OverviewBar.Click -= OnOverviewClick;
            DetailHolder.BeforeExpansionChange -= BeforeExpansionChange;
            DetailHolder.AfterExpansionChange -= AfterExpansionChange;

            base.UnBindFromModel();
        }

        /// <summary>
        /// Null flips the current state; true or false sets it whatever the current state is.
        /// </summary>
        public void ToggleDetailVisibility(bool? forceState = null)
        {
            DetailHolder.IsExpanded = forceState ?? !DetailHolder.IsExpanded;
        }

        /// <summary>
        /// Two holders are equal when they are bound to the same ViewModel, compared with ==,
        /// whatever views they hold.
        /// </summary>
        public override bool Equals(Java.Lang.Object obj)
        {
            var holder = obj as CoverageElementViewHolder;
            return holder != null && holder.ViewModel == ViewModel;
        }

        private void OnItemClicked(object sender, ClickEventBundle<CoverageElementViewModel.RequirementElementViewModel> clickBundle)
        {
            var content = clickBundle.Content;
            // Listeners receive this holder as sender, which tells them which coverage row the
            // tapped requirement belongs to.
            requirementClick?.Invoke(this, content);
        }

        private void OnOverviewClick(object sender, EventArgs e)
        {
            Adapter.ExpandElement(this);
        }

        private void BeforeExpansionChange(object sender, ExpandableTitleEntryView.ExpansionAction action)
        {
        }

        private void AfterExpansionChange(object sender, bool isExpanded)
        {
            // The nested requirement rows are refreshed after each expand or collapse, whatever
            // the new state is.
            requirementAdapter.NotifyDataSetChanged();
        }
    }
}
