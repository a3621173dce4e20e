/*
 * A pull-to-refresh layout that colors its spinner with the app's primary colors and raises an
 * event whenever Refreshing is set. It decides whether its content can still scroll up by asking a
 * child chosen by id, by index or by default. While that child can scroll up, the pull gesture
 * does not start a refresh.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Views;

namespace Xray.Droid.UI.Views
{
    [Register("xray.droid.xray.droid.ui.views.XraySwipeRefresh")]
    public class XraySwipeRefresh : SwipeRefreshLayout
    {
        int scrollControllerReference;
        int scrollControllerIndex = -1;

        /// <summary>
        /// The event is raised with the new value on every set, even when the value is unchanged.
        /// </summary>
        public override bool Refreshing { get => base.Refreshing; set {
                base.Refreshing = value;
                refreshingChange?.Invoke(this, value);
            } }
        EventHandler<bool> refreshingChange;
        public event EventHandler<bool> RefrehsingChange {
            add
            {
                // A handler already in the invocation list is not added again, so subscribing
                // twice still gives one call per change.
                if (refreshingChange == null || !refreshingChange.GetInvocationList().Contains(value))
                    refreshingChange += value;
            }
            remove {
                refreshingChange -= value;
            }
        }

        public XraySwipeRefresh(Context context) : base(context)
        {
            SetupTheme();
        }
        public XraySwipeRefresh(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            SetupTheme();
            HandleAttrs(attrs, 0, 0);
        }

        void SetupTheme()
        {
            SetColorSchemeColors(ContextCompat.GetColor(Context, Resource.Color.colorPrimary),
                ContextCompat.GetColor(Context, Resource.Color.colorPrimaryDark));
        }
        void HandleAttrs(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            var theme = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.XraySwipeRefresh, defStyleAttr,
                defStyleRes);
            // When attributes or the typed array are missing, 0 and -1 stand for no id reference
            // and no index.
            scrollControllerReference = theme?.GetResourceId(Resource.Styleable.XraySwipeRefresh_refChild, 0) ?? 0;
            scrollControllerIndex = theme?.GetInteger(Resource.Styleable.XraySwipeRefresh_childIndex, -1) ?? -1;
            theme?.Recycle();
        }

        public override bool CanChildScrollUp()
        {
            View view = null;
            if (ChildCount == 0) return base.CanChildScrollUp();
            // An id reference wins over an index; with neither set, the first child after the spinner is used.
            if(scrollControllerReference != 0) view = FindViewById(scrollControllerReference);
            else if (scrollControllerIndex >= 0)
            {
                view = GetChildAt(scrollControllerIndex);
            }
            else
            {
                view = GetChildAt(1);
                if(view is ViewGroup parent)
                {
                    for (var i = 0; i < parent.ChildCount; i++)
                    {
                        if (parent.GetChildAt(i).Visibility == ViewStates.Visible)
                        {
                            view = parent;
                            break;
                        }
                    }
                }
            }
            // A missing target reports false, which lets the refresh gesture start;
            // CanScrollVertically(-1) is true while the target is not at its top.
            if (view == null) return false;
            return view.CanScrollVertically(-1);
        }
    }
}
