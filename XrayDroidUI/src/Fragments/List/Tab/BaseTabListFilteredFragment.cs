/*
 * Adds a filter dialog to the tab list fragment. The constructor gets the dialog from the
 * overridable GenerateFilterDialog, and ShowFilterOptionsView and DismissFilterOptionsView open
 * and close it. The view model must be a filtered list view model that carries settings of type
 * TFilterSetting.
 */
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.ViewHolder.Listings;
using Xray.Droid.UI.Dialogs.Interfaces;
using Xray.Droid.UI.Interfaces;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings;

namespace Xray.Droid.UI.Fragments.List.Tab
{
    public abstract class BaseTabListFilteredFragment<TViewModel, TContained, TElementViewModel, TAdapter, TViewHolder, TFilterSetting> : 
        BaseTabListFragment<TViewModel, TContained, TElementViewModel, TAdapter, TViewHolder>,
        IFilterListFragment
        where TViewModel : BaseListTabFilteredViewModel<TContained, TElementViewModel, TFilterSetting>
        where TContained : class
        where TElementViewModel : BaseElementViewModel<TContained>
        where TAdapter : BaseListAdapter<TContained, TViewHolder, TElementViewModel>, new()
        where TViewHolder : ListingViewHolder<TElementViewModel, TContained>  
        where TFilterSetting : BaseFilterSettings
    {
        public override bool IsSearchEnabled => true;
        public virtual bool IsFilterMenuEnabled => true;

        protected IFilterDialog<TViewModel, TContained, TElementViewModel, TFilterSetting> filterDialog;

        public BaseTabListFilteredFragment(TViewModel viewModel) : base(viewModel)
        {
            // GenerateFilterDialog is virtual and is called from this constructor, so an override
            // runs before any derived constructor body has run.
            filterDialog = GenerateFilterDialog(viewModel);
        }
        /// <summary>
        /// The default returns null, which turns both show and dismiss into no-ops through the
        /// null-conditional calls.
        /// </summary>
        protected virtual IFilterDialog<TViewModel, TContained, TElementViewModel, TFilterSetting> GenerateFilterDialog(TViewModel viewModel) { return null; }

        public virtual void ShowFilterOptionsView()
        {
            // The dialog does not open while the view model is busy. If this fragment also
            // implements ISearchListFragment, its open search is closed first.
            if (ViewModel.IsBusy) return;
            (this as ISearchListFragment)?.DismissSearch();
            filterDialog?.Show(FragmentManager, "FilterDialog");
        }

        public void DismissFilterOptionsView()
        {
            filterDialog?.Dismiss();
        }
    }
}
