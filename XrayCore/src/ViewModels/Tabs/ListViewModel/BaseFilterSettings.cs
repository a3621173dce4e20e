/*
 * Base types for a set of list filters and for the single filters inside it. A concrete settings
 * class exposes its filters through AllFilters and supplies sync, storage and cloning. SyncFilters
 * runs OnSyncFilters and reloads stored state only when that reports success. Two nested bases
 * model a filter: one holds a single value, the other holds one pick from a list of candidates.
 * Each filter saves itself as a string through Serialize and Deserialize, resets to the defaults
 * captured by its constructor, and lets subclasses veto changes through AllowValueSet.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using XrayCore.Extensions;
using XrayCore.Services.Interfaces.Localization;

namespace XrayCore.ViewModels.Tabs.ListViewModel
{
	public abstract partial class BaseFilterSettings
	{
		protected abstract string PersistentTag { get; }

		public abstract IFilterSetting[] AllFilters { get; }
		public bool IsSynced { get; protected set; }
		protected BaseFilterSettings ()
		{
		}

		/// <summary>
		/// Returns true only when the sync succeeds and the restore after it does not throw. An
		/// exception from either step is swallowed and reported as false.
		/// </summary>
		public async Task<bool> SyncFilters (CancellationToken ct = default)
		{
			try
			{
				var success = await OnSyncFilters (ct);
				if (success)
				{
					await RestoreFromStorageAsync ();
				}
				return success;
			}
			catch
			{
				return false;
			}
		}

		public abstract void ResetSettings ();
		protected abstract Task<bool> OnSyncFilters (CancellationToken ct = default);
		protected abstract Task<bool> RestoreFromStorageAsync ();
		protected abstract void SaveToStorage ();
		public abstract BaseFilterSettings Clone ();

		internal void Store ()
		{
			SaveToStorage ();
		}

		/// <summary>
		/// Defers to the base class Equals for another BaseFilterSettings, and returns false for
		/// anything else, including null.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (obj is BaseFilterSettings other)
			{
				return base.Equals (other);
			}
			return false;
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		/// <summary>
		/// Two null operands count as equal and null against non-null as unequal; otherwise the
		/// left operand's Equals decides, so a null left side never throws.
		/// </summary>
		public static bool operator != (BaseFilterSettings one, BaseFilterSettings two)
		{
			if (one is null)
			{
				return !(two is null);
			}
			return !one.Equals (two);
		}

		public static bool operator == (BaseFilterSettings one, BaseFilterSettings two)
		{
			if (one is null)
			{
				return two is null;
			}
			return one.Equals (two);
		}

		/// <summary>
		/// The self-referencing constraint on TActualSetting lets Clone return the concrete
		/// subclass, and ImplementationType records that type for Equals.
		/// </summary>
		public abstract class BaseFilterSetting<TActualSetting, HeldType> : IFilterSetting where TActualSetting : BaseFilterSetting<TActualSetting, HeldType>
		{
			public abstract string Title { get; }
			public abstract string ShortTitle { get; }
			internal abstract string PersistentTag { get; }
			HeldType value;
			
			public readonly bool DefaultIsToggled;
			public readonly HeldType DefaultValue;

			/// <summary>
			/// Resolved from App.Container when each instance is built, so the container must exist
			/// before any filter is constructed.
			/// </summary>
			protected readonly ILocalizationService LocalizationService = App.Container.Resolve<ILocalizationService> ();
			protected readonly Type ImplementationType;
			protected readonly Type TypeOfHeld;

			/// <summary>
			/// The initial value is written to the field, so AllowValueSet is not consulted for it.
			/// </summary>
			protected BaseFilterSetting (HeldType defaultFilterSetting = default (HeldType), bool defaultIsToggled = false)
			{
				IsToggled = DefaultIsToggled = defaultIsToggled;
				this.value = DefaultValue = defaultFilterSetting;
				ImplementationType = typeof (TActualSetting);
				TypeOfHeld = typeof (HeldType);
			}

			public HeldType Value
			{
				get => value;
				// An equal value is ignored without calling AllowValueSet; a different one is kept
				// only if AllowValueSet returns true, and otherwise the old value silently stays.
				set
				{
					var same = EqualityComparer<HeldType>.Default.Equals (this.value, value);
					if (!same)
					{
						var allow = AllowValueSet (value);
						if (allow)
						{
							this.value = value;
						}
					}
				}
			}

			public bool IsToggled { get; set; }

			public bool IsDefaultSelected => EqualityComparer<HeldType>.Default.Equals (value, DefaultValue);
			
			/// <summary>
			/// Writes the fields directly, so restoring defaults cannot be vetoed by AllowValueSet.
			/// </summary>
			public void Reset ()
			{
				this.value = DefaultValue;
				IsToggled = DefaultIsToggled;
			}

			protected virtual bool AllowValueSet (HeldType newValue) => true;

			/// <summary>
			/// Produces JSON such as {"toggle":true,"value":"5"}; the value is kept as its ToString
			/// text and converted back by Deserialize.
			/// </summary>
			public virtual string Serialize()
			{
				var obj = new
				{
					toggle = IsToggled,
					value = Value.ToString()
				};
				var jsonString = JsonConvert.SerializeObject(obj);
				return jsonString;
			}

			/// <summary>
			/// IsToggled and the value are assigned only after every parse step succeeds, so a
			/// failure caught below leaves both unchanged.
			/// </summary>
			public virtual void Deserialize(string serialization)
			{
				try
				{
					var objJs = JObject.Parse (serialization);

					objJs.TryGetValue("toggle", out JToken jtoggle);
					objJs.TryGetValue("value", out JToken jvalue);

					var toggle = jtoggle.Value<bool> ();
					var valueStr = jvalue.Value<string> ();

					// Turns the text back into HeldType, e.g. "5" becomes 5 for an int filter;
					// this needs a HeldType that Convert can target, and writing the field skips
					// AllowValueSet.
					var value = (HeldType) Convert.ChangeType (valueStr, typeof (HeldType));

					IsToggled = toggle;
					this.value = value;
				}
				catch (Exception ex)
				{
					var error = ex.Message;
				}
			}

			/// <summary>
			/// Two filters match only when concrete type, runtime value type, Title, toggle, value
			/// and default all agree; ShortTitle and DefaultIsToggled play no part.
			/// </summary>
			public override bool Equals (object obj)
			{
				if (obj is BaseFilterSetting<TActualSetting, HeldType> other)
				{
					return other.ImplementationType == ImplementationType &&
						other.Value?.GetType () == Value?.GetType () &&
						other.Title == Title &&
						other.IsToggled == IsToggled &&
						EqualityComparer<HeldType>.Default.Equals (other.Value, Value) &&
						EqualityComparer<HeldType>.Default.Equals (other.DefaultValue, DefaultValue);
				}
				return false;
			}

			/// <summary>
			/// Hashes only IsToggled, Value and DefaultValue, all of which Equals also compares, so
			/// equal filters get equal hashes.
			/// </summary>
			public override int GetHashCode ()
			{
				var hashCode = 1907909333;
				hashCode = hashCode * -1521134295 + IsToggled.GetHashCode ();
				hashCode = hashCode * -1521134295 + EqualityComparer<HeldType>.Default.GetHashCode (Value);
				hashCode = hashCode * -1521134295 + EqualityComparer<HeldType>.Default.GetHashCode (DefaultValue);
				return hashCode;
			}

			public static bool operator != (BaseFilterSetting<TActualSetting, HeldType> one, BaseFilterSetting<TActualSetting, HeldType> two)
			{
				if (one is null)
				{
					return !(two is null);
				}
				return !one.Equals (two);
			}

			public static bool operator == (BaseFilterSetting<TActualSetting, HeldType> one, BaseFilterSetting<TActualSetting, HeldType> two)
			{
				if (one is null)
				{
					return two is null;
				}
				return one.Equals (two);
			}

			public abstract TActualSetting Clone ();
		}

		/// <summary>
		/// Base for a filter that picks one entry from PossibleSelections; both setters keep
		/// selectedIndex and selectedValue in step.
		/// </summary>
		public abstract class BaseFilterListSetting<TActualSetting, HeldType> : IFilterSetting where TActualSetting : BaseFilterListSetting<TActualSetting, HeldType>
		{
			public abstract string Title { get; }

			public abstract string ShortTitle { get; }
			protected int selectedIndex;
			protected HeldType selectedValue;
			public readonly bool DefaultIsToggled;
			public HeldType DefaultSelection { get; protected set; }
			public int DefaultSelectionIndex { get; protected set; }
			protected readonly ILocalizationService LocalizationService = App.Container.Resolve<ILocalizationService> ();
			protected readonly Type ImplementationType;
			protected readonly Type TypeOfHeld;

			protected List<HeldType> possibleSelections = new List<HeldType> ();

			abstract internal string PersistentTag { get; }
			protected BaseFilterListSetting (IEnumerable<HeldType> initialSelection, int defaultSelectionIndex, bool defaultIsToggled)
			{
				IsToggled = DefaultIsToggled = defaultIsToggled;

				if(initialSelection != null)
					possibleSelections.AddRange (initialSelection);

				// An out-of-range default becomes -1, e.g. with three choices 5 gives -1 while 1
				// is kept. The setter calls the virtual AllowValueSet, so an override runs before
				// the subclass constructor body. When the index equals the field's initial 0 the
				// setter does nothing, so the next line sets selectedValue itself.
				SelectedIndex = DefaultSelectionIndex = ( defaultSelectionIndex >= 0 && defaultSelectionIndex < possibleSelections.Count ) ? defaultSelectionIndex : -1;
				this.selectedValue = DefaultSelection = possibleSelections.TryAt (DefaultSelectionIndex, default (HeldType));
				ImplementationType = typeof (TActualSetting);
				TypeOfHeld = typeof (HeldType);
			}

			public int SelectedIndex
			{
				get => selectedIndex;
				set
				{
					var same = selectedIndex == value;
					if (!same)
					{
						// The index is not range-checked here; the candidate comes from TryAt with
						// default(HeldType) as its fallback, and AllowValueSet judges that
						// candidate.
						var proposedValue = possibleSelections.TryAt (value, default (HeldType));
						var allow = AllowValueSet (proposedValue);
						if (allow)
						{
							selectedIndex = value;
							selectedValue = proposedValue;
						}
					}
				}
			}

			public HeldType SelectedValue
			{
				get => selectedValue;
				set
				{
					var same = EqualityComparer<HeldType>.Default.Equals (selectedValue, value);
					if (!same)
					{
						// Only values already in the list are accepted; with duplicates IndexOf
						// picks the first occurrence.
						var containsValue = possibleSelections.Contains (value);
						if (containsValue)
						{
							var allow = AllowValueSet (value);
							if (allow)
							{
								selectedValue = value;
								selectedIndex = possibleSelections.IndexOf (value);
							}
						}
					}
				}
			}

			public IReadOnlyList<HeldType> PossibleSelections => possibleSelections.AsReadOnly ();

			public bool IsToggled { get; set; }
			/// <summary>
			/// Compares indexes only, so an equal value at another position does not count as the
			/// default.
			/// </summary>
			public bool IsDefaultSelected => SelectedIndex == DefaultSelectionIndex;

			public void Reset ()
			{
				IsToggled = DefaultIsToggled;
				selectedValue = DefaultSelection;
				selectedIndex = DefaultSelectionIndex;
			}

			/// <summary>
			/// Produces text such as "True|2". It stores the index, not the value, so a restore
			/// depends on the candidate list keeping its order.
			/// </summary>
			public virtual string Serialize ()
			{
				return string.Format ("{0}|{1}", IsToggled, SelectedIndex);
			}

			/// <summary>
			/// The index goes through the SelectedIndex setter and so through AllowValueSet. A
			/// malformed string, such as one with no '|', throws into the catch before anything is
			/// assigned.
			/// </summary>
			public virtual void Deserialize (string serialization)
			{
				try
				{
					var items = serialization.Split ('|');
					var toggled = bool.Parse (items[0]);
					var selectedIndex = int.Parse (items[1]);

					IsToggled = toggled;
					SelectedIndex = selectedIndex;
				}
				catch (Exception ex)
				{
					var error = ex.Message;
				}
			}

			protected virtual bool AllowValueSet (HeldType newValue) => true;

			public virtual Task SyncValues (int defaultSelectionIndex, CancellationToken ct = default)
			{
				return Task.FromResult (default (object));
			}

			public override bool Equals (object obj)
			{
				if (obj is BaseFilterListSetting<TActualSetting, HeldType> other)
				{
					return other.ImplementationType == ImplementationType &&
						other.TypeOfHeld == TypeOfHeld &&
						other.Title == Title &&
						other.DefaultSelectionIndex == DefaultSelectionIndex &&
						other.DefaultIsToggled == DefaultIsToggled &&
						EqualityComparer<HeldType>.Default.Equals (other.DefaultSelection, DefaultSelection) &&
						other.IsToggled == IsToggled &&
						other.SelectedIndex == SelectedIndex &&
						EqualityComparer<HeldType>.Default.Equals (other.SelectedValue, SelectedValue);
				}
				return false;
			}

			/// <summary>
			/// Every field hashed here is also compared in Equals, so equal filters hash equally;
			/// index and value enter twice, through the fields and through the properties.
			/// </summary>
			public override int GetHashCode ()
			{
				var hashCode = 130273588;
				hashCode = hashCode * -1521134295 + selectedIndex.GetHashCode ();
				hashCode = hashCode * -1521134295 + EqualityComparer<HeldType>.Default.GetHashCode (selectedValue);
				hashCode = hashCode * -1521134295 + SelectedIndex.GetHashCode ();
				hashCode = hashCode * -1521134295 + EqualityComparer<HeldType>.Default.GetHashCode (SelectedValue);
				hashCode = hashCode * -1521134295 + IsToggled.GetHashCode ();
				hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode (Title);
				hashCode = hashCode * -1521134295 + DefaultIsToggled.GetHashCode ();
				hashCode = hashCode * -1521134295 + EqualityComparer<HeldType>.Default.GetHashCode (DefaultSelection);
				hashCode = hashCode * -1521134295 + DefaultSelectionIndex.GetHashCode ();
				hashCode = hashCode * -1521134295 + EqualityComparer<Type>.Default.GetHashCode (ImplementationType);
				hashCode = hashCode * -1521134295 + EqualityComparer<Type>.Default.GetHashCode (TypeOfHeld);
				return hashCode;
			}

			public static bool operator != (BaseFilterListSetting<TActualSetting, HeldType> one, BaseFilterListSetting<TActualSetting, HeldType> two)
			{
				if (one is null)
				{
					return !(two is null);
				}
				return !one.Equals (two);
			}

			public static bool operator == (BaseFilterListSetting<TActualSetting, HeldType> one, BaseFilterListSetting<TActualSetting, HeldType> two)
			{
				if (one is null)
				{
					return two is null;
				}
				return one.Equals (two);
			}

			public abstract TActualSetting Clone ();
		}

	}
}
