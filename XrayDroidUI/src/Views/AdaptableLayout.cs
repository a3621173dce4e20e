/*
 * Shows a list of element view models as child views of a LinearLayout, driven by an adapter that
 * copies the RecyclerView adapter callbacks but keeps one view holder per item instead of
 * recycling them while scrolling. Assigning Adapter gives the adapter a back-reference to the
 * layout, and only after that does NotifyDataSetChange do any work. NotifyDataSetChange resizes a
 * holder array that runs parallel to the content list. It creates missing holders, rebinds
 * existing ones, adds their root views to the layout, and switches visibility between the layout
 * and an optional empty view. Holders report root-view clicks as their position, and the adapter
 * turns that position into a ClickEventBundle carrying the item.
 */
using Android.Content;
using Android.Views;
using Android.Util;
using Android.Runtime;
using System;
using System.Linq;
using System.Collections.Generic;
using XrayCore.ViewModels.Element;
using XrayCore.Core.Error;
using XrayCore.ViewModels;
using Android.Widget;

namespace Xray.Droid.UI.Views
{
    /// <summary>
    /// Registers the class under this Java name so Android layout XML can refer to it by that name.
    /// </summary>
    [Register("xray.droid.xray.droid.ui.views.AdaptableLayout")]
    public class AdaptableLayout : LinearLayout
    {
        private IAdapter adapter;
        public IAdapter Adapter
        {
            get
            {
                return adapter;
            }
            set
            {
                adapter = value;
                // The null-conditional skips the call when the adapter is cleared, so the old
                // adapter keeps its reference to this layout.
                adapter?.SetDataViewer(this);
            }
        }

        /// <summary>
        /// These are the standard Android view constructors, used when the view is created from
        /// code or inflated from XML with attributes and styles.
        /// </summary>
        public AdaptableLayout(Context context) : base(context)
        {
        }

