/*
 * Delegate for navigation callbacks, typed by the sending view model and the bundle it passes.
 */
using XrayCore.ViewModels;

namespace XrayCore.Core.Navigation
{
    public delegate void NavigationHandler<TSender, TBundle>(TSender from, TBundle args) where TSender : BaseViewModel where TBundle : NavigationBundle;
}
