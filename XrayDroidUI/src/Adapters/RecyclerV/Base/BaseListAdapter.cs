/*
 * Provides a RecyclerView adapter over a list of element view models, leaving only holder creation
 * to subclasses. Binding hands each holder its view model and subscribes the adapter's click
 * handlers. Detaching from the window removes them and unbinds, and attaching rebinds a holder
 * that returns with no view model. Holder clicks arrive as positions, are turned into a
 * ClickEventBundle of the view model at that index, and are re-raised through OnItemClicked and
 * OnItemLongClicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using Java.Lang;

namespace Xray.Droid.UI.Adapters.RecyclerV.Base
{
    /// <summary>
    /// Generic List adapter to be used as a flat adapter model.
    /// header support can be added to this adapter to support segments
    /// </summary>
    public abstract class BaseListAdapter<TContained, TBaseHolder, TElementViewModel> : RecyclerView.Adapter
        where TContained : class
        where TBaseHolder : Adapters.ViewHolder.BaseViewHolder<TElementViewModel, TContained>
        where TElementViewModel : XrayCore.ViewModels.Element.BaseElementViewModel<TContained>
    {
        /// <summary>
        /// After SetContentRef this is the caller's own list, so items the caller adds or removes
        /// are seen by ItemCount and binding.
        /// </summary>
        protected List<TElementViewModel> content;

        public BaseListAdapter() : base()
        {
            content = new List<TElementViewModel>();
        }

        public override int ItemCount => content.Count;

        /// <summary>
        /// Stores the caller's list itself rather than a copy and refreshes every row once; later
        /// edits to that list need their own notify call from the caller.
        /// </summary>
        public void SetContentRef(ref List<TElementViewModel> contents)
        {
            content = contents;
            NotifyDataSetChanged();
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // Holders are expected to be TBaseHolder, as produced by CreateHolder; any other
            // holder leaves target null and the bind throws.
            var element = content[position];
            var target = holder as TBaseHolder;
            target.BindToModel(element);
            // These subscriptions are removed again in OnViewDetachedFromWindow, so binds and
            // detaches must stay paired.
            target.OnClick += OnItemClick;
            target.OnLongClick += OnItemLongClick;
        }

        protected abstract TBaseHolder CreateHolder(LayoutInflater inflater, ViewGroup parent, int viewType);

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);
            return CreateHolder(inflater, parent, viewType);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (holder is TBaseHolder target)
            {
                target.OnClick += OnItemClick;
                target.OnLongClick += OnItemLongClick;
            }
        }

        /// <summary>
        /// Restores the model and click handlers for a holder that comes back without a new bind.
        /// </summary>
        public override void OnViewAttachedToWindow(Java.Lang.Object holder)
        {
            base.OnViewAttachedToWindow(holder);
            if (holder is TBaseHolder target && target.ViewModel == null && target.AdapterPosition != RecyclerView.NoPosition)
            {
                // Handlers are removed first because OnBindViewHolder subscribes them again, which
                // would otherwise stack a second pair.
                target.OnClick -= OnItemClick;
                target.OnLongClick -= OnItemLongClick;
                OnBindViewHolder(target, target.AdapterPosition);
            }
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            base.OnViewDetachedFromWindow(holder);
            if (holder is TBaseHolder target)
            {
                // Unhook handlers
                target.OnClick -= OnItemClick;
                target.OnLongClick -= OnItemLongClick;
                target.UnBindFromModel();
            }
        }

        private EventHandler<ClickEventBundle<TElementViewModel>> onItemClicked;
        public event EventHandler<ClickEventBundle<TElementViewModel>> OnItemClicked
        {
            add
            {
                // Adding a delegate that is already subscribed is ignored, so each listener runs
                // once per click.
                if (onItemClicked == null || !onItemClicked.GetInvocationList().Contains(value))
                    onItemClicked += value;
            }
            remove { onItemClicked -= value; }
        }

        /// <summary>
        /// The position indexes content directly, so it must be a current adapter position; -1 or
        /// an index past the end throws.
        /// </summary>
        protected virtual void OnItemClick(object sender, int position)
        {
            // Invoke listener
            var click = new ClickEventBundle<TElementViewModel>(content[position], position);
            onItemClicked?.Invoke(sender, click);
        }

        private EventHandler<ClickEventBundle<TElementViewModel>> onItemLongClicked;
        public event EventHandler<ClickEventBundle<TElementViewModel>> OnItemLongClicked
        {
            add
            {
                if (onItemLongClicked == null || !onItemLongClicked.GetInvocationList().Contains(value))
                    onItemLongClicked += value;
            }
            remove { onItemLongClicked -= value; }
        }

        protected virtual void OnItemLongClick(object sender, int position)
        {
            // Invoke listener
            var click = new ClickEventBundle<TElementViewModel>(content[position], position);
            onItemLongClicked?.Invoke(sender, click);
        }

    }

    public class ClickEventBundle<TContent>
    {
        public readonly TContent Content;
        public readonly int Position;

        /// <summary>
        /// Only code in this assembly builds bundles; Deconstruct lets listeners write var
        /// (content, position) = bundle.
        /// </summary>
        internal ClickEventBundle(TContent content, int position)
        {
            Content = content;
            Position = position;
        }

        public void Deconstruct(out TContent content, out int position)
        {
            content = Content;
            position = Position;
        }
    }
}
