/*
 * Shows filter settings as a row of buttons and reports which one was pressed. Callers fill the
 * adapter with AddIndicator, one call per filter setting, turning each into a ButtonIndicator
 * snapshot of its title, checked state and selected value name. Binding writes the combined text
 * into a ButtonViewHolder and subscribes to its click events. A button press then travels from the
 * holder as an adapter position to the adapter, which looks up the indicator and raises
 * OnItemClicked or OnLongItemClicked with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using static XrayCore.ViewModels.Tabs.ListViewModel.BaseFilterSettings;

namespace Xray.Droid.UI.Adapters.RecyclerV.Native
{
	public class ButtonViewHolder : RecyclerView.ViewHolder
	{
		Android.Widget.Button button;

		event EventHandler<int> onClicked;
		public event EventHandler<int> OnClicked
		{
			// A handler already in the invocation list is not added again; delegates for the same
			// method and target compare equal, so repeated subscription causes only one call per
			// click.
			add
			{
				if (onClicked == null || !onClicked.GetInvocationList().Contains(value))
				{
					onClicked += value;
				}
			}

			remove => onClicked -= value;
		}

		event EventHandler<int> onLongClicked;
		public event EventHandler<int> OnLongClicked
		{
			add
			{
				if (onLongClicked == null || !onLongClicked.GetInvocationList().Contains(value))
				{
					onLongClicked += value;
				}
			}

			remove => onLongClicked -= value;
		}

		public ButtonViewHolder(View rootView) : base(rootView)
		{
			button = rootView.FindViewById<Android.Widget.Button>(Resource.Id.button);

			button.Click += OnClick;
			button.LongClick += OnLongClick;
		}

		/// <summary>
		/// Selected, not Enabled, carries the checked state, so the button's look reflects whether
		/// the filter is active.
		/// </summary>
		public void BindData(string text, bool isEnabled)
		{
			button.Clickable = false;
			button.Text = text;
			button.Enabled = true;
			button.Selected = isEnabled;
		}

		void OnLongClick(object sender, View.LongClickEventArgs e)
		{
			// AdapterPosition is -1 (NO_POSITION) while a layout is pending, so the press is
			// ignored then.
			int position = AdapterPosition;
			if (position == RecyclerView.NoPosition) return;
			onLongClicked?.Invoke(this, position);
		}

		/// <summary>
		/// Reports the holder's current AdapterPosition rather than a position captured at bind
		/// time, so the right item is found after the list shifts.
		/// </summary>
		void OnClick(object sender, EventArgs e)
		{
			int position = AdapterPosition;
			if (position == RecyclerView.NoPosition) return;
			onClicked?.Invoke(this, position);
		}
	}

	public class ButtonAdapter : RecyclerView.Adapter
	{
		/// <summary>
		/// Immutable snapshot of one filter setting at the time it was added; later changes to the
		/// setting do not reach it until the list is rebuilt.
		/// </summary>
		public struct ButtonIndicator
		{
			public readonly string Title;
			public readonly bool IsChecked;
			public readonly string ValueName;

			public ButtonIndicator(string title, bool isChecked, string valueName)
			{
				Title = title;
				IsChecked = isChecked;
				ValueName = valueName;
			}
		}

		event EventHandler<ButtonIndicator> onItemClicked;
		public event EventHandler<ButtonIndicator> OnItemClicked
		{
			add
			{
				if (onItemClicked == null || !onItemClicked.GetInvocationList().Contains(value))
				{
					onItemClicked += value;
				}
			}

			remove => onItemClicked -= value;
		}

		event EventHandler<ButtonIndicator> onLongItemClicked;
		public event EventHandler<ButtonIndicator> OnLongItemClicked
		{
			add
			{
				if (onLongItemClicked == null || !onLongItemClicked.GetInvocationList().Contains(value))
				{
					onLongItemClicked += value;
				}
			}

			remove => onLongItemClicked -= value;
		}

		/// <summary>
		/// Order of AddIndicator calls is the order of buttons; positions from the holders index
		/// straight into this list.
		/// </summary>
		readonly List<ButtonIndicator> Indicators;

		public override int ItemCount => Indicators.Count;

		public ButtonAdapter()
		{
			Indicators = new List<ButtonIndicator>();
		}

		public void AddIndicator<TActualSetting, HeldType>(BaseFilterListSetting<TActualSetting, HeldType> listIndicator, Func<HeldType, string> selectedTitle) where TActualSetting : BaseFilterListSetting<TActualSetting, HeldType>
		{
			string title = listIndicator.ShortTitle;
			// The button counts as checked only when toggled and a non-default value is chosen,
			// e.g. toggled with the default still selected shows unchecked.
			bool isChecked = listIndicator.IsToggled && !listIndicator.IsDefaultSelected;
			HeldType selection = (listIndicator.IsDefaultSelected) ? listIndicator.DefaultSelection : listIndicator.SelectedValue;
			// A null selection, or a null selectedTitle function, leaves ValueName empty or null,
			// and binding then shows the title alone.
			string selectedName = (selection == null) ? "" : selectedTitle?.Invoke(selection);

			var buttonIndicator = new ButtonIndicator(title, isChecked, selectedName);
			Indicators.Add(buttonIndicator);
		}

		/// <summary>
		/// Settings without a list of values have no value name, so only the title and toggle state
		/// are kept.
		/// </summary>
		public void AddIndicator<TActualSetting, HeldType>(BaseFilterSetting<TActualSetting, HeldType> literalIndicator) where TActualSetting : BaseFilterSetting<TActualSetting, HeldType>
		{
			string title = literalIndicator.ShortTitle;
			bool isChecked = literalIndicator.IsToggled;
			string selectedName = $"";

			var buttonIndicator = new ButtonIndicator(title, isChecked, selectedName);
			Indicators.Add(buttonIndicator);
		}

		/// <summary>
		/// Only empties the list; the caller has to notify the adapter for the buttons to
		/// disappear.
		/// </summary>
		public void ClearIndicators()
		{
			Indicators.Clear();
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			return new ButtonViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.list_item__button_view, parent, false));
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			var item = holder as ButtonViewHolder;
			var indicator = Indicators[position];

			var fullTitle = indicator.Title;
			// For example, Title "Status" with ValueName "Open" shows "Status: Open", while an
			// empty or whitespace ValueName shows just "Status".
			if (!string.IsNullOrWhiteSpace(indicator.ValueName)) fullTitle += $": {indicator.ValueName}";

			item.BindData(fullTitle, indicator.IsChecked);
			// Subscribing on every bind does not pile up handlers, because the holder's add
			// accessor skips duplicates.
			item.OnClicked += OnItemClick;
			item.OnLongClicked += OnItemLongClick;
		}

		public override void OnViewRecycled(Java.Lang.Object holder)
		{
			base.OnViewRecycled(holder);
			if (holder is ButtonViewHolder buttonHolder)
			{
				buttonHolder.OnClicked += OnItemClick;
				buttonHolder.OnLongClicked += OnItemLongClick;
			}
		}

		public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
		{
			base.OnViewDetachedFromWindow(holder);
			if (holder is ButtonViewHolder buttonHolder)
			{
				buttonHolder.OnClicked -= OnItemClick;
				buttonHolder.OnLongClicked -= OnItemClick;
			}
		}

		void OnItemLongClick(object sender, int position)
		{
			// Position is the holder's AdapterPosition, already screened against NoPosition, used
			// as an index into Indicators.
			var retindeicator = Indicators[position];
			onLongItemClicked?.Invoke(this, retindeicator);
		}

		void OnItemClick(object sender, int position)
		{
			var retindeicator = Indicators[position];
			onItemClicked?.Invoke(this, retindeicator);
		}
	}
}
