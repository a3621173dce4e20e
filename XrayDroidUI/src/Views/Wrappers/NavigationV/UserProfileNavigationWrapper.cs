/*
 * Drives the user-profile header of a navigation drawer. OnCreate looks up the header views, fills
 * them from the view model and then asks the view model to refresh the user data, and later
 * property changes update the matching text or picture. Option clicks are forwarded to view-model
 * commands, and BindToViewModel/UnbindFromViewModel attach and detach these handlers together with
 * the view-model events. Those events lead to navigation: the login screen, the store rating page,
 * an environment picker dialog, or an activity restart.
 */
using Android.App;
using Android.Support.Design.Widget;
using Xray.Droid.UI.Dialogs.BottomSheet;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;
using XrayCore.ViewModels.Tabs.TabEntry;
using System;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Object = Java.Lang.Object;
using Android.Graphics;
using Android.Net;
using Android.Content;
using Android.Content.PM;
using Xray.Droid.Extensions;
using Android.Runtime;
using Xray.Droid.UI.Activities;

namespace Xray.Droid.UI.Views.Wrappers.NavigationV
{
    public class UserProfileNavigationWrapper : BaseNavigationViewWrapper<UserProfileViewModel>
    {
        private RelativeLayout rootView;
        private RelativeLayout UserInfo;
        private ImageView UserIcon;
        private TextView UserName;
        private TextView UserEmail;
        private TextView XrayVersion;
        private TextView JiraInstance;
        private XrayOptionLayout showAboutOption;
        private XrayOptionLayout showSupportOption;
        private XrayOptionLayout showTermsOption;
        private XrayOptionLayout sendFeedbackOption;
        private XrayOptionLayout rateUsOption;
        private XrayOptionLayout signOutOption;
        private TextView AppName;
        /// <summary>
        /// Set by casting the host activity in the constructor; the support fragment manager it
        /// exposes is needed to show the picker dialog, and a host that is not a FragmentActivity
        /// makes the cast throw.
        /// </summary>
        private FragmentActivity myContext;
        /// <summary>
        /// Kept in a field so the dialog's dismiss callback can unsubscribe OnInstancePick from
        /// this same instance.
        /// </summary>
        private JiraInstancePickerDialog jiraInstancePickerDialog;

        public UserProfileNavigationWrapper(Activity hostActivity, NavigationView navView, UserProfileViewModel viewModel) : base(hostActivity, navView, viewModel)
        {
            myContext = (FragmentActivity) hostActivity;
        }

        /// <summary>
        /// Base setup runs first, then every view is found before any text is assigned; the
        /// user-data refresh is requested last, so its property changes land on views that already
        /// exist.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            // Every other view is looked up inside this header rather than the whole navigation
            // view.
            rootView = NavigationView.FindViewById<RelativeLayout>(Resource.Id.userProfileHeader);
            UserInfo = rootView.FindViewById<RelativeLayout>(Resource.Id.UserInfoArea);
            UserIcon = rootView.FindViewById<ImageView>(Resource.Id.UserIcon);
            UserName = rootView.FindViewById<TextView>(Resource.Id.UserName);
            UserEmail = rootView.FindViewById<TextView>(Resource.Id.UserEmail);
            XrayVersion = rootView.FindViewById<TextView>(Resource.Id.XrayVersion);
            JiraInstance = rootView.FindViewById<TextView>(Resource.Id.JiraInstance);
            showAboutOption = rootView.FindViewById<XrayOptionLayout>(Resource.Id.AboutAndSupportButton);
            showTermsOption = rootView.FindViewById<XrayOptionLayout>(Resource.Id.TermsOfUseAndSupport);
            showSupportOption = rootView.FindViewById<XrayOptionLayout>(Resource.Id.UserMenuWillSupport);
            sendFeedbackOption = rootView.FindViewById<XrayOptionLayout>(Resource.Id.SendFeedbackOption);
            rateUsOption = rootView.FindViewById<XrayOptionLayout>(Resource.Id.RateUsOption);
            signOutOption = rootView.FindViewById<XrayOptionLayout>(Resource.Id.SignOutOption);
            AppName = rootView.FindViewById<TextView>(Resource.Id.XrayAppVersion);
            UserName.Text = ViewModel.Username;
            UserEmail.Text = ViewModel.UserEmail;
            XrayVersion.Text = ViewModel.EnvironmentTypeText;
            JiraInstance.Text = ViewModel.EnvironmentHostText;
            showAboutOption.Message = ViewModel.ShowAboutOptionText;
            showTermsOption.Message = ViewModel.ShowTermsOptionText;
            showSupportOption.Message = ViewModel.ShowSupportOptionText;
            sendFeedbackOption.Message = ViewModel.SendFeedbackOptionText;
            rateUsOption.Message = ViewModel.RateUsOptionText;
            signOutOption.Message = ViewModel.SignOutOptionText;
            AppName.Text = ViewModel.ApplicationVersionText;
            ViewModel.UpdateUserDataCommand.Execute();
        }

