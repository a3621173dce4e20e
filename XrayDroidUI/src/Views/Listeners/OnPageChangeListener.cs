/*
 * Lets a ViewPager page-change listener be built from up to three optional delegates, one per
 * callback. Any delegate left null is skipped.
 */
using Android.Support.V4.View;
using Java.Lang;
using System;
using Android.Runtime;

namespace Xray.Droid.UI.Views.Listeners
{
    public class OnPageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
    {
        private readonly Action<int, float, int> PageScrolled;
        private readonly Action<int> PageScrollStateChanged;
        private readonly Action<int> PageSelected;

        public OnPageChangeListener(Action<int, float, int> pageScrolled = null, Action<int> pageScrollStateChanged = null, Action<int> pageSelected = null)
        {
            PageScrolled = pageScrolled;
            PageScrollStateChanged = pageScrollStateChanged;
            PageSelected = pageSelected;
        }

        /// <summary>
        /// Passes ViewPager's position, fractional offset and pixel offset straight through, in
        /// that order, to the scroll delegate.
        /// </summary>
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
            PageScrolled?.Invoke(position, positionOffset, positionOffsetPixels);
        }

        public void OnPageScrollStateChanged(int state)
        {
            PageScrollStateChanged?.Invoke(state);
        }

        public void OnPageSelected(int position)
        {
            PageSelected?.Invoke(position);
        }
    }
}
