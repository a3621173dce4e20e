/*
 * Renders one test execution's coverage report row. It shows a title, a percentage bar of the
 * execution's statuses and an expandable detail area holding a nested list of the same statuses.
 * The holder owns a private list and a StatusExecutionCoverageAdapter that share one List
 * instance. BindToModel refills that list and wires the click and expansion handlers, and
 * UnBindFromModel unwires them. A click on a nested status is forwarded as StatusClick. A click on
 * the bar asks the owning ExecutionCoverageAdapter to expand this holder, which in the end toggles
 * the detail holder through ToggleDetailVisibility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.Coverage.Execution;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Execution
{
	public class ExecutionCoverageViewHolder : BaseViewHolder<TestExecutionReportElementViewModel, ExecutionReportTest>
	{
		/// <summary>
		/// Owning adapter, kept so a bar click can ask it to expand this row.
		/// </summary>
		private readonly ExecutionCoverageAdapter Adapter;

		private TextView TitleView;
		private PercentageStatusBar OverviewBar;
		private ExpandableTitleEntryView DetailHolder;
		private RecyclerView RequirementContainer;
		private TextView EmptyListMessage;

		/// <summary>
		/// Passed by ref to the nested adapter's constructor, so clearing and refilling this list
		/// changes what the nested adapter shows.
		/// </summary>
		List<ExecutionStatusElementViewModel> requirementList;
		StatusExecutionCoverageAdapter requirementAdapter;

		event EventHandler<ExecutionStatusElementViewModel> statusClick;

		public event EventHandler<ExecutionStatusElementViewModel> StatusClick
		{
			add
			{
				if (statusClick == null || !statusClick.GetInvocationList().Contains(value))
				{
					statusClick += value;
				}
			}

			remove => statusClick -= value;
		}

		public ExecutionCoverageViewHolder(View rootView, ExecutionCoverageAdapter myAdapter) : base(rootView)
		{
			Adapter = myAdapter;

			TitleView = rootView.FindViewById<TextView>(Resource.Id.title);
			OverviewBar = rootView.FindViewById<PercentageStatusBar>(Resource.Id.overview_bar);
			DetailHolder = rootView.FindViewById<ExpandableTitleEntryView>(Resource.Id.detail_holder);
			RequirementContainer = rootView.FindViewById<RecyclerView>(Resource.Id.requirement_container);
			EmptyListMessage = rootView.FindViewById<TextView>(Resource.Id.empty_list_message);

			OverviewBar.ShowCount = false;
			requirementList = new List<ExecutionStatusElementViewModel>();
			requirementAdapter = new StatusExecutionCoverageAdapter(ref requirementList);
			RequirementContainer.SetAdapter(requirementAdapter);
			// The nested list stacks vertically, top to bottom.
			RequirementContainer.SetLayoutManager(new LinearLayoutManager(RequirementContainer.Context, LinearLayoutManager.Vertical, false));
		}

		protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// With no argument the detail area flips between open and closed; passing true or false
		/// sets it outright.
		/// </summary>
		public void ToggleDetailVisibility(bool? forceState = null)
		{
			DetailHolder.IsExpanded = forceState ?? !DetailHolder.IsExpanded;
		}

		/// <summary>
		/// Two holders are equal when they are bound to the same view model reference, which lets
		/// the adapter recognise the holder it was handed.
		/// </summary>
		public override bool Equals(Java.Lang.Object obj)
		{
			return !(obj is ExecutionCoverageViewHolder context) ? false : context.ViewModel == ViewModel;
		}

		public override void BindToModel(TestExecutionReportElementViewModel viewModel)
		{
			base.BindToModel(viewModel);

			TitleView.Text = $"{viewModel.Title} | {viewModel.Description}";

			// The bar's shares are of the execution's run count, not only of the statuses listed.
			OverviewBar.TotalCount = (int)viewModel.TotalRunCount;

			OverviewBar.RemoveAll();

			// Each status becomes one bar segment; ParseColor throws if ColorHex is not a colour
			// string Android can parse.
			foreach (var status in viewModel.Statuses)
			{
				var statusName = status.Title;
				var statusCount = status.Count;
				var statusColor = Color.ParseColor(status.ColorHex);
				OverviewBar.AddStatus(statusName, statusColor, statusCount);
			}

			// With no statuses, the message shows in place of an empty list.
			if (viewModel.Statuses.Length == 0)
			{
				EmptyListMessage.Visibility = ViewStates.Visible;
			}
			else
			{
				EmptyListMessage.Visibility = ViewStates.Gone;
			}
			EmptyListMessage.Text = viewModel.StatusCountMessage;

			// Clear and AddRange reuse the list the nested adapter holds, so a full data-set
			// notify is needed afterwards.
			requirementList.Clear();
			requirementList.AddRange(viewModel.Statuses);
			requirementAdapter.NotifyDataSetChanged();
			// These subscriptions are removed in UnBindFromModel, so each bind is expected to be
			// followed by an unbind before the next.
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
		/// Re-raises the nested row's click to this holder's subscribers, carrying the clicked
		/// status view model.
		/// </summary>
		private void OnItemClicked(object sender, Base.ClickEventBundle<ExecutionStatusElementViewModel> clickBundle)
		{
			var viewModel = clickBundle.Content;
			statusClick?.Invoke(this, viewModel);
		}

		private void OnOverviewClick(object sender, EventArgs e)
		{
			Adapter.ExpandElement(this);
		}

		private void BeforeExpansionChange(object sender, ExpandableTitleEntryView.ExpansionAction action) { }
		/// <summary>
		/// Refreshes the nested rows once the detail area has finished opening or closing.
		/// </summary>
		private void AfterExpansionChange(object sender, bool isExpanded)
		{
			requirementAdapter.NotifyDataSetChanged();
		}
	}
}
