/*
 * Base for spinner row holders: it keeps the row view and whether it draws the selected view or a
 * drop-down row, and ties itself to one element view model at a time. BindToViewModel and
 * UnBindFromViewModel manage the PropertyChanged subscription and call the subclass's OnBind and
 * OnUnBind hooks around it.
 */
using System;
using System.ComponentModel;
using Android.Views;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    /// <summary>
    /// Deriving from Java.Lang.Object lets the holder be stored in a View's Tag.
    /// </summary>
    public abstract class BaseSpinnerViewHolder<TContent, TElementViewModel> : Java.Lang.Object 
        where TContent : class
        where TElementViewModel : BaseElementViewModel<TContent>
    {
        internal View RootView;
        protected TElementViewModel ViewModel;
        public readonly SpinnerAdapterViewHolderType Type;

        protected abstract void OnBind();
        protected abstract void OnUnBind();
        
        public BaseSpinnerViewHolder(View rootView, SpinnerAdapterViewHolderType viewType)
        {
            RootView = rootView;
            Type = viewType;
        }

        public void BindToViewModel(TElementViewModel viewModel)
        {
            // Rebinding first unsubscribes from the previous view model, so a recycled holder
            // never reacts to an item it no longer shows.
            if (ViewModel != null)
            {
                UnBindFromViewModel();
            }

            ViewModel = viewModel;
            // Subscribing before OnBind means a passed null view model throws here, before any
            // view is touched.
            ViewModel.PropertyChanged += OnPropertyChange;
            OnBind(); 
        }
        
        public void UnBindFromViewModel()
        {
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnPropertyChange;
                OnUnBind();
                ViewModel = default(TElementViewModel);
            }
        }

        protected virtual void OnPropertyChange(object sender, PropertyChangedEventArgs changeArgument)
        {
        }
    }
}
