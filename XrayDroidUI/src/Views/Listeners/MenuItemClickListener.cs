/*
 * Wraps a menu-item click delegate as an Android menu click listener.
 */
using Android.Views;
using System;
using Android.Runtime;
using Java.Lang;

namespace Xray.Droid.UI.Views.Listeners
{
    public class MenuItemClickListener : Java.Lang.Object, IMenuItemOnMenuItemClickListener
    {
        private readonly Func<IMenuItem, bool> OnItemClick;

        public MenuItemClickListener(Func<IMenuItem, bool> onItemClick = null)
        {
            OnItemClick = onItemClick;
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            // With no delegate the click is reported as handled (true); otherwise the delegate's
            // result decides whether the click is consumed.
            return OnItemClick?.Invoke(item) ?? true;
        }
    }
}
