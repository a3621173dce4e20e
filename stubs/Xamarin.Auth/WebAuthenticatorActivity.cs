// Stand-in for Xamarin.Auth WebAuthenticatorActivity: the screen where the user signs in on the server's authorize page and allows access.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Text;
using Android.Widget;

namespace Xamarin.Auth
{
    /// <summary>
    /// Shows the authorize page's form as a user name field, a password field and an Allow
    /// button. Every page loaded or redirected to is reported to the authenticator's
    /// OnPageLoaded; a redirect to its callback ends the screen's part (the app closes it once
    /// the authenticator completes).
    /// </summary>
    public class WebAuthenticatorActivity : Activity
    {
        public const string StateKey = "Xamarin.Auth.WebAuthenticatorActivity.StateKey";

        public const int UsernameViewId = 0x0102F001;
        public const int PasswordViewId = 0x0102F002;
        public const int AllowButtonId = 0x0102F003;
        public const int MessageViewId = 0x0102F004;

        static readonly Dictionary<string, WebAuthenticator> authenticators = new Dictionary<string, WebAuthenticator>();

        WebAuthenticator authenticator;
        HttpClient client;
        Uri pageUri;
        HtmlForm form;
        EditText username;
        EditText password;
        Button allow;
        TextView message;

        /// <summary>
        /// Keeps the authenticator until a screen started with the returned key takes it.
        /// </summary>
        internal static string Register(WebAuthenticator authenticator)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (authenticators)
                authenticators[key] = authenticator;
            return key;
        }

        /// <summary>
        /// Unlike Xamarin.Auth, which shows the server's pages in a WebView, this stub fetches them
        /// with HttpClient, follows redirects itself and turns the first HTML form into a user name
        /// field, a password field and an Allow button, so no script runs and the page's own layout
        /// is never shown.
        /// </summary>
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            lock (authenticators)
                authenticators.Remove(Intent.GetStringExtra(StateKey), out authenticator);

            username = new EditText(this) { Id = UsernameViewId, Hint = "Username" };
            password = new EditText(this) { Id = PasswordViewId, Hint = "Password", InputType = InputTypes.ClassText | InputTypes.TextVariationPassword };
            allow = new Button(this) { Id = AllowButtonId, Text = "Allow", Enabled = false };
            message = new TextView(this) { Id = MessageViewId, Text = "Loading…" };
            allow.Click += async (sender, e) => await SubmitAsync();
            var layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            layout.AddView(username);
            layout.AddView(password);
            layout.AddView(allow);
            layout.AddView(message);
            SetContentView(layout);

            client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
            // Errors go to the message line here, while Xamarin.Auth shows them in an alert
            // dialog.
            authenticator.Error += (sender, e) =>
            {
                if (authenticator.ShowErrors)
                    RunOnUiThread(() => message.Text = e.Message);
            };

            try
            {
                var url = await authenticator.GetInitialUrlAsync();
                await LoadAsync(new HttpRequestMessage(HttpMethod.Get, url));
            }
            catch (Exception ex)
            {
                authenticator.OnError(ex);
            }
        }

        /// <summary>
        /// Back cancels the sign-in; the app closes the screen when the authenticator completes.
        /// </summary>
        public override void OnBackPressed()
        {
            // Nothing here subscribes to Completed, so this stub never sets a result or finishes
            // itself; Xamarin.Auth's screen finishes once the authenticator completes.
            authenticator.OnCancelled();
        }

        async Task SubmitAsync()
        {
            if (form == null)
                return;
            var values = new List<KeyValuePair<string, string>>();
            bool userSet = false, passwordSet = false;
            foreach (var field in form.Fields.Where(f => f.Name != null))
            {
                switch (field.Type)
                {
                    case "submit":
                    case "button":
                    case "image":
                    case "reset":
                        break;
                    case "password":
                        values.Add(new KeyValuePair<string, string>(field.Name, passwordSet ? field.Value : password.Text));
                        passwordSet = true;
                        break;
                    case "text":
                    case "email":
                        values.Add(new KeyValuePair<string, string>(field.Name, userSet ? field.Value : username.Text));
                        userSet = true;
                        break;
                    case "checkbox":
                    case "radio":
                        if (field.Checked)
                            values.Add(new KeyValuePair<string, string>(field.Name, field.Value));
                        break;
                    default:
                        values.Add(new KeyValuePair<string, string>(field.Name, field.Value));
                        break;
                }
            }
            // The named submit button labelled "Allow" (or else the first named one) is sent as
            // the button pressed.
            var submits = form.Fields.Where(f => f.Type == "submit" && f.Name != null).ToList();
            var pressed = submits.FirstOrDefault(f => string.Equals(f.Value, "Allow", StringComparison.OrdinalIgnoreCase)) ?? submits.FirstOrDefault();
            if (pressed != null)
                values.Add(new KeyValuePair<string, string>(pressed.Name, pressed.Value));

            var action = new Uri(pageUri, form.Action);
            HttpRequestMessage request;
            if (string.Equals(form.Method, "get", StringComparison.OrdinalIgnoreCase))
            {
                var query = string.Join("&", values.Select(v => WebUtilities.EncodeString(v.Key) + "=" + WebUtilities.EncodeString(v.Value)));
                request = new HttpRequestMessage(HttpMethod.Get, new UriBuilder(action) { Query = query }.Uri);
            }
            else
            {
                request = new HttpRequestMessage(HttpMethod.Post, action) { Content = new FormUrlEncodedContent(values) };
            }

            allow.Enabled = false;
            message.Text = "Signing in…";
            try
            {
                await LoadAsync(request);
            }
            catch (Exception ex)
            {
                authenticator.OnError(ex);
            }
        }

        /// <summary>
        /// Sends the request and follows redirects by hand until a page comes back or the
        /// callback is reached.
        /// </summary>
        async Task LoadAsync(HttpRequestMessage request)
        {
            while (true)
            {
                var uri = request.RequestUri;
                using (var response = await client.SendAsync(request))
                {
                    var status = (int)response.StatusCode;
                    if (status >= 300 && status < 400 && response.Headers.Location != null)
                    {
                        var location = new Uri(uri, response.Headers.Location);
                        authenticator.OnPageLoaded(location);
                        if (IsCallback(location))
                            return;
                        request = new HttpRequestMessage(HttpMethod.Get, location);
                        continue;
                    }

                    var html = await response.Content.ReadAsStringAsync();
                    authenticator.OnPageLoaded(uri);
                    if (IsCallback(uri))
                        return;
                    pageUri = uri;
                    form = HtmlForm.Parse(html);
                    var error = HtmlForm.ErrorText(html);
                    if (string.IsNullOrEmpty(error) && !response.IsSuccessStatusCode)
                        error = $"{status} {response.ReasonPhrase}";
                    else if (string.IsNullOrEmpty(error) && form == null)
                        error = "The page holds no sign-in form.";
                    message.Text = error ?? "";
                    allow.Enabled = form != null;
                    return;
                }
            }
        }

        bool IsCallback(Uri uri)
        {
            var callback = authenticator.CallbackUrl;
            return callback != null && uri.Authority == callback.Authority && uri.AbsolutePath == callback.AbsolutePath;
        }
    }
}
