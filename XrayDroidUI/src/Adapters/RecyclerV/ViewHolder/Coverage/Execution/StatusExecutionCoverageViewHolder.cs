/*
 * Shows one status inside an execution coverage row: a title label on the status colour and a
 * single-segment percentage bar of that status's count out of the total. BindToModel sets
 * everything up at once. Later property changes update only the part of the view they affect.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.ViewHolder;
using Xray.Droid.UI.Views;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Execution
{
	public class StatusExecutionCoverageViewHolder : BaseViewHolder<ExecutionStatusElementViewModel, Status>
	{
		private TextView RequirementView;
		private PercentageStatusBar ProgressBar;

		public StatusExecutionCoverageViewHolder(View rootView) : base(rootView)
		{
			RequirementView = rootView.FindViewById<TextView>(Resource.Id.requirement_title);
			ProgressBar = rootView.FindViewById<PercentageStatusBar>(Resource.Id.progress_bar);
		}

		/// <summary>
		/// Reacts only to Title, ColorHex, Count and TotalCount; other property changes are
		/// ignored.
		/// </summary>
		protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.Title):
					RequirementView.Text = ViewModel.Title;
					break;
				// Only the label's background is recoloured here; the bar segment keeps its old
				// colour until Count changes or the holder is rebound.
				case nameof(ViewModel.ColorHex):
					var adjustedColor = Color.ParseColor(ViewModel.ColorHex);
					RequirementView.SetBackgroundColor(adjustedColor);
					break;
				// The bar holds just this status, so a new count rebuilds it from the current
				// title and colour.
				case nameof(ViewModel.Count):
					ProgressBar.RemoveAll();
					ProgressBar.AddStatus(ViewModel.Title, Color.ParseColor(ViewModel.ColorHex), ViewModel.Count);
					break;
				case nameof(ViewModel.TotalCount):
					ProgressBar.TotalCount = (int)ViewModel.TotalCount;
					break;
				default:
					break;
			}
		}

		public override void BindToModel(ExecutionStatusElementViewModel viewModel)
		{
			base.BindToModel(viewModel);

			var baseColor = Color.ParseColor(viewModel.ColorHex);

			RequirementView.Text = viewModel.Title;
			RequirementView.SetBackgroundColor(baseColor);

			// TotalCount is the bar's denominator, e.g. Count 3 of TotalCount 12 fills a quarter.
			ProgressBar.TotalCount = (int)viewModel.TotalCount;
			ProgressBar.RemoveAll();
			ProgressBar.AddStatus(viewModel.Title, baseColor, viewModel.Count);
		}

		public override void UnBindFromModel()
		{
			base.UnBindFromModel();
		}
	}
}
