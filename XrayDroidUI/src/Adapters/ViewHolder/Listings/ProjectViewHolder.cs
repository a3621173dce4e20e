/*
 * Shows a project row with an icon, title, description and an optional favourite toggle.
 * BindToModel fills the texts, resets the icon, and loads a remote image when IconURL is set. It
 * then shows or hides the favourite icon according to IgnoreFavorite. Taps on the favourite icon
 * go to FavoriteClick subscribers with the adapter position, and IsFavorite changes from the view
 * model redraw that icon.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Plugin.CurrentActivity;
using Xray.Droid.Extensions;
using XrayCore.ViewModels.Element;

namespace Xray.Droid.UI.Adapters.ViewHolder.Listings
{
    public class ProjectViewHolder : ListingViewHolder<
                                         ProjectElementViewModel,
                                         XrayCore.Core.Domain.Project>
    {
        private readonly TextView Description;

        private readonly ImageView Icon;

        private readonly TextView Title;

        private readonly ImageView FavoriteIcon;

        private EventHandler<int> favoriteClick;

        /// <summary>
        /// Duplicate handlers are skipped in the same way as the base OnClick event; this event
        /// fires from the favourite icon's own click, whatever IsClickable says.
        /// </summary>
        public event EventHandler<int> FavoriteClick
        {
            add
            {
                if (favoriteClick == null || !favoriteClick.GetInvocationList().Contains(value))
                {
                    favoriteClick += value;
                }
            }
            remove => favoriteClick -= value;
        }

        public ProjectViewHolder(View rootView) : base(rootView)
        {
            Icon = rootView.FindViewById<ImageView>(2131230952);

            Title = rootView.FindViewById<TextView>(2131230956);

            Description = rootView.FindViewById<TextView>(2131230955);

            FavoriteIcon = rootView.FindViewById<ImageView>(2131230951);

            FavoriteIcon.Click += (sender, args) => { favoriteClick?.Invoke(sender, AdapterPosition); };
        }


        public override void BindToModel(ProjectElementViewModel viewModel)
        {
            base.BindToModel(viewModel);

            Title.Text = viewModel.Title;

            Description.Text = viewModel.Description;

            // Both branches first set the same drawable, so a recycled row never keeps the
            // previous project's image; when a URL is set, that drawable is also passed to
            // LoadFromURL together with the current activity.
            if (ViewModel.IconURL == null)
            {
                Icon.SetImageResource(2131165381);
            }
            else
            {
                Icon.SetImageResource(2131165381);

                var drawable = RootView.Context.Resources.GetDrawable(2131165381, null);

                Icon.LoadFromURL(CrossCurrentActivity.Current.Activity, viewModel.IconURL, drawable, false);
            }

            // Returning early skips UpdateFavoriteIcon, which leaves the icon hidden and its image
            // untouched.
            if (ViewModel.IgnoreFavorite)
            {
                FavoriteIcon.Visibility = ViewStates.Gone;

                return;
            }

            FavoriteIcon.Visibility = ViewStates.Visible;

            UpdateFavoriteIcon();
        }

        public override void UnBindFromModel()
        {
            base.UnBindFromModel();
        }

        protected override void OnViewModelProprtyChange(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ProjectElementViewModel.IsFavorite):
                    UpdateFavoriteIcon();

                    break;
            }
        }

        private void UpdateFavoriteIcon()
        {
            // The guard is repeated here because IsFavorite change notifications call this method
            // directly, not through BindToModel.
            if (ViewModel.IgnoreFavorite)
            {
                return;
            }

            // IsFavorite picks one of two drawables, and the test plan and test execution rows use
            // the same pair.
            var drawableId = ViewModel.IsFavorite
                                 ? 2131165361
                                 : 2131165367;

            var drawable = ContextCompat.GetDrawable(FavoriteIcon.Context, drawableId);

            FavoriteIcon.SetImageDrawable(drawable);
        }

        protected override void SetAlpha(float alpha)
        {
            Icon.Alpha = alpha;

            Title.Alpha = alpha;

            Description.Alpha = alpha;
        }
    }
}
