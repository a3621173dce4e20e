/*
 * Builds the user profile screen from its view model: OnCreateView inflates the layout, caches the
 * child views in fields, copies the title, name and email into them, loads the user picture and
 * labels the three option rows. SetBindings then wires the row clicks and two view model events to
 * handlers, and CleanupBindings removes the same handlers. SetBindings and OnPropertyChanged use
 * the cached fields, so they need OnCreateView to have run first. Every click handler and both
 * view model event handlers build and show the same modal alert dialog.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Constraints;
using Android.Text;
using Android.Views;
using Android.Widget;
using Autofac;
using FFImageLoading.Transformations;
using System;
using System.ComponentModel;
using System.IO;
using Xray.Droid.Extensions;
using Xray.Droid.UI.Activities;
using Xray.Droid.UI.Fragments.Base;
using XrayCore;
using XrayCore.Extensions;
using XrayCore.ViewModels.Tabs.TabEntry;

namespace Xray.Droid.UI.Fragments
{
	public class UserProfileFragment : BaseFragment<UserProfileViewModel>
	{
		TextView ActivityTitle;
		RelativeLayout RateUsOption;
		RelativeLayout SendFeedbackOption;
		RelativeLayout SignOutOption;
		RelativeLayout UserDetailsView;
		TextView UserEmail;
		ImageView UserIcon;
		TextView Username;

		/// <summary>
		/// When no view model is passed in, one is resolved from the Autofac container held by App.
		/// </summary>
		public UserProfileFragment(UserProfileViewModel viewModel) : base(viewModel ?? App.Container.Resolve<UserProfileViewModel>())
        {
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Passing false for attachToRoot lets the container supply layout params without
			// adding the view, since the fragment host attaches the returned view itself. If the
			// layout's root is not a LinearLayout, the as-cast yields null and the next line
			// throws a NullReferenceException.
			LinearLayout rootView = inflater.Inflate(Resource.Layout.fragment_user_profile, container, false) as LinearLayout;

			this.ActivityTitle = rootView.FindViewById<TextView>(Resource.Id.activity_title);
			this.UserIcon = rootView.FindViewById<ImageView>(Resource.Id.icon);
			this.Username = rootView.FindViewById<TextView>(Resource.Id.username);
			this.UserEmail = rootView.FindViewById<TextView>(Resource.Id.useremail);
			this.UserDetailsView = rootView.FindViewById<RelativeLayout>(Resource.Id.user_detail_view);
			this.SendFeedbackOption = rootView.FindViewById<RelativeLayout>(Resource.Id.send_feedback_view);
			this.RateUsOption = rootView.FindViewById<RelativeLayout>(Resource.Id.rate_us_view);
			this.SignOutOption = rootView.FindViewById<RelativeLayout>(Resource.Id.sign_out_option);

			this.ActivityTitle.Text = ViewModel.Title;
			this.Username.Text = ViewModel.Username;
			this.UserEmail.Text = ViewModel.UserEmail;

			// Needs UserIcon to be set, so it has to come after the lookups above.
			RefreshDrawables();

			this.SetUpViewOption(this.SendFeedbackOption, this.ViewModel.SendFeedbackOptionText, false);
			this.SetUpViewOption(this.RateUsOption, this.ViewModel.RateUsOptionText, false);
			this.SetUpViewOption(this.SignOutOption, this.ViewModel.SignOutOptionText, false);

			return rootView;
		}

		/// <summary>
		/// Also called from OnPropertyChanged when UserPicURL changes, so it reloads the picture on
		/// each change. It uses this.Activity, so the fragment must be attached when it runs.
		/// </summary>
		private void RefreshDrawables()
		{
			// The null theme argument means the drawable is resolved without applying a theme.
			Drawable userDrawable = base.Resources.GetDrawable(Resource.Drawable.ic_user, null);
			this.UserIcon.LoadFromURL(this.Activity.Application.BaseContext, this.ViewModel.UserPicURL, userDrawable, false);
		}

		/// <summary>
		/// Each option row is its own copy of a shared layout whose children reuse the ids
		/// circle_image and title. Searching inside optionView rather than rootView is what picks
		/// that row's own label.
		/// </summary>
		private void SetUpViewOption(RelativeLayout optionView, string title, bool toggleViewEnable)
		{
			ImageView imageView = optionView.FindViewById<ImageView>(Resource.Id.circle_image);
			TextView textView = optionView.FindViewById<TextView>(Resource.Id.title);
			textView.Text = title;
		}

        protected override void SetBindings()
        {
            base.SetBindings();
			// Each += adds a new subscription, so calling SetBindings twice without
			// CleanupBindings in between makes every handler run twice.
			this.UserDetailsView.Click += this.OnUserDetailsClick;
			this.SendFeedbackOption.Click += this.OnSendFeedbackClick;
			this.RateUsOption.Click += this.OnRateUsClick;
			this.SignOutOption.Click += this.OnSignOutClick;

			this.ViewModel.ShowLoginScreen += this.ShowLoginScreen;
			this.ViewModel.SwitchAccount += this.ShowProfile;
		}

		/// <summary>
		/// The removals use the same method groups as SetBindings, and delegate equality makes each
		/// -= remove the matching subscription. Without them, the view model's events would keep
		/// this fragment referenced after its view is gone.
		/// </summary>
		protected override void CleanupBindings()
		{
			base.CleanupBindings();

			this.UserDetailsView.Click -= this.OnUserDetailsClick;
			this.SendFeedbackOption.Click -= this.OnSendFeedbackClick;
			this.RateUsOption.Click -= this.OnRateUsClick;
			this.SignOutOption.Click -= this.OnSignOutClick;

			this.ViewModel.ShowLoginScreen -= this.ShowLoginScreen;
			this.ViewModel.SwitchAccount -= this.ShowProfile;
		}

		/// <summary>
		/// Matches on nameof strings, so renaming a view model property keeps these cases in step.
		/// Only the property that changed is copied into its view, and a picture URL change reloads
		/// the image.
		/// </summary>
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
			switch (e.PropertyName)
			{
				case nameof(this.ViewModel.IsBusy):

					break;

				case nameof(this.ViewModel.Username):
					this.Username.Text = this.ViewModel.Username;
					break;

				case nameof(this.ViewModel.UserEmail):
					this.UserEmail.Text = ViewModel.UserEmail;
					break;

				case nameof(this.ViewModel.UserPicURL):
					this.RefreshDrawables();
					break;

				case nameof(this.ViewModel.SendFeedbackOptionText):
					break;

				case nameof(this.ViewModel.RateUsOptionText):
					break;

				case nameof(this.ViewModel.SignOutOptionText):
					break;
			}
		}

		private void OnUserDetailsClick(object sender, EventArgs args)
		{
			// Cancelable is set to false on the builder and again on the built dialog below.
			// Together with SetCanceledOnTouchOutside(false), this means the back key and taps
			// outside do not close it. Only the positive button does, by casting the dialog it
			// receives and calling Dismiss.
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}

		/// <summary>
		/// Builds the same non-cancelable dialog as the other handlers. It is not among the
		/// handlers attached in SetBindings.
		/// </summary>
		private void OnPushNotificationClick(object sender, EventArgs args)
		{
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}
		private void OnRateUsClick(object sender, EventArgs args)
		{
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}

		private void OnSendFeedbackClick(object sender, EventArgs args)
		{
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}

		private void OnSignOutClick(object sender, EventArgs args)
		{
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}

		/// <summary>
		/// Runs when the view model raises ShowLoginScreen, not on a view click. It shows the same
		/// single-button dialog.
		/// </summary>
		private void ShowLoginScreen(object sender, EventArgs args)
		{
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}

		/// <summary>
		/// Subscribed to the view model's SwitchAccount event in SetBindings. It shows the same
		/// dialog, which closes only through its button.
		/// </summary>
		private void ShowProfile(object sender, EventArgs args)
		{
			var alert = new Android.App.AlertDialog.Builder(this.Activity).SetTitle("Error")
				.SetMessage("Not yet implemented")
				.SetPositiveButton("Ok", (EventHandler<DialogClickEventArgs>)delegate (object mDialog, DialogClickEventArgs s)
				{
					(mDialog as Android.App.Dialog).Dismiss();
				}).SetCancelable(false).Create();

			alert.SetCancelable(false);
			alert.SetCanceledOnTouchOutside(false);

			alert.Show();
		}
	}
}
