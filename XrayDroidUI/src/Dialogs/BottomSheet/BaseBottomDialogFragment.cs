/*
 * Base for bottom-sheet dialogs that inflate a layout chosen by the subclass, show a title in one
 * of its TextViews and report dismissal to an optional callback. The title can be set before or
 * after the view exists, because the setter stores it and OnCreateView applies it.
 */
using System;

using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using Android.Support.Design.Widget;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    public abstract class BaseBottomDialogFragment : BottomSheetDialogFragment
    {
        private string title = string.Empty;
        public string Title
        {
            get => title;
            set
            {
                title = value;
                // Before OnCreateView runs, TitleView is null, so the value is only stored and
                // gets applied at inflation.
                if (TitleView != null)
                {
                    TitleView.Text = title;
                }
            }
        }

        protected TextView TitleView { get; private set; }

        System.Action<BottomSheetDialogFragment> OnDismissAction;

        public BaseBottomDialogFragment(string title, Action<BottomSheetDialogFragment> onDismiss = null)
        {
            Title = title;
            OnDismissAction = onDismiss;
        }

        protected abstract int ResourceLayoutId { get; }
        protected abstract int TitleViewId { get; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(ResourceLayoutId, container, false);
            // The layout named by ResourceLayoutId must contain a TextView with TitleViewId, or
            // the next line throws.
            TitleView = view.FindViewById<TextView>(TitleViewId);
            TitleView.Text = title;
            return view;
        }

        public override void OnDismiss(Android.Content.IDialogInterface dialog)
        {
            // The callback receives this fragment and runs before the base dismissal handling.
            OnDismissAction?.Invoke(this);
            base.OnDismiss(dialog);
        }
    }
}
