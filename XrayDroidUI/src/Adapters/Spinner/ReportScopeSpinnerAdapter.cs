/*
 * Supplies the spinner that picks a report scope. ReportScopeAdapter wraps a list of
 * ReportScopeElementViewModel items and, through its base class, asks CreateViewHolder for a
 * ReportScopeViewHolder for each row. The holder writes the item's Title into one TextView when it
 * binds, and again whenever the view model reports a Title change. It aligns the text according to
 * whether it draws the selected item or another row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Android.Content;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Adapters.Spinner
{
    public class ReportScopeViewHolder : BaseSpinnerViewHolder<
                                              ReportScopeElementViewModel.ReportScope,
                                              ReportScopeElementViewModel>
    {
        protected TextView NameView;

        public ReportScopeViewHolder(View rootView, SpinnerAdapterViewHolderType type) : base(rootView, type)
        {
            NameView = rootView.FindViewById<TextView>(2131230962);
        }

        protected override void OnBind()
        {
            NameView.Text = ViewModel.Title;

            // The holder for the selected item keeps its text at the start edge, and every other
            // holder type centres it horizontally; both stay vertically centred.
            if (Type == SpinnerAdapterViewHolderType.SelectedView)
            {
                NameView.Gravity = GravityFlags.Start | GravityFlags.CenterVertical;
            }
            else
            {
                NameView.Gravity = GravityFlags.CenterHorizontal | GravityFlags.CenterVertical;
            }
        }

        protected override void OnUnBind()
        {
        }

        protected override void OnPropertyChange(object sender, PropertyChangedEventArgs changeArgument)
        {
            // The base handler runs first, and only a Title change is handled here, so other
            // properties never touch the view.
            base.OnPropertyChange(sender, changeArgument);

            switch (changeArgument.PropertyName)
            {
                case nameof(ReportScopeElementViewModel.Title):
                    NameView.Text = ViewModel.Title;

                    break;
            }
        }
    }

    public class ReportScopeAdapter : BaseSpinnerAdapter<
                                          ReportScopeElementViewModel.ReportScope,
                                          ReportScopeElementViewModel,
                                          ReportScopeViewHolder>
    {
        /// <summary>
        /// The list is passed by ref straight to the base adapter, and this class keeps no field of
        /// its own for it.
        /// </summary>
        public ReportScopeAdapter(Context context,
                                  ref List<ReportScopeElementViewModel> contents) :
        base(context, ref contents)
        {
        }

        protected override ReportScopeViewHolder CreateViewHolder(LayoutInflater inflater,
                                                                  ViewGroup parent,
                                                                  SpinnerAdapterViewHolderType viewType) =>
            new ReportScopeViewHolder(inflater.Inflate(2131427398, parent, false),
                                      viewType);
    }
}
