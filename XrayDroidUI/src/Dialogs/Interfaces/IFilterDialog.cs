/*
 * Contract for a dialog that edits filter settings for a filtered list view model. It exposes that
 * view model and the settings being edited. It moves those settings into and out of its views, and
 * it is shown or dismissed through a FragmentManager.
 */
using System;
using Android.Support.V4.App;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;

namespace Xray.Droid.UI.Dialogs.Interfaces
{
	public interface IFilterDialog<TViewModel, TContained, TElementViewModel, TFilterSetting>
        where TViewModel : BaseListTabFilteredViewModel<TContained, TElementViewModel, TFilterSetting>
        where TContained : class
        where TElementViewModel : BaseElementViewModel<TContained>
        where TFilterSetting : BaseFilterSettings
	{
		TViewModel DialogViewModel { get; }
		TFilterSetting CurrentFilterSettings { get; }

		void BindFilterSettings();
		void ApplyFilterSettings();

		void Show(FragmentManager manager, String fragmentTag);
		void Dismiss();
	}
}
