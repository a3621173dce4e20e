/*
 * Binds a test step view model to a row showing the step number on a status-coloured header, a
 * title, a description and a tappable status label. Taps and long taps on the status label are
 * hooked in BindToModel and unhooked in UnBindFromModel. They are re-raised through OnStatusClick
 * and OnStatusLongClick with the holder's adapter position, so listeners learn which row was
 * touched without holding view models.
 */
using System;
using System.Linq;
using Android.App;
using Android.Graphics;
using XrayCore.Core.Domain.TestRunModels;
using Android.Views;
using Android.Widget;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;
using Xray.Droid.Extensions;
using static Xray.Droid.UI.Views.AdaptableLayout;


namespace Xray.Droid.UI.Adapters.AdaptableL
{
    /// <inheritdoc />
    public class StepHolder : ViewHolder<RunStep, TestStepElementViewModel>
    {

        public readonly TextView HeaderView;

        public readonly TextView TitleView;
        public readonly TextView DescriptionView;
        public readonly TextView StatusView;

        public StepHolder(View rootView, int viewHolderType) : base(rootView, viewHolderType)
        {
            HeaderView = rootView.FindViewById<TextView>(Resource.Id.HeaderView);

            TitleView= rootView.FindViewById<TextView>(Resource.Id.TitleView);
            DescriptionView = rootView.FindViewById<TextView>(Resource.Id.DescriptionView);
            StatusView = rootView.FindViewById<TextView>(Resource.Id.StatusView);
        }

        public override void BindToModel(TestStepElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            HeaderView.Text = ViewModel.StepNumber;
            // StatusHexColor must be a string Color.ParseColor accepts, such as "#RRGGBB"; an
            // unparseable value throws during binding.
            HeaderView.SetBackgroundColor(Color.ParseColor(ViewModel.StatusHexColor));

            TitleView.Text = ViewModel.Title;
            DescriptionView.Text = ViewModel.Description;

            StatusView.Text = ViewModel.StatusText;

            StatusView.SetBackgroundTint(ViewModel.StatusHexColor);

            // Each bind subscribes again, so UnBindFromModel must run between binds or a tap
            // reaches the internal handler once per stacked subscription.
            StatusView.Click += InternalStatusClick;
            StatusView.LongClick += InternalStatusLongClick;
        }

        public override void UnBindFromModel()
        {
            // Removing exactly the handlers added in BindToModel brings the subscription count
            // back to zero between binds.
            StatusView.Click -= InternalStatusClick;
            StatusView.LongClick -= InternalStatusLongClick;
            base.UnBindFromModel();
        }

        private EventHandler<int> onStatusClick;
        /// <summary>
        /// Adding a delegate that is already subscribed is ignored, so a listener attached on every
        /// bind still runs once per tap; removal has no such check.
        /// </summary>
        public event EventHandler<int> OnStatusClick
        {
            add
            {
                if (onStatusClick == null || !onStatusClick.GetInvocationList().Contains(value))
                    onStatusClick += value;
            }
            remove { onStatusClick -= value; }
        }

        private EventHandler<int> onStatusLongClick;
        public event EventHandler<int> OnStatusLongClick
        {
            add
            {
                if (onStatusLongClick == null || !onStatusLongClick.GetInvocationList().Contains(value))
                    onStatusLongClick += value;
            }
            remove { onStatusLongClick -= value; }
        }

        private void InternalStatusClick(object sender, EventArgs clickArgs)
        {
            // AdapterPosition is read at tap time, so it reflects moves since the bind, and it is
            // -1 when the holder has no position.
            onStatusClick?.Invoke(sender, AdapterPosition);
        }

        private void InternalStatusLongClick(object sender, View.LongClickEventArgs clickArgs)
        {
            onStatusLongClick?.Invoke(sender, AdapterPosition);
        }
    }
}
