/*
 * Drives an Android spinner from a list of element view models shared with the caller, with one
 * holder per view that stays bound to the current item's view model. Subclasses supply
 * CreateViewHolder: GetView builds the closed, selected view and GetDropDownView builds the rows
 * of the open list, each reusing a recycled view through its Tag. Drop-down holders are collected
 * as they are bound and are all unbound when the data set is reported changed or invalidated,
 * which drops their property-change subscriptions to stale items.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public abstract class BaseSpinnerAdapter<TContent, TElementViewModel, TViewHolder> : ArrayAdapter
        where TContent : class
        where TElementViewModel : BaseElementViewModel<TContent>
        where TViewHolder : BaseSpinnerViewHolder<TContent, TElementViewModel>
    {
        protected List<TElementViewModel> Contents;
        /// <summary>
        /// Grows by one on every drop-down bind, a rebound holder included; only the two notify
        /// methods empty it.
        /// </summary>
        private List<TViewHolder> DropDownViewHolders;

        protected abstract TViewHolder CreateViewHolder(LayoutInflater inflater, ViewGroup parent, SpinnerAdapterViewHolderType viewType);

        public override int Count => Contents.Count;

        public override bool IsEmpty => Contents == null || Contents.Count == 0;

        public override Java.Lang.Object GetItem(int position)
        {
            var content = Contents[position];
            return content as Java.Lang.Object;
        }

        /// <summary>
        /// The view model's hash code serves as the id; a position outside 0..Count-1, such as -1
        /// or Count itself, gives 0 instead of throwing.
        /// </summary>
        public override long GetItemId(int position)
        {
            if (position >= 0 && position < Contents.Count)
            {
                return Contents[position].GetHashCode();
            }

            return 0;
        }

        /// <summary>
        /// The zero resource and text view ids given to ArrayAdapter are not used by the two view
        /// methods here, which inflate through CreateViewHolder.
        /// </summary>
        public BaseSpinnerAdapter(Context context, ref List<TElementViewModel> contents) : base(context, 0, 0)
        {
            Contents = contents;
            DropDownViewHolders = new List<TViewHolder>();
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            TViewHolder viewHolder = default(TViewHolder);
            TElementViewModel viewModel;
            if (convertView == null)
            {
                var inflater = LayoutInflater.From(Context);
                viewHolder = CreateViewHolder(inflater, parent, SpinnerAdapterViewHolderType.DropView);
                convertView = viewHolder.RootView;
                // Storing the holder in Tag lets a recycled convertView hand it back in the else
                // branch without another lookup.
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = convertView.Tag as TViewHolder;
            }

            viewModel = Contents[position];
            viewHolder.BindToViewModel(viewModel);
            DropDownViewHolders.Add(viewHolder);
            return convertView;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Selected-view holders are not added to DropDownViewHolders; they stay bound until
            // BindToViewModel rebinds them to another item.
            TViewHolder viewHolder = default(TViewHolder);
            TElementViewModel viewModel;
            if (convertView == null)
            {
                var inflater = LayoutInflater.From(Context);
                viewHolder = CreateViewHolder(inflater, parent, SpinnerAdapterViewHolderType.SelectedView);
                convertView = viewHolder.RootView;
                convertView.Tag = viewHolder;
            }
            else
            {
                viewHolder = convertView.Tag as TViewHolder;
            }

            viewModel = Contents[position];
            
            viewHolder.BindToViewModel(viewModel);
            
            return convertView;
        }

        public override void NotifyDataSetChanged()
        {
            // Each tracked holder is detached from its view model before the list is cleared; a
            // holder added twice is unbound twice, which does nothing the second time because its
            // view model is by then null.
            foreach (var viewHolder in DropDownViewHolders)
            {
                viewHolder.UnBindFromViewModel();
            }
            DropDownViewHolders.Clear();
            base.NotifyDataSetChanged();
        }

        public override void NotifyDataSetInvalidated()
        {
            foreach (var viewHolder in DropDownViewHolders)
            {
                viewHolder.UnBindFromViewModel();
            }
            DropDownViewHolders.Clear();
            base.NotifyDataSetInvalidated();
        }
    }
}
