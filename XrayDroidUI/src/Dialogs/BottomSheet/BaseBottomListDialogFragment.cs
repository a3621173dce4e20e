/*
 * Wraps a caller-supplied list adapter in a bottom sheet and republishes its item clicks.
 * OnCreateView attaches the adapter to the layout's RecyclerView with a linear layout manager and
 * subscribes to the adapter's item clicks. OnDestroyView removes that subscription, so each
 * created view holds one. Each adapter click becomes a ClickBundle carrying this dialog, the
 * clicked element and its position, and goes to OnClickEvent subscribers.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.RecyclerV.Base;
using Xray.Droid.UI.Adapters.RecyclerV.TestRunDetails;
using Xray.Droid.UI.Adapters.ViewHolder;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    /// <summary>
    /// Payload for list picks. The internal constructor means only this assembly creates it, and
    /// Dialog lets a subscriber act on the dialog that raised the click.
    /// </summary>
    public class ClickBundle<TContent, TElementViewModel> where TContent : class where TElementViewModel 
        : BaseElementViewModel<TContent>
    {
        public readonly BottomSheetDialogFragment Dialog;
        public readonly TElementViewModel Element;
        public readonly int Position;

        internal ClickBundle(BottomSheetDialogFragment dialog, TElementViewModel element, int position)
        {
            Dialog = dialog;
            Element = element;
            Position = position;
        }
    }

    public abstract class BaseBottomListDialogFragment<TContained, TBaseHolder, TElementViewModel>
        : BaseBottomDialogFragment where TContained : class where TBaseHolder : BaseViewHolder<TElementViewModel, TContained> where
        TElementViewModel : BaseElementViewModel<TContained>
    {
        protected override int ResourceLayoutId => Resource.Layout.dialog_list_picker;

        protected override int TitleViewId => Resource.Id.recycler_dialog_titleView;

        // Views
        private RecyclerView RecyclerView;
        private LinearLayoutManager LayoutManager;

        // Events
        private EventHandler<ClickBundle<TContained, TElementViewModel>> onClickEvent;
        public event EventHandler<ClickBundle<TContained, TElementViewModel>> OnClickEvent
        {
            add
            {
                // A handler already in the invocation list is not added again, so subscribing the
                // same delegate twice still yields one call per click.
                if (onClickEvent == null || !onClickEvent.GetInvocationList().Contains(value))
                {
                    onClickEvent += value;
                }
            }

            remove
            {
                onClickEvent -= value;
            }
        }

        // Adapters
        public BaseListAdapter<TContained, TBaseHolder, TElementViewModel> Adapter
        {
            get; set;
        }

        /// <summary>
        /// The base receives an empty title; the adapter can also be replaced later through the
        /// public Adapter setter.
        /// </summary>
        public BaseBottomListDialogFragment(BaseListAdapter<TContained, TBaseHolder, TElementViewModel> adapter,
            Action<BottomSheetDialogFragment> onDismiss = null) : 
            base(string.Empty, onDismiss)
        {
            Adapter = adapter;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            RecyclerView = view.FindViewById<RecyclerView>(Resource.Id.model_recyclerView);

            if (Adapter != null)
            {
                // The layout manager is only created when an adapter exists; a LinearLayoutManager
                // built from just a context lays items out vertically.
                LayoutManager = new LinearLayoutManager(RecyclerView.Context);
                RecyclerView.SetLayoutManager(LayoutManager);
                RecyclerView.SetAdapter(Adapter);
            }

            Adapter.OnItemClicked += onInternalClick;
            return view;
        }

        private void onInternalClick(object sender, ClickEventBundle<TElementViewModel> clickEvent)
        {
            // Converts the adapter's ClickEventBundle into the dialog-level payload by adding this
            // dialog; the adapter's sender is passed through unchanged.
            var eventArgs = new ClickBundle<TContained, TElementViewModel>(this, clickEvent.Content, clickEvent.Position);
            onClickEvent?.Invoke(sender, eventArgs);
        }

        public override void OnDestroyView()
        {
            // Pairs with the subscription in OnCreateView, so recreating the view does not
            // accumulate handlers on the adapter.
            Adapter.OnItemClicked -= onInternalClick;
            base.OnDestroyView();
        }
    }
}
