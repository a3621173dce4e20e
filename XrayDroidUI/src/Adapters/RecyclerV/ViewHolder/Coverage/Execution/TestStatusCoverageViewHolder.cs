/*
 * Shows one test status as a colour swatch and a name in a LinearLayout row. The values are
 * applied on bind and updated when the view model's Title or StatusHexColor changes.
 */
using System.ComponentModel;
using Android.Graphics;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.Coverage.Execution
{
	public class TestStatusCoverageViewHolder : BaseViewHolder<TestStatusElementViewModel, TestStatus>
	{
		private readonly LinearLayout myRootView;

		private readonly Android.Views.View statusView;
		private readonly TextView statusNameView;

		public TestStatusCoverageViewHolder(LinearLayout rootView) : base(rootView)
		{
			myRootView = rootView;

			statusView = rootView.FindViewById<Android.Views.View>(Resource.Id.test_status);
			statusNameView = rootView.FindViewById<TextView>(Resource.Id.status_name);
		}

		/// <summary>
		/// Color.ParseColor throws if StatusHexColor is not a parsable colour string, so binding
		/// fails on a malformed value.
		/// </summary>
		public override void BindToModel(TestStatusElementViewModel viewModel)
		{
			base.BindToModel(viewModel);
			statusNameView.Text = ViewModel.Title;
			var adjustedColor = Color.ParseColor(ViewModel.StatusHexColor);
			statusView.SetBackgroundColor(adjustedColor);
		}

		/// <summary>
		/// Only Title and StatusHexColor are tracked; changes to any other property do not touch
		/// the views.
		/// </summary>
		protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case nameof(ViewModel.Title):
					statusNameView.Text = ViewModel.Title;
					break;
				case nameof(ViewModel.StatusHexColor):
					var adjustedColor = Color.ParseColor(ViewModel.StatusHexColor);
					statusView.SetBackgroundColor(adjustedColor);
					break;
				default:
					break;
			}
		}
	}
}
