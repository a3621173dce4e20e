/*
 * Fragment base that adds a virtual OnBackPressed, which returns false unless a subclass overrides
 * it.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Views;
using XrayCore.Core.Error;
using XrayCore.Core.Navigation;
using XrayCore.ViewModels;

namespace Xray.Droid.UI.Fragments.Base
{
    public abstract class DomainFragment : Fragment
    {
        public virtual bool OnBackPressed()
        {
            return false;
        }
    }
}
