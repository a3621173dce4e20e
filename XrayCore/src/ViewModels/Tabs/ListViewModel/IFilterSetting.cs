namespace XrayCore.ViewModels.Tabs.ListViewModel
{
	public abstract partial class BaseFilterSettings
	{
		/// <summary>
		/// One filter of a filter settings set; AllFilters lists them for the filter screens.
		/// </summary>
		public interface IFilterSetting
		{
		}
	}
}
