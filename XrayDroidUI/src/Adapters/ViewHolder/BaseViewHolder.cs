/*
 * Base for RecyclerView rows that mirror one element view model. The constructor hooks the item
 * view's click and long-click, and these reach OnClick or OnLongClick subscribers with the row's
 * adapter position only while IsClickable holds. BindToModel attaches a view model, runs its
 * Creating and Appearing steps, and subscribes to its PropertyChanged and ErrorEvent.
 * UnBindFromModel undoes this in reverse order. Subclasses react to property changes through
 * OnViewModelProprtyChange.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Support.V7.Widget;
using Android.Views;
using XrayCore.Core.Error;
using XrayCore.ViewModels;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder
{
    public abstract class BaseViewHolder<TElementViewModel, TContent> :
        RecyclerView.ViewHolder
        where TElementViewModel : BaseElementViewModel<TContent>
        where TContent : class
    {
        private EventHandler<int> onClick;
        private EventHandler<int> onLongClick;

        public BaseViewHolder(View rootView) : base(rootView)
        {
            RootView = rootView;

            ItemView.Click     += Clicked;
            ItemView.LongClick += LongClicked;
        }


        public TElementViewModel ViewModel { get; protected set; }

        public View RootView { get; }

        public bool IsClickable
        {
            get => ItemView.Clickable;
            set
            {
                ItemView.Clickable = value;

                OnClickableChange(ItemView.Clickable);
            }
        }

        public event EventHandler<int> OnClick
        {
            add
            {
                // A handler already in the invocation list is not added again, so subscribing the
                // same delegate twice still gives one call per click.
                if (onClick == null ||
                    !onClick.GetInvocationList()
                            .Contains(value))
                {
                    onClick += value;
                }
            }
            remove => onClick -= value;
        }

        public event EventHandler<int> OnLongClick
        {
            add
            {
                if (onLongClick == null ||
                    !onLongClick.GetInvocationList()
                                .Contains(value))
                {
                    onLongClick += value;
                }
            }
            remove => onLongClick -= value;
        }

        private void Clicked(object sender, EventArgs e)
        {
            if (IsClickable)
            {
                // AdapterPosition can be RecyclerView's NoPosition (-1) while the row is not laid
                // out or after it is removed, so handlers should check it.
                onClick?.Invoke(sender, AdapterPosition);
            }
        }

        private void LongClicked(object sender, View.LongClickEventArgs e)
        {
            if (IsClickable)
            {
                onLongClick?.Invoke(sender, AdapterPosition);
            }
        }

        public virtual void BindToModel(TElementViewModel viewModel)
        {
            // The previous view model is not released here; call UnBindFromModel first, or the old
            // model keeps this holder subscribed.
            ViewModel = viewModel;

            ViewModel.Creating();
            ViewModel.Appearing();

            ViewModel.PropertyChanged += OnViewModelProprtyChange;
            ViewModel.ErrorEvent      += OnErrorEvent;
        }

        public virtual void UnBindFromModel()
        {
            if (ViewModel != null)
            {
                // Handlers come off before Disappearing and Destroing run, so changes raised
                // during teardown never reach the views; the null check makes a second call do
                // nothing.
                ViewModel.PropertyChanged -= OnViewModelProprtyChange;
                ViewModel.ErrorEvent      -= OnErrorEvent;

                ViewModel.Disappearing();
                ViewModel.Destroing();

                ViewModel = null;
            }
        }

        protected virtual void OnClickableChange(bool value)
        {
        }

        protected abstract void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e);

        private void OnErrorEvent(object sender, Error e)
        {
        }
    }
}
