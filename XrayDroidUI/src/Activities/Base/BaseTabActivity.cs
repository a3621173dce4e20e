/*
 * Extends BaseActivity for tabbed screens by declaring the fragment factory and the search and
 * favorite hooks that a tab activity must supply. It also owns an optional navigation drawer
 * wrapper that OnCreate, OnResume, OnPause and OnDestroy drive in step with the activity. Every
 * wrapper call is null-conditional, because subclasses may leave the wrapper unset.
 */
using Android.Support.Design.Widget;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Toolbar = Android.Support.V7.Widget.Toolbar;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Tabs.Holder;
using Xray.Droid.UI.Views.Wrappers.NavigationV;
using Android.OS;

namespace Xray.Droid.UI.Activities.Base
{
    public abstract class BaseTabActivity<TViewModel, TNavigationViewModel> : BaseActivity<TViewModel>
        where TViewModel : BaseTabHolderViewModel
        where TNavigationViewModel: BaseViewModel
    {

        #region Variables / Properties
        protected BaseNavigationViewWrapper<TNavigationViewModel> NavigationWrapper;
        #endregion

        #region Overrides
        public abstract void DismissSearchInput();

        public abstract void UpdateIsFavorite();

        public abstract Android.Support.V4.App.Fragment CreateFragment(string fragmentTag);

        public abstract TFragment CreateFragment<TFragment>(string fragmentTag) where TFragment : Android.Support.V4.App.Fragment;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
            // A wrapper built later through CreateNavigationWrapper is not reached here;
            // CreateNavigationWrapper calls that wrapper's OnCreate itself.
            NavigationWrapper?.OnCreate();
        }

		protected override void OnDestroy()
		{
            // The wrapper is torn down before base.OnDestroy clears ViewModel.
            NavigationWrapper?.OnDestroy();
            base.OnDestroy();
        }

		protected override void OnPause()
		{
            // The wrapper pauses before BaseActivity removes the bindings; on resume it starts
            // after they are restored.
            NavigationWrapper?.OnPause();
			base.OnPause();
		}

		protected override void OnResume()
		{
			base.OnResume();
            NavigationWrapper?.OnResume();
		}

        #endregion

        #region Menu Item Handling
        /// <summary>
        /// The default returns null, which leaves the activity without a drawer wrapper.
        /// </summary>
        protected virtual BaseNavigationViewWrapper<TNavigationViewModel> SpawnNavigationWrapper() => null;

        protected void CreateNavigationWrapper()
        {
            var wrapper = this.SpawnNavigationWrapper();
            wrapper?.OnCreate();
            this.NavigationWrapper = wrapper;
        }

        protected abstract void SetNavigationItemTitle(int menuId);

        #endregion
    }
}