        /// <summary>
        /// The picture is reloaded on each resume as well as on every UserPicURL change, with
        /// ic_user passed as the drawable argument.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            UserIcon.LoadFromURL(ViewModel.UserPicURL, Resource.Drawable.ic_user);
        }

        /// <summary>
        /// Every subscription here must be mirrored in UnbindFromViewModel, or handlers would pile
        /// up across bind cycles.
        /// </summary>
        protected override void BindToViewModel()
        {
            base.BindToViewModel();
            ViewModel.ShowLoginScreen += OnShowLoginScreen;
            ViewModel.ShowAppRating += OnShowAppRating;
            ViewModel.SwitchAccount += OnShowSwitchAccount;
            ViewModel.ShowAppRestart += OnShowAppRestart;
            showAboutOption.Click += OnShowAboutOptionClick;
            showTermsOption.Click += OnShowTermsOptionClick;
            showSupportOption.Click += OnShowSupportOptionClick;
            sendFeedbackOption.Click += OnSendFeedbackOptionClick;
            rateUsOption.Click += OnRateUsOptionClick;
            signOutOption.Click += OnSignOutClick;
            UserInfo.Click += OnUserInfoClick;
        }

        protected override void UnbindFromViewModel()
        {
            base.UnbindFromViewModel();
            ViewModel.ShowLoginScreen -= OnShowLoginScreen;
            ViewModel.ShowAppRating -= OnShowAppRating;
            ViewModel.SwitchAccount -= OnShowSwitchAccount;
            ViewModel.ShowAppRestart -= OnShowAppRestart;
            showAboutOption.Click -= OnShowAboutOptionClick;
            showTermsOption.Click -= OnShowTermsOptionClick;
            showSupportOption.Click -= OnShowSupportOptionClick;
            sendFeedbackOption.Click -= OnSendFeedbackOptionClick;
            rateUsOption.Click -= OnRateUsOptionClick;
            signOutOption.Click -= OnSignOutClick;
            UserInfo.Click -= OnUserInfoClick;
        }

        /// <summary>
        /// Only these five properties are handled; the option labels and the app-version text are
        /// set once in OnCreate and are not refreshed.
        /// </summary>
        protected override void OnPropertyChange(object sender, System.ComponentModel.PropertyChangedEventArgs changeArgs)
        {
            base.OnPropertyChange(sender, changeArgs);
            switch (changeArgs.PropertyName)
            {
                case nameof(ViewModel.UserPicURL):
                    UserIcon.LoadFromURL(ViewModel.UserPicURL, Resource.Drawable.ic_user);
                    break;
                case nameof(ViewModel.Username):
                    UserName.Text = ViewModel.Username;
                    break;
                case nameof(ViewModel.UserEmail):
                    UserEmail.Text = ViewModel.UserEmail;
                    break;
                case nameof(ViewModel.EnvironmentTypeText):
                    XrayVersion.Text = ViewModel.EnvironmentTypeText;
                    break;
                case nameof(ViewModel.EnvironmentHostText):
                    JiraInstance.Text = ViewModel.EnvironmentHostText;
                    break;
            }
        }

        public void OnUserInfoClick(object sender, System.EventArgs e)
        {
            ViewModel.ShowEnvironmentListCommand.Execute();
        }

        /// <summary>
        /// NewJira runs the add-account command and ignores the picked environment; OtherJira
        /// switches to the picked environment; any other type does nothing.
        /// </summary>
        private void OnInstancePick(object sender, InstanceClickEvent clickEvent)
        {
            JiraEnvironment pickedEnvironment = clickEvent.PickedEnvironment;
            switch (clickEvent.EnvType)
            {
                case InstanceClickEvent.EnvironmentType.NewJira:
                    ViewModel.AddNewAccountCommand.Execute();
                    break;
                case InstanceClickEvent.EnvironmentType.OtherJira:
                    ViewModel.SwitchEnvironmentCommand.Execute(pickedEnvironment);
                    break;
                default:
                    break;
            }
        }

        public void OnShowAboutOptionClick(object sender, EventArgs e)
        {
            ViewModel.ShowAboutCommand.Execute();
        }

        public void OnShowTermsOptionClick(object sender, EventArgs e)
        {
            ViewModel.ShowTermsCommand.Execute();
        }

        public void OnShowSupportOptionClick(object sender, EventArgs e)
        {
            ViewModel.ShowSupportCommand.Execute();
        }

        public void OnSendFeedbackOptionClick(object sender, EventArgs e)
        {
            ViewModel.SendFeedbackCommand.Execute();
        }

        public void OnRateUsOptionClick(object sender, EventArgs e)
        {
            ViewModel.SendRateUsCommand.Execute();
        }

        public void OnSignOutClick(object sender, EventArgs e)
        {
            ViewModel.SignOutCommand.Execute();
        }

        /// <summary>
        /// A fresh dialog is built for each request, its environment list is cleared and then
        /// refilled from the view model, and the pick handler is removed again when the dialog is
        /// dismissed.
        /// </summary>
        private void OnShowSwitchAccount(object sender, EventArgs e)
        {
            jiraInstancePickerDialog = new JiraInstancePickerDialog("Connect to different jira", dialog =>
            {
                jiraInstancePickerDialog.InstancePick -= OnInstancePick;
            });
            jiraInstancePickerDialog.ClearEnvironments().AddEnvironemnt(ViewModel.AllAvaliableEnvironments);
            jiraInstancePickerDialog.InstancePick += OnInstancePick;
            jiraInstancePickerDialog.Show(myContext.SupportFragmentManager, "JiraInstancePicker");
        }

        /// <summary>
        /// Restarts by finishing the host and launching it again with the same intent that started
        /// it.
        /// </summary>
        private void OnShowAppRestart(object sender, EventArgs e)
        {
            var intent = HostActivity.Intent;
            HostActivity.Finish();
            HostActivity.StartActivity(intent);
        }

        private void OnShowLoginScreen(object sender, EventArgs e)
        {
            var intent = new Intent(HostActivity, typeof(LoginActivity));
            // NewTask with ClearTask empties the current task, so back navigation cannot return to
            // the signed-in screens once the login activity is shown.
            const ActivityFlags mask = ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.ClearTask;
            intent.SetFlags(mask);
            HostActivity.StartActivity(intent);
        }

        private void OnShowAppRating(object sender, EventArgs e)
        {
            bool marketFound = false;
            try
            {
                var uri = Android.Net.Uri.Parse("market://details?id=" + HostActivity.PackageName);
                var intent = new Intent(Intent.ActionView, uri);
                var otherApps = HostActivity.PackageManager.QueryIntentActivities(intent, 0);
                foreach(var app in otherApps)
                {
                    if(app.ActivityInfo.PackageName.Equals("com.android.vending"))
                    {
                        var flagAndroidMarketActivity = new ComponentName(
                            app.ActivityInfo.ApplicationInfo.PackageName, app.ActivityInfo.Name);
                        intent.AddFlags(ActivityFlags.NewTask);
                        intent.AddFlags(ActivityFlags.ResetTaskIfNeeded);
                        intent.AddFlags(ActivityFlags.ClearTop);
                        intent.SetComponent(flagAndroidMarketActivity);
                        marketFound = true;
                        break;
                    }
                }
                if(marketFound)
                {
                    HostActivity.StartActivity(intent);
                }
                else
                {
                    // Thrown on purpose, so "no store app found" ends up in the same fallback as a
                    // failed start.
                    throw new ActivityNotFoundException();
                }
            }
            catch(ActivityNotFoundException)
            {
                // Fallback path: opens the Play Store web page for this package with a plain view
                // intent.
                var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + HostActivity.PackageName);
                var intent = new Intent(Intent.ActionView, uri);
                HostActivity.StartActivity(intent);
            }
        }
    }
}