        public AdaptableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AdaptableLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public AdaptableLayout(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        /// <summary>
        /// Subclasses supply OnCreateViewHolder and may override GetViewHolderType and the bind and
        /// unbind hooks.
        /// </summary>
        public abstract class BaseAdapter<TContent, TViewHolder, TElementViewModel> : IAdapter
            where TContent : class
            where TViewHolder : ViewHolder<TContent, TElementViewModel>
            where TElementViewModel : BaseElementViewModel<TContent>
        {
            /// <summary>
            /// This is the same list object the caller passed in, so changes the caller makes to it
            /// show up on the next NotifyDataSetChange.
            /// </summary>
            protected List<TElementViewModel> Contents;
            protected readonly Context Context;
            protected AdaptableLayout DataViewer;
            protected View emptyView;
            /// <summary>
            /// Slot i holds the holder for Contents[i] and stays null until NotifyDataSetChange
            /// creates one. The constructor sizes it to zero when the list is null.
            /// </summary>
            private TViewHolder[] viewHolders;

            public abstract TViewHolder OnCreateViewHolder(LayoutInflater inflater, ViewGroup parent, int viewHolderType);

            private EventHandler<ClickEventBundle<TElementViewModel>> onItemClicked;
            public event EventHandler<ClickEventBundle<TElementViewModel>> OnItemClicked
            {
                add
                {
                    // A handler that is already subscribed is ignored, so subscribing the same
                    // method twice still gives one call per click.
                    if(onItemClicked == null || !onItemClicked.GetInvocationList().Contains(value))
                    {
                        onItemClicked += value;
                    }
                }
                remove
                {
                    onItemClicked -= value;
                }
            }

            private EventHandler<ClickEventBundle<TElementViewModel>> onItemLongClicked;
            public event EventHandler<ClickEventBundle<TElementViewModel>> OnItemLongClicked
            {
                add
                {
                    // Uses the same duplicate check as OnItemClicked.
                    if (onItemLongClicked == null || !onItemLongClicked.GetInvocationList().Contains(value))
                    {
                        onItemLongClicked += value;
                    }
                }
                remove
                {
                    onItemLongClicked -= value;
                }
            }

            public View EmptyView
            {
                get
                {
                    return emptyView;
                }
                set
                {
                    emptyView = value;
                    // When the list is already empty, the view refreshes right away so the new
                    // empty view becomes visible without waiting for the next notify.
                    if (ItemCount == 0 && emptyView != null)
                    {
                        NotifyDataSetChange();
                    }
                }
            }

            public int ItemCount
            {
                get
                {
                    return Contents.Count;
                }
            }

            public BaseAdapter(ref List<TElementViewModel> contents, Context context)
            {
                this.Contents = contents;
                viewHolders = new TViewHolder[Contents?.Count ?? 0];
                this.Context = context;
            }

            public TElementViewModel GetAt(int position)
            {
                // An out-of-range position returns null instead of throwing.
                if (position >= 0 && position < Contents.Count)
                {
                    return Contents[position];
                }
                return null;
            }

            public void SetDataViewer(AdaptableLayout adaptableLayout)
            {
                this.DataViewer = adaptableLayout;
            }

            public void NotifyDataSetChange()
            {
                // Without a layout there is nowhere to add views, so nothing happens, not even the
                // array resize.
                if (DataViewer == null) return;

                // Make up the holder count if the content arrays is not of the same size as viewholderlist
                int vhc = viewHolders.Length;
                // For example, 5 holders and 3 items gives a new 3-slot array holding holders 0 to
                // 2, and holders 3 and 4 are unbound and removed from the layout. With 2 holders
                // and 4 items, slots 2 and 3 start null and are created in the loop below.
                if (ItemCount != vhc)
                {
                    // Create a new array that has the same size as the content array.
                    TViewHolder[] vhs = new TViewHolder[Contents.Count];

                    // The size of the copied array from the original viewHolderList is
                    // the lesser of the two size.
                    int cpSize = vhc < vhs.Length ? vhc : vhs.Length;

                    // If the content size is more than the view holder, simply copy the view holder into this content.
                    Array.Copy(viewHolders, vhs, cpSize);

                    // Simply remove the area that have not been used as yet to reduce unnecessary resource taking.
                    for (int i = cpSize; i < vhc; i++)
                    {
                        var holder = viewHolders[i];
                        if (holder != null)
                        {
                            holder.UnBindFromModel();
                            // Removing the root view keeps surplus holders from staying on screen
                            // after the list shrinks.
                            DataViewer.RemoveView(holder.RootView);
                        }
                    }

                    viewHolders = vhs;
                }

                // At this point the size of the content list is the same with the ViewHolderList.
                // So all that we need to do is bind it is that metre data inside it are of the 
                // same type generic.
                for (int i = 0; i < ItemCount; i++)
                {
                    var c = Contents[i];

                    TViewHolder holder;

                    // Realtively similar to the above index overflow check, we only check to see
                    // if the current viewholder has been null and if so we call a function 
                    // simulating the RecyclerViewAdapter's callback on inflating its view container.
                    if((holder = viewHolders[i]) == null)
                    {
                        LayoutInflater inflater = LayoutInflater.From(Context);
                        // The type is only used when a holder is created. A holder already sitting
                        // at index i is reused even if GetViewHolderType would now return a
                        // different value.
                        var vht = GetViewHolderType(i);

                        // The layout is passed only as the inflation parent. The view is added
                        // later by AttatchTo. A reused holder takes the else branch and is unbound
                        // first, so its click and model handlers are not left subscribed twice.
                        holder = OnCreateViewHolder(inflater, DataViewer, vht);
                        viewHolders[i] = holder;
                    }
                    else
                    {
                        // We unbind it before rebinding if it has already been in use as a view holder
                        OnUnbindViewHolder(holder);
                    }
                    // We call this to mimic the RecyclerViewAdapter data binding callback.
                    OnBindViewHolder(holder, i);
                    // A root view that already has a parent is not moved, so reused holders keep
                    // their place. Only AdapterPosition is updated, which is the index their
                    // clicks will report.
                    holder?.AttatchTo(DataViewer, i);
                }


                bool isEmpty = ItemCount == 0;

                // We want it so that when empty, we would hide the viewholder and not the place holder
                // And when the viewholder has content, we would hide the place holder.
                if (emptyView != null)
                {
                    // With no items the empty view is shown. With any items it is removed from
                    // layout.
                    emptyView.Visibility = isEmpty ? ViewStates.Visible : ViewStates.Gone;
                }

                if (DataViewer != null)
                {
                    // The layout itself is hidden whenever the list is empty, so only the empty
                    // view takes up space.
                    DataViewer.Visibility = isEmpty ? ViewStates.Gone : ViewStates.Visible;
                }
            }

            /// <summary>
            /// Used to identiified the type of holder
            /// </summary>
            /// <param name="position"></param>
            /// <returns></returns>
            public virtual int GetViewHolderType(int position)
            {
                // The base adapter uses a single holder type, 0, for every position.
                return 0;
            }

            /// <summary>
            /// Mimicks the Recycler's Adapter override behaviour.
            /// </summary>
            /// <param name="holder"></param>
            /// <param name="position"></param>
            public virtual void OnBindViewHolder(TViewHolder holder, int position)
            {
                var item = Contents[position];

                // This binds the model first and then subscribes to the holder's click events. The
                // holder's own duplicate check stops a second bind of the same holder from adding
                // the same handlers again.
                holder.BindToModel(item);
                holder.OnHolderClick += OnItemClick;
                holder.OnHolderLongClick += OnItemLongClick;
            }

            public virtual void OnUnbindViewHolder(TViewHolder holder)
            {
                holder.OnHolderClick -= OnItemClick;
                holder.OnHolderLongClick -= OnItemLongClick;
                // Handlers are removed before the model is released, so a click in between cannot
                // reach a holder whose model is null.
                holder.UnBindFromModel();
            }

            private void OnItemLongClick(object sender, int position)
            {
                // The item is read from the current list at click time, using the position stored
                // on the holder during the last NotifyDataSetChange.
                ClickEventBundle<TElementViewModel> b = new ClickEventBundle<TElementViewModel>(Contents[position], position);

                onItemLongClicked?.Invoke(sender, b);
            }

            private void OnItemClick(object sender, int position)
            {
                ClickEventBundle<TElementViewModel> b = new ClickEventBundle<TElementViewModel>(Contents[position], position);

                onItemClicked?.Invoke(sender, b);
            }
        }

        /// <summary>
        /// Wraps one root view and the model bound to it. Each BindToModel call adds handlers, so
        /// it must be paired with UnBindFromModel before binding another model.
        /// </summary>
        public abstract class ViewHolder<TContent, TElementViewModel>
            where TContent : class
            where TElementViewModel : BaseElementViewModel<TContent>
        {
            private EventHandler<int> onHolderClick;
            public event EventHandler<int> OnHolderClick
            {
                add
                {
                    if(onHolderClick == null || !onHolderClick.GetInvocationList().Contains(value))
                    {
                        onHolderClick += value;
                    }
                }
                remove
                {
                    onHolderClick -= value;
                }
            }

            private EventHandler<int> onHolderLongClick;
            public event EventHandler<int> OnHolderLongClick
            {
                add
                {
                    if (onHolderLongClick == null || !onHolderLongClick.GetInvocationList().Contains(value))
                    {
                        onHolderLongClick += value;
                    }
                }
                remove
                {
                    onHolderLongClick -= value;
                }
            }

            /// <summary>
            /// Internal so the adapter can remove this view from the layout when the list shrinks.
            /// </summary>
            protected internal View RootView;
            protected TElementViewModel ViewModel;
            public bool IsClickable
            {
                get
                {
                    // Reads and writes the Android view's Clickable flag directly. The setter also
                    // calls OnClickableChange so subclasses can update how the view looks.
                    return RootView.Clickable;
                }
                set
                {
                    RootView.Clickable = value;
                    OnClickableChange(value);
                }
            }

            /// <summary>
            /// Holds the type passed to OnCreateViewHolder, which a subclass can use to pick a
            /// layout.
            /// </summary>
            public int ViewHolderType;

            public int AdapterPosition { get; internal set; }

            public ViewHolder(View rootView, int viewHolderType)
            {
                RootView = rootView;
                this.ViewHolderType = viewHolderType;
            }

            /// <summary>
            /// Subscribes to both the view's click events and the model's change and error events.
            /// These event additions are not checked for duplicates, unlike the holder's own
            /// events.
            /// </summary>
            public virtual void BindToModel(TElementViewModel viewModel)
            {
                this.ViewModel = viewModel;
                RootView.Click += OnClicked;
                RootView.LongClick += OnLongClicked;

                this.ViewModel.PropertyChanged += OnPropertyChange;
                this.ViewModel.ErrorEvent += OnErrorEvent;
            }

            public virtual void UnBindFromModel()
            {
                RootView.Click -= OnClicked;
                RootView.LongClick -= OnLongClicked;

                this.ViewModel.PropertyChanged -= OnPropertyChange;
                this.ViewModel.ErrorEvent -= OnErrorEvent;
                // Clearing the model makes UnBindFromModel depend on a prior BindToModel, because
                // it dereferences ViewModel before this line.
                this.ViewModel = null;
            }

            internal void AttatchTo(AdaptableLayout container, int position)
            {
                // It should not be attached first.
                if(RootView.Parent == null)
                {
                    // Inserts at the item's index. NotifyDataSetChange attaches holders in index
                    // order, so lower indexes are already present when this runs.
                    container.AddView(RootView, position);
                }

                AdapterPosition = position;
            }

            private void OnLongClicked(object sender, View.LongClickEventArgs e)
            {
                // Subscribers receive the holder's stored position, not the view or the event
                // args.
                onHolderLongClick?.Invoke(this, AdapterPosition);
            }

            private void OnClicked(object sender, EventArgs e)
            {
                onHolderClick?.Invoke(this, AdapterPosition);
            }

            /// <summary>
            /// Empty hook that subclasses override to react when IsClickable changes.
            /// </summary>
            protected virtual void OnClickableChange(bool newValue)
            {
            }

            /// <summary>
            /// Called for property changes on the bound model, only while that model is bound.
            /// </summary>
            protected virtual void OnPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
            }

            /// <summary>
            /// Called for error events raised by the bound model while it is bound.
            /// </summary>
            protected virtual void OnErrorEvent(object sender, Error errorEvent)
            {
            }
        }

        /// <summary>
        /// Carries the clicked item and its index to OnItemClicked and OnItemLongClicked
        /// subscribers. Its constructor is internal, so only the adapter creates bundles.
        /// </summary>
        public class ClickEventBundle<TContent>
        {
            public readonly TContent Content;
            public readonly int Position;

            internal ClickEventBundle(TContent content, int position)
            {
                Content = content;
                Position = position;
            }
        }

        /// <summary>
        /// This is the part of an adapter the layout can call without knowing its generic types.
        /// SetDataViewer is what connects an adapter to a layout.
        /// </summary>
        public interface IAdapter
        {
            int ItemCount { get; }

            void NotifyDataSetChange();

            void SetDataViewer(AdaptableLayout adaptableLayout);
        }
    }
}
