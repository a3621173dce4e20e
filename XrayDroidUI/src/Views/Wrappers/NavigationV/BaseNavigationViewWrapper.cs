/*
 * Forwards an activity's lifecycle calls to a view model and listens to its property changes only
 * while resumed. OnResume calls Appearing and then subscribes, while OnPause unsubscribes and then
 * calls Disappearing. Subclasses react to changes by overriding OnPropertyChange.
 */
using System.ComponentModel;
using Android.App;
using Android.Support.Design.Widget;
using XrayCore.ViewModels;

namespace Xray.Droid.UI.Views.Wrappers.NavigationV
{
    public abstract class BaseNavigationViewWrapper<TViewModel> 
        where TViewModel : BaseViewModel
    {
        protected readonly NavigationView NavigationView;
        protected readonly TViewModel ViewModel;
        protected readonly Activity HostActivity;

        public BaseNavigationViewWrapper(Activity hostActivity, NavigationView navView, TViewModel viewModel)
        {
            NavigationView = navView;
            ViewModel = viewModel;
            HostActivity = hostActivity;
        }

        protected virtual void BindToViewModel()
        {
            ViewModel.PropertyChanged += OnPropertyChange;
        }
        protected virtual void UnbindFromViewModel()
        {
            ViewModel.PropertyChanged -= OnPropertyChange;
        }

        protected virtual void OnPropertyChange(object sender, PropertyChangedEventArgs changeArgs) { }

        public virtual void OnCreate() => ViewModel.Creating();
        public virtual void OnDestroy() => ViewModel.Destroing();
        public virtual void OnPause()
        {
            UnbindFromViewModel();
            ViewModel.Disappearing();
        }
        /// <summary>
        /// Because binding happens after Appearing, changes raised inside Appearing are not
        /// delivered. Two OnResume calls without an OnPause between them would subscribe the
        /// handler twice.
        /// </summary>
        public virtual void OnResume()
        {
            ViewModel.Appearing();
            BindToViewModel();
        }
    }
}
