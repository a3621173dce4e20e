/*
 * Runs the sign-in screen that collects a server endpoint and hands it to a LoginViewModel
 * resolved from the Autofac container. OnCreate inflates the layout, caches the widgets and copies
 * the view model's texts into them. After that, view-model property changes flow back into the
 * widgets through OnPropertyChanged. User input flows the other way: typing, the Connect button
 * and keyboard actions call the view model's commands. When the view model raises ShowHomeScreen,
 * the activity starts the main tab screen and closes itself.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.Design.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Autofac;
using Xray.Droid.Extensions;
using Xray.Droid.Services.Implementations.Business.Authentication;
using Xray.Droid.UI.Activities.Base;
using XrayCore;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.ViewModels.Login;

namespace Xray.Droid.UI.Activities
{
    [Activity(Label = "LoginActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LoginActivity : BaseActivity<LoginViewModel>
    {
        #region Views
        private Button ConnectButton;
        private TextView IconTitle;
        private RelativeLayout InputableContainer;
        private TextView InstanceFieldTitle;
        private TextInputLayout InstanceInputContainer;
        private EditText InstanceInput;
        private ProgressBar ConnectingBar;
        #endregion

        #region Activity Impl
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.signin);
            IconTitle = FindViewById<TextView>(Resource.Id.icontext);
            InputableContainer = FindViewById<RelativeLayout>(Resource.Id.inputcontainer);
            InstanceInputContainer = FindViewById<TextInputLayout>(Resource.Id.xrayInstanceFieldLayout);
            InstanceInput = FindViewById<EditText>(Resource.Id.xrayinstancefield);
            ConnectButton = FindViewById<Button>(Resource.Id.submit);
            ConnectingBar = FindViewById<ProgressBar>(Resource.Id.loginbar);

            // The error text is loaded here but left disabled, so the field shows no error until
            // an InstanceError change turns it on.
            InstanceInput.Text = ViewModel.ServerEndpoint;
            InstanceInputContainer.Hint = ViewModel.ServerEndpointHint;
            InstanceInputContainer.Error = ViewModel.InstanceError;
            InstanceInputContainer.ErrorEnabled = false;
            ConnectButton.Text = ViewModel.SignInText;
            IconTitle.Text = ViewModel.LogoTitle;
        }

        /// <summary>
        /// The result of the OAuth screen started with OAUTH_INTENT_REQUEST_CODE is routed to the
        /// concrete AuthenticationService through TriggerOnFinishedAction; results for any other
        /// request code are left to the base class.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == AuthenticationService.OAUTH_INTENT_REQUEST_CODE)
            {
                var authenticationService = App.Container.Resolve<IAuthenticationService>() as AuthenticationService;
                authenticationService.TriggerOnFinishedAction();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Removes exactly the handlers OnResume adds, so each resume leaves one subscription
            // per event; without this, every resume would stack another and each key action would
            // run the connect command again.
            InstanceInput.FocusChange -= XrayInstanceInputFocusChange;
            InstanceInput.EditorAction -= OnXrayInstanceInputAction;
        }

        protected override void OnResume()
        {
            base.OnResume();
            InstanceInput.FocusChange += XrayInstanceInputFocusChange;
            InstanceInput.EditorAction += OnXrayInstanceInputAction;
        }

        /// <summary>
        /// Maps view-model property names to widget updates; names with no case, including
        /// ServerEndpoint, change nothing on screen.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ServerEndpoint":

                    break;
                case "ServerEndpointHint":
                    InstanceInputContainer.Hint = ViewModel.ServerEndpointHint;
                    break;

                case "InstanceError":
                    InstanceInputContainer.Error = ViewModel.InstanceError;
                    // Turning ErrorEnabled on here is what first makes the error visible, since
                    // OnCreate leaves it off.
                    InstanceInputContainer.ErrorEnabled = true;
                    InstanceInput.InputRequestFocus(this);
                    break;

                case "LogoTitle":
                    IconTitle.Text = ViewModel.LogoTitle;
                    break;

                case "SignInText":
                    ConnectButton.Text = ViewModel.SignInText;
                    break;

                case "IsBusy":
                    // While busy, the progress bar replaces the input area; Gone also removes the
                    // inputs from layout, so they cannot be tapped mid-connect.
                    if (ViewModel.IsBusy)
                    {
                        ConnectingBar.Visibility = ViewStates.Visible;
                        InputableContainer.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        ConnectingBar.Visibility = ViewStates.Gone;
                        InputableContainer.Visibility = ViewStates.Visible;
                    }
                    break;

                default:
                    break;
            }
        }

        #endregion

        protected override void SetBindings()
        {
            base.SetBindings();
            // Each subscription here has a matching removal in CleanupBindings; adding a handler
            // in one method without removing it in the other would leave it attached to the view
            // model.
            ViewModel.ShowHomeScreen += NavigationShowHomeScreen;
            ViewModel.ConnectCommand.CanExecuteChanged += OnCanLoginChange;
            InstanceInput.AfterTextChanged += OnInstanceInput;
            ConnectButton.Click += OnSignInClick;
        }

        protected override void CleanupBindings()
        {
            base.CleanupBindings();
            ViewModel.ShowHomeScreen -= NavigationShowHomeScreen;
            ViewModel.ConnectCommand.CanExecuteChanged -= OnCanLoginChange;
            InstanceInput.AfterTextChanged -= OnInstanceInput;
            ConnectButton.Click -= OnSignInClick;
        }

        protected override LoginViewModel CreateViewModel() => App.Container.Resolve<LoginViewModel>();

        void NavigationShowHomeScreen(object sender, EventArgs e)
        {
            var homeIntent = new Intent(this, typeof(AppMainTabActivity));
            StartActivity(homeIntent);
            // Finish removes the login screen, so pressing back on the home screen does not return
            // here.
            Finish();
        }

        void OnInstanceInput(object sender, AfterTextChangedEventArgs e)
        {
            var text = (sender as EditText).Text;
            // Every edit pushes the trimmed text, so "  host  " reaches the view model as "host".
            ViewModel.SetServerEndpointCommand.Execute(text.Trim());
        }

        void XrayInstanceInputFocusChange(object sender, global::Android.Views.View.FocusChangeEventArgs e)
        {
        }

        void OnSignInClick(object sender, EventArgs e) => ViewModel.ConnectCommand.Execute();

        void OnXrayInstanceInputAction(object sender, TextView.EditorActionEventArgs editorEvent)
        {
            var sendingEditText = sender as EditText;
            var imeAction = editorEvent.ActionId;

            // Only these four keyboard actions submit; any other action id is ignored and the
            // keyboard stays open.
            if (imeAction == ImeAction.Search ||
               imeAction == ImeAction.Next ||
               imeAction == ImeAction.Done ||
               imeAction == ImeAction.Send)
            {
                // The keyboard is dismissed before connecting so it does not cover the progress
                // bar that IsBusy shows.
                sendingEditText.DismissInput();
                ViewModel.ConnectCommand.Execute();
            }
        }

        void OnCanLoginChange(object sender, EventArgs e)
        {
            // The button's enabled state mirrors CanExecute each time the command reports a
            // change.
            ConnectButton.Enabled = ViewModel.ConnectCommand.CanExecute();
        }
    }
}
