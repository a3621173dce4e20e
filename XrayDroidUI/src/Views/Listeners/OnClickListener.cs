/*
 * Wraps an Action as an Android view click listener; a null action makes clicks do nothing.
 */
using System;
using Android.Runtime;
using Android.Views;
using Java.Lang;

namespace Xray.Droid.UI.Views.Listeners
{
    public class OnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Action<View> OnItemClick;

        public OnClickListener(Action<View> onItemClick)
        {
            OnItemClick = onItemClick;
        }

        public void OnClick(View v)
        {
            OnItemClick?.Invoke(v);
        }
    }
}
