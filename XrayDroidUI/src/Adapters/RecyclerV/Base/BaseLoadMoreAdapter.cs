/*
 * Extends the list adapter with infinite scrolling. A null entry appended to the shared content
 * list stands for a loading row, which is shown with a progress-bar holder. Setup attaches scroll
 * listeners that compare how far the user has scrolled with VisibleThreshold and then set
 * LoadingMoreItems. That setter appends the placeholder, notifies the RecyclerView and raises
 * LoadMoreData with a completion callback. When a handler calls that callback, or LoadingMoreItems
 * is set to false, every null entry is removed again. View types, binding and click handling all
 * treat null entries as loading rows rather than items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using Xray.Droid.UI.Adapters.ViewHolder;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.RecyclerV.Base
{
    public abstract class BaseLoadMoreAdapter<TContained, TBaseHolder, TElementViewModel> : BaseListAdapter<TContained, TBaseHolder, TElementViewModel>
        where TContained : class
        where TBaseHolder : BaseViewHolder<TElementViewModel, TContained>
        where TElementViewModel : BaseElementViewModel<TContained>
    {
        /// <summary>
        /// Setting true appends a loading row and raises the load request; setting false removes
        /// all loading rows. The setter acts on every assignment and does not skip a repeated true,
        /// which is why both scroll callbacks check the flag first.
        /// </summary>
        public bool LoadingMoreItems
        {
            get => loadingMoreItems;
            set
            {
                loadingMoreItems = value;
                if(value)
                {
                    TriggerLoading();
                }
                else
                {
                    TriggerLoadingComplete();
                }
            }
        }
        /// <summary>
        /// Position of the last visible row, refreshed by the RecyclerView scroll callback; it
        /// stays at its default 0 until the first scroll.
        /// </summary>
        public int LastIndexVisible { get; internal set; }
        /// <summary>
        /// Fraction of the content, from 0 to 1, that must be scrolled past before more items are
        /// requested; values outside that range are clamped, e.g. 1.5 becomes 1 and -0.2 becomes 0.
        /// </summary>
        public float VisibleThreshold
        {
            get => visibleThreshold;
            set
            {
                if (value > 1)
                    visibleThreshold = 1;
                else if (value < 0)
                    visibleThreshold = 0;
                else
                    visibleThreshold = value;
            }
        }
        float visibleThreshold = 0.7f;
        bool loadingMoreItems;
        int totalItemCount;

        /// <summary>
        /// Backing delegate for LoadMoreData; OnLoadMoreItems invokes it directly.
        /// </summary>
        public EventHandler<Action> loadMoreData;
        /// <summary>
        /// The add accessor ignores a handler already in the invocation list, so subscribing the
        /// same delegate twice still gives one call per load.
        /// </summary>
        public event EventHandler<Action> LoadMoreData
        {
            add
            {
                if (loadMoreData == null || !loadMoreData.GetInvocationList().Contains(value))
                {
                    loadMoreData += value;
                }
            }
            remove
            {
                loadMoreData -= value;
            }
        }

        public BaseLoadMoreAdapter(float visibleThreshold)
        {
            VisibleThreshold = visibleThreshold;
        }

        /// <summary>
        /// Only a LinearLayoutManager, or a subclass of it, gets a listener; with any other layout
        /// manager this method does nothing.
        /// </summary>
        public void Setup(RecyclerView recyclerView)
        {
            var LayoutManager = recyclerView.GetLayoutManager();
            if (LayoutManager is LinearLayoutManager llm)
            {
                var recyclerScrollListener = new RecyclerScrollListener((recyView, dx, dy) =>
                {
                    totalItemCount = llm.ItemCount;
                    LastIndexVisible = llm.FindLastVisibleItemPosition();

                    // Ratio of the last visible position to the item count, e.g. last visible 14
                    // of 20 items gives 0.7, which meets the default threshold. With no items the
                    // division is by zero and gives NaN or negative infinity, so the test below
                    // fails and nothing loads.
                    var percent = (LastIndexVisible * 1f) / (totalItemCount * 1f);

                    // dy > 0 limits loading to downward scrolling, and the flag check keeps a
                    // second placeholder from being added while one load is pending.
                    if (!LoadingMoreItems && dy > 0 && percent >= visibleThreshold)
                    {
                        LoadingMoreItems = true;
                    }
                });

                recyclerView.AddOnScrollListener(recyclerScrollListener);
            }
        }

        /// <summary>
        /// For a RecyclerView inside a NestedScrollView, where the outer view does the scrolling;
        /// the RecyclerView's own listener is still attached through the first overload.
        /// </summary>
        public void Setup(RecyclerView recycler, NestedScrollView scroller)
        {
            Setup(recycler);
            var scrollListener = new ViewScrollListener((view, deltaX, deltaY, percenteX, percentY) =>
            {
                // percentY is ScrollY over the child's full height, e.g. 1400 of 2000 gives 0.7.
                // deltaY is an absolute distance, so this test passes for movement in either
                // direction.
                if (!LoadingMoreItems && deltaY > 0 && percentY >= visibleThreshold)
                {
                    LoadingMoreItems = true;
                }
            });
            scroller.SetOnScrollChangeListener(scrollListener);
        }

        /// <summary>
        /// Item rows come from the base adapter's holder creation; loading rows use LoadingHolder,
        /// which subclasses can override to supply another layout.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder holder = null;
            switch ((ElementType)viewType)
            {
                case ElementType.Item:
                    holder = base.OnCreateViewHolder(parent, viewType);
                    break;
                case ElementType.Loading:
                    
                    var inflater = LayoutInflater.From(parent.Context);
                    holder = LoadingHolder(inflater, parent, viewType);
                    break;
                default:
                    break;
            }
            return holder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {                   
            // Loading rows have no view model, so they only start the progress bar and skip the
            // base binding.
            if (holder is LoadingViewHolder loadHolder)
            {
                loadHolder.OnHolderBind();
                return;
            }
            base.OnBindViewHolder(holder, position);
        }

        /// <summary>
        /// A null entry marks a loading row; positions outside the list report Unknown.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            if (position >= 0 && position < content.Count)
            {
                if (content[position] != null)
                    return (int)ElementType.Item;
                else
                    return (int)ElementType.Loading;
            }
               
            return (int)ElementType.Unknown;
        }

        /// <summary>
        /// Appends the placeholder at the end and notifies its insertion before raising the
        /// request, so the loading row is visible while handlers fetch data. The callback handed to
        /// the handlers removes the placeholder when they finish.
        /// </summary>
        private void TriggerLoading()
        {
            loadingMoreItems = true;
            content.Add(default);
            var lastElementIndex = content.Count - 1;
            NotifyItemInserted(lastElementIndex);
            OnLoadMoreItems(() =>
            {
                TriggerLoadingComplete();
            });
        }

        /// <summary>
        /// Indices are collected before RemoveAll and then notified in descending order, so each
        /// reported index is still valid after the removals already reported; e.g. nulls at 3 and 7
        /// are reported as 7, then 3.
        /// </summary>
        private void TriggerLoadingComplete()
        {
            loadingMoreItems = false;

            var removeArray = new List<int>();
            var position = 0;
            content.ForEach(element => 
            {
                if (element == null)
                    removeArray.Add(position);
                position++;         
            });
            content.RemoveAll(element => element == null);

            removeArray.Reverse();
            removeArray.ForEach(index => NotifyItemRemoved(index));
        }

        /// <summary>
        /// Whoever handles the request must call OnLoadingFinished when done; otherwise the loading
        /// row stays and LoadingMoreItems remains true.
        /// </summary>
        public virtual void OnLoadMoreItems(Action OnLoadingFinished)
        {
            loadMoreData?.Invoke(this, OnLoadingFinished);
        }

        protected virtual LoadingViewHolder LoadingHolder(LayoutInflater inflater, ViewGroup parent, int viewType)
        {
            var LoadingRaw = inflater.Inflate(Resource.Layout.loading_element_item_layout, parent, false) as RelativeLayout;
            return new LoadingViewHolder(LoadingRaw);
        }

        /// <summary>
        /// Taps on loading rows or on out-of-range positions are dropped before they reach the base
        /// handler.
        /// </summary>
        protected override void OnItemClick(object sender, int position)
        {
            if (position >= 0 && position < content.Count)
            {
                if (content[position] != null)
                    base.OnItemClick(sender, position);
            }
        }

        /// <summary>
        /// Same filtering as OnItemClick, applied to long presses.
        /// </summary>
        protected override void OnItemLongClick(object sender, int position)
        {
            if (position >= 0 && position < content.Count)
            {
                if (content[position] != null)
                    base.OnItemLongClick(sender, position);
            }
        }

        #region LoadMoreItems
        /// <summary>
        /// These values double as RecyclerView view-type integers: GetItemViewType returns them and
        /// OnCreateViewHolder casts them back.
        /// </summary>
        internal enum ElementType : int
        {
            Item = 0,
            Loading = 1,
            Unknown = 2
        }

        internal class RecyclerScrollListener : RecyclerView.OnScrollListener
        {
            Action<RecyclerView, int, int> OnScrolledDelegate;

            public RecyclerScrollListener(Action<RecyclerView, int, int> onScrolledDelegate)
            {
                OnScrolledDelegate = onScrolledDelegate;
            }

            public override void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
                base.OnScrolled(recyclerView, dx, dy);
                OnScrolledDelegate?.Invoke(recyclerView, dx, dy);    
            }
        }
            
        /// <summary>
        /// Derives from Java.Lang.Object so that it can implement the Java listener interface; it
        /// reports the scroll distance and the fraction scrolled along each axis.
        /// </summary>
        internal class ViewScrollListener : Java.Lang.Object, NestedScrollView.IOnScrollChangeListener
        {
            private Action<NestedScrollView, int, int, float, float> onScrollEvent;

            public ViewScrollListener(Action<NestedScrollView, int, int, float, float> onScrollEvent)
            {
                this.onScrollEvent = onScrollEvent;
            }

            public void OnScrollChange(NestedScrollView scroll, int scrollX, int scrollY, int oldScrollX, int oldScrollY)
            {
                var distanceScrolledX = Math.Abs(scrollX - oldScrollX);
                var distanceScrolledY = Math.Abs(scrollY - oldScrollY);
                
                var currentX = scroll.ScrollX;
                var currentY = scroll.ScrollY;

                // A NestedScrollView hosts a single child, whose size is the full scrollable
                // content.
                var childWidth = scroll.GetChildAt(0).Width;
                var childHeight = scroll.GetChildAt(0).Height;

                var percentX = (currentX * 1f) / (childWidth * 1f);
                var percentY = (currentY * 1f) / (childHeight * 1f);
                onScrollEvent?.Invoke(scroll, distanceScrolledX, distanceScrolledY, percentX, percentY);
            }
        }

        protected class LoadingViewHolder : RecyclerView.ViewHolder
        {
            protected View RootView;
            protected ProgressBar ProgressBar;
            public LoadingViewHolder(View rootView) : base(rootView)
            {
                RootView = rootView;
                ProgressBar = RootView.FindViewById<ProgressBar>(Resource.Id.progessBar);
            }

            public void OnHolderBind()
            {
                ProgressBar.Visibility = ViewStates.Visible;
                ProgressBar.Indeterminate = true;
            }
        }
        #endregion
    }
}
