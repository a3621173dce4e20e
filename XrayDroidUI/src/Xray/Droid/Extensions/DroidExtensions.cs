/*
 * Static extension helpers for the Android UI layer. They cover list and sequence utilities,
 * HTML-to-spanned text, delayed or fragment-checked UI-thread posting, colour filters, keyboard
 * dismissal, view height estimation and bottom navigation tweaks. The image loaders form a chain
 * of overloads that end in one method. That method reconfigures the shared FFImageLoading
 * ImageService with an HttpClient built on the nested AuthenticationClientHandler, so each image
 * request carries a header from the IAuthenticationService resolved from App.Container. The HTML
 * helpers pick the FromHtml overload by API level. The colour helpers that take a resource ID read
 * it as a string and parse it as a hex colour.
 */
#nullable enable

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.Graphics.Drawable;
using Android.Support.V4.View;
using Android.Support.V7.Widget;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Config;
using FFImageLoading.Svg.Platform;
using FFImageLoading.Transformations;
using Java.Lang;
using Java.Lang.Reflect;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using XrayCore;
using XrayCore.Core.Services.Interface.Business;
using XrayCore.Core.Services.Interface.Business.Authentication;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Tabs.ListViewModel;
using Exception = System.Exception;
using Object = Java.Lang.Object;

namespace Xray.Droid.Extensions
{
	public static class DroidExtensions
	{
		/// <summary>
		/// Shows a modal alert. Cancelable and cancel-on-touch-outside are both off, so only the Ok
		/// button closes it.
		/// </summary>
		public static void UnimplementedDialog(Context context)
		{
			Dialog dialog = new AlertDialog.Builder(context)
				.SetTitle("Error")
				.SetMessage("Action Not Implemented")
				.SetPositiveButton("Ok", (me, arts) => {
					(me as Dialog)?.Dismiss();
				})
				.SetCancelable(false)
				.Create();
			dialog.SetCanceledOnTouchOutside(false);
			dialog.Show();
		}

		#region LIST EXTENSIONS

		/// <summary>
		/// True only when both lists have the same count and hold the same object at every index.
		/// Because Template is constrained to class, == compares references, so equal but distinct
		/// objects give false. Two empty lists give true.
		/// </summary>
		public static bool Contains<Template>(this IList<Template> me, IList<Template> Right) where Template : class
		{
			bool result = me.Count == Right.Count;

			if (result == false)
				return result;

			for (var i = 0; i < me.Count; i++)
			{
				Template left = me[i];
				Template rigth = Right[i];

				result = left == rigth;

				if (result == false)
					break;
			}

			return result;
		}

		/// <summary>
		/// Returns the zero-based position of the first element the predicate accepts, or -1 when
		/// none matches or the predicate is null. For example, [3, 5, 8] with x &gt; 4 gives 1, and
		/// enumeration stops there.
		/// </summary>
		public static int IndexWhere<Template>(this IEnumerable<Template> me, Func<Template, bool> firstWhere)
		{
			int result = -1;

			var i = 0;
			foreach (var element in me)
			{
				if (firstWhere != null && firstWhere(element))
				{
					result = i;
					break;
				}

				i++;
			}

			return result;
		}

		/// <summary>
		/// Runs the action on each element eagerly and returns the same sequence for chaining. A
		/// null source returns null without iterating, and a null action still walks the whole
		/// sequence.
		/// </summary>
		public static IEnumerable<Template> ForEach<Template>(this IEnumerable<Template> me, Action<Template> action)
		{
			if (me != null)
			{
				foreach (var e in me)
				{
					if (action != null)
						action(e);
				}
			}
			
			return me;
		}

		/// <summary>
		/// Builds nested HTML around the text and converts it through the single-argument AsHtml.
		/// The font tag goes innermost, then bold, italic and underline, all inside a span. For
		/// example, "Hi" with "#FF0000" and bold becomes &lt;span&gt;&lt;b&gt;&lt;font
		/// color='#FF0000' &gt;Hi&lt;/font&gt;&lt;/b&gt;&lt;/span&gt;. The text is inserted as is,
		/// so any markup characters in it are parsed as HTML.
		/// </summary>
		public static ISpanned AsHtml(
			this string text,
			string? textColorHex = null,
			string? fontFamily = null,
			bool bold = false,
			bool itallic = false,
			bool underscored = false,
			bool clearNewLines = false)
		{
			var result = clearNewLines ? text?.Replace("\n", " ") : text;
			var finalTag = string.Empty;

			var colorTag = !(textColorHex is null) ? $"color='{textColorHex}' " : string.Empty;
			finalTag += colorTag;

			var faceTag = !(fontFamily is null) ? $"face='{fontFamily}' " : string.Empty;
			finalTag += faceTag;

			// The font tag is added only when a colour or face was given; with neither, finalTag
			// stays empty and the text is left unwrapped here.
			result = !string.IsNullOrWhiteSpace(finalTag) ? $"<font {finalTag}>{result}</font>" : result;
			result = bold ? $"<b>{result}</b>" : result;
			result = itallic ? $"<i>{result}</i>" : result;
			result = underscored ? $"<u>{result}</u>" : result;

			return ("<span>" + result + "</span>")
				.AsHtml();
		}

		public static ISpanned AsHtml(this string html)
		{
			ISpanned result = null;

			// The flags overload of Html.FromHtml exists from API 24. Older devices use the
			// deprecated one-argument form, whose warning is suppressed here.
			if ((int)Build.VERSION.SdkInt >= 24)
				result = Html.FromHtml(html, FromHtmlOptions.ModeCompact);
			else
#pragma warning disable 618
				result = Html.FromHtml(html);
#pragma warning restore 618
			return result;
		}

		#endregion

		#region Iterator

		/// <summary>
		/// Java-style cursor over an enumerator. HasNext advances the enumerator at most once and
		/// caches the answer, and Next returns Current and clears that cache so the following
		/// HasNext advances again. Calling Next repeatedly without HasNext still works because Next
		/// checks HasNext itself, and past the end it throws InvalidOperationException.
		/// </summary>
		public class Iterator<T>
		{
			private readonly IEnumerator<T> enumerator;
			private bool? hasNext;

			public Iterator(IEnumerable<T> e)
			{
				enumerator = e.GetEnumerator();
			}

			public bool HasNext
			{
				get
				{
					if (!hasNext.HasValue)
					{
						hasNext = enumerator.MoveNext();
					}

					return hasNext.Value;
				}
			}

			public T Next
			{
				get
				{
					if (!HasNext)
					{
						throw new InvalidOperationException();
					}

					hasNext = null;
					return enumerator.Current;
				}
			}
		}

		public static Iterator<T> ToIterator<T>(this IEnumerable<T> me)
		{
			return new Iterator<T>(me);
		}

		/// <summary>
		/// Counts the whole sequence rather than stopping at its first element, so the cost grows
		/// with its length. A null sequence counts as empty.
		/// </summary>
		public static bool IsEmpty<T>(this IEnumerable<T> me)
		{
			int count = me?.Count(element => true) ?? 0;

			return count == 0;
		}

		#endregion

		#region CONTEXT

		/// <summary>
		/// Converts a value in the given unit to pixels using the device display metrics. For
		/// example, 16 dip at density 2.0 gives 32.
		/// </summary>
		public static Single ToPx(this Context me, Single unitValue, ComplexUnitType unitType)
		{
			return TypedValue.ApplyDimension(unitType, unitValue, me.Resources.DisplayMetrics);
		}

		/// <summary>
		/// Posts the action to a Handler on the activity's main looper after the delay in
		/// milliseconds, so it runs on the UI thread even when called from another thread.
		/// </summary>
		public static void RunOnUiThread(this Activity me, long dellay_ms, Action run)
		{
			new Handler(me.MainLooper).PostDelayed(run, dellay_ms);
		}

		/// <summary>
		/// Does nothing when the fragment currently has no activity.
		/// </summary>
		public static void RunOnUiThread(this Android.Support.V4.App.Fragment me, Action run)
		{
			me.Activity?.RunOnUiThread(run);
		}

		/// <summary>
		/// Applies the same activity check, then uses the delayed Activity overload above.
		/// </summary>
		public static void RunOnUiThread(this Android.Support.V4.App.Fragment me, long dellay_ms, Action run)
		{
			var activity = me.Activity;

			if (activity is null) return;
			activity.RunOnUiThread(dellay_ms, run);
		}

		#endregion

		#region SPANNABLE

		/// <summary>
		/// Appends only when the test exists and returns true, and returns the builder so calls can
		/// be chained.
		/// </summary>
		public static SpannableStringBuilder AppendIf(this SpannableStringBuilder builder, string text, Func<bool> test)
		{
			if (test != null && test())
			{
				builder.Append(text);
			}

			return builder;
		}

		#endregion

		#region DRAWABLES

		/// <summary>
		/// Color.ParseColor throws for strings it cannot parse as a colour.
		/// </summary>
		public static void SetColor(this Drawable me, string colorHex)
		{
			me.SetColor(Color.ParseColor(colorHex));
		}

		public static void SetColor(this Drawable me, Color color)
		{
			// Clears any earlier filter before applying SrcAtop, which recolours the drawable's
			// pixels while keeping their alpha.
			me.ClearColorFilter();
			me.SetColorFilter(color, PorterDuff.Mode.SrcAtop);
		}

		#endregion

		#region VIEW

		/// <summary>
		/// Estimates the height the group needs with every child shown. Each child is made visible
		/// while it is measured and then restored, as is the group's own visibility. Nested groups
		/// recurse. A RecyclerView with laid-out children adds its vertical scroll range; otherwise
		/// it adds 70 dip per adapter item, so 5 items at density 2.0 give 140 × 5 = 700 px.
		/// </summary>
		public static int GetFullHeight(this ViewGroup me)
		{
			var width = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			var height = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
			
			me.Measure(width, height);
			var H = 0;
			var mVisibility = me.Visibility;

			me.Visibility = ViewStates.Visible;
			for (var i = 0; i < me.ChildCount; i++)
			{
				View child = me.GetChildAt(i);
				ViewStates cVisibility = child.Visibility;

				child.Visibility = ViewStates.Visible;

				
				if (child is ViewGroup viewGroup)
				{
					if (viewGroup is RecyclerView rView)
					{
						
						var heightOne = 0;
						if (rView.ChildCount > 0)
						{
							heightOne = rView.ComputeVerticalScrollRange();
						}
						else
						{
							var adapter = rView.GetAdapter();
							if (adapter?.ItemCount > 0)
							{
								heightOne = (int)rView.Context.ToPx(70, ComplexUnitType.Dip) * (adapter.ItemCount);
							}
						}

						H += heightOne;
					}
					else
					{
						var heightOne = viewGroup.GetFullHeight();
						H += heightOne;
					}
				}
				else
				{
					// Plain children are measured no wider than the group's width from its last
					// layout.
					var width0 = View.MeasureSpec.MakeMeasureSpec(me.Width, MeasureSpecMode.AtMost);

					child.Measure(width0, 0);
					H += child.MeasuredHeight;
				}

				child.Visibility = cVisibility;
			}

			me.Visibility = mVisibility;
			
			return H;
		}

		#endregion

		#region INPUT

		/// <summary>
		/// Sets the window's soft input mode to AdjustNothing only when focus is granted, so the
		/// keyboard neither resizes nor pans the window.
		/// </summary>
		public static void InputRequestFocus(this View me, Activity activity)
		{
			if (me.RequestFocus())
			{
				activity.Window.SetSoftInputMode(SoftInput.AdjustNothing);

			}
		}

		#endregion

		#region BOTTONBAR

		/// <summary>
		/// Writes the private mShiftingMode field of the menu view through Java reflection. It then
		/// sets label visibility mode 1 on each item view and reapplies that item's checked state,
		/// and finally refreshes the menu. It returns at once if the first child is not a
		/// BottomNavigationMenuView, and any exception, such as the field being absent, is
		/// swallowed.
		/// </summary>
		public static void SetShiftMode(this BottomNavigationView bottomNavigationView, bool enableShiftMode, bool enableItemShiftMode)
		{
			try
			{
				if (!(bottomNavigationView.GetChildAt(0) is Android.Support.Design.Internal.BottomNavigationMenuView menuView)) return;

				var shiftMode = menuView.Class.GetDeclaredField("mShiftingMode");
				shiftMode.Accessible = true;
				shiftMode.SetBoolean(menuView, enableShiftMode);
				shiftMode.Accessible = false;
				shiftMode.Dispose();
				for (var i = 0; i < menuView.ChildCount; i++)
				{
					if (menuView.GetChildAt(i) is Android.Support.Design.Internal.BottomNavigationItemView itemView)
					{
						itemView.SetLabelVisibilityMode(1);
						itemView.SetChecked(itemView.ItemData.IsChecked);
					}
				}
				menuView.UpdateMenuView();
			}
			catch (System.Exception ignored) { }
		}

		/// <summary>
		/// Returns the first checked menu item, or null when none is checked.
		/// </summary>
		public static IMenuItem? GetSelectedItem(this BottomNavigationView me)
		{
			for (var i = 0; i < me.Menu.Size(); i++)
			{
				var item = me.Menu.GetItem(i);
				if (item.IsChecked)
					return item;
			}

			return null;
		}

		#endregion

		#region ImageView

		/// <summary>
		/// The image overloads all narrow to the six-argument form; this one takes the context from
		/// the view itself.
		/// </summary>
		public static void LoadFromURL(
			this ImageView me,
			string url,
			int placeholderID,
			bool circleCrop = false)
		{
			me.LoadFromURL(me.Context, url, placeholderID, circleCrop);
		}

		public static void LoadFromURL(
			this ImageView me,
			Context context,
			string url,
			int placeholderID,
			bool circleCrop = false)
		{
			// Resource IDs are resolved through the context's resources and wrapped with
			// DrawableCompat.
			var placeholder = DrawableCompat.Wrap(context.Resources.GetDrawable(placeholderID, null));

			me.LoadFromURL(context, url, placeholder, circleCrop);
		}

		public static void LoadFromURL(
			this ImageView me,
			Context context,
			string url,
			Drawable placeholder,
			bool circleCrop = false)
		{
			// The single placeholder also serves as the error and fallback drawable.
			me.LoadFromURL(context, url, placeholder, placeholder, placeholder, circleCrop);
		}

		public static void LoadFromURL(this ImageView me,
			Context context,
			string url,
			int placeholderID,
			int errorID,
			int fallbackID,
			bool circleCrop = false)
		{
			var placeholder = DrawableCompat.Wrap(context.Resources.GetDrawable(placeholderID, null));
			var error = DrawableCompat.Wrap(context.Resources.GetDrawable(errorID, null));
			var fallback = DrawableCompat.Wrap(context.Resources.GetDrawable(fallbackID, null));

			me.LoadFromURL(context, url, placeholder, error, fallback, circleCrop);
		}

		/// <summary>
		/// Reconfigures the shared ImageService on every call; its auth handler signs each request
		/// for the URL that request fetches. When a bitmap decode fails with
		/// BadImageFormatException, the URL is retried as SVG. The outer error handler then still sets fallback or error
		/// straight away; a successful SVG load replaces it later.
		/// </summary>
		public static void LoadFromURL(this ImageView me,
			Context context,
			string url,
			Drawable placeholder,
			Drawable error,
			Drawable fallback,
			bool circleCrop = false)
		{
			var authenticationService = App.Container.Resolve<IAuthenticationService>();
			AuthenticationClientHandler msgHandler = new AuthenticationClientHandler(url);
			Configuration configuration = new Configuration()
			{
				HttpClient = new HttpClient(msgHandler)
			};
			
			ImageService.Instance.Initialize(configuration);
			// The placeholder is set at once, before the asynchronous load starts.
			me.SetImageDrawable(placeholder);
			var task = ImageService.Instance.LoadUrl(url).Error(exception => {
				var message = exception.Message;

				if (exception is BadImageFormatException)
				{
					// The retry decodes with SvgDataResolver for both the image and its loading
					// placeholder. If the retry also fails, fallback is preferred over error.
					var taskOne =  ImageService.Instance.LoadUrl(url).Error(expt =>
						{
							if (fallback != null)
							{
								me.SetImageDrawable(fallback);
								return;
							}

							me.SetImageDrawable(error);
						})
						.WithCustomDataResolver(new SvgDataResolver(64, 0, true, null))
						.WithCustomLoadingPlaceholderDataResolver(new SvgDataResolver(64, 0, true, null));

					// Circle crop is applied to the SVG retry just as it is to the first attempt.
					if (circleCrop)
						taskOne.Transform(new CircleTransformation());

					taskOne.Into(me);
				}

				// This also runs after a retry has been started; fallback is used whenever it is
				// non-null.
				if (fallback != null)
				{
					me.SetImageDrawable(fallback);
					return;
				}

				me.SetImageDrawable(error);
			});

			if (circleCrop)
                    task.Transform(new CircleTransformation());

            // Into starts the load into the view, so the transformation is attached before it.
            task.Into(me);
		}

		/// <summary>
		/// Reads the resource as a string, so the ID must name a string resource holding a hex
		/// colour.
		/// </summary>
		public static void SetTint(this ImageView me, int colorId)
		{
			var color = me.Context.Resources.GetString(colorId);
			
			me.SetTint(color);
		}

		public static void SetTint(this ImageView me, string colorHex)
		{
			Color color = Color.ParseColor(colorHex);

			me.SetTint(color);
		}

		public static void SetTint(this ImageView me, Color color)
		{
			me.ClearColorFilter();
			me.Invalidate();
			me.SetColorFilter(color);
		}

		#endregion

		#region TextView

		public static void SetBackgroundTint(this TextView me, int colorID)
		{
			var color = me.Context.Resources.GetString(colorID);

			me.SetBackgroundTint(color);
		}

		public static void SetBackgroundTint(this TextView me, string colorHex)
		{
			Color color = Color.ParseColor(colorHex);

			me.SetBackgroundTint(color);
		}

		/// <summary>
		/// Tints the existing background drawable in place with SrcAtop, so the view is expected to
		/// have a background.
		/// </summary>
		public static void SetBackgroundTint(this TextView me, Color color)
		{
			var background = me.Background;

			background.ClearColorFilter();
			background.SetColorFilter(color, PorterDuff.Mode.SrcAtop);
			background.InvalidateSelf();
		}

		public static void SetTextColor(this TextView me, string colorHex)
		{
			var color = Color.ParseColor(colorHex);

			me.SetTextColor(color);
		}

		public static void SetBackgroundColor(this TextView me, string colorHex)
		{
			var color = Color.ParseColor(colorHex);

			me.SetBackgroundColor(color);
		}

		/// <summary>
		/// Makes the same API-level choice as AsHtml and assigns the result to TextFormatted.
		/// </summary>
		public static void SetHtml(this TextView me, string html)
		{
			ISpanned result = null;

			if ((int)Build.VERSION.SdkInt >= 24)
				result = Html.FromHtml(html, FromHtmlOptions.ModeCompact);
			else
#pragma warning disable 618
				result = Html.FromHtml(html);
#pragma warning restore 618
			me.TextFormatted = result;
		}

		#endregion

		#region EditText

		/// <summary>
		/// Returns early when the field lacks focus. Otherwise it hides the keyboard for its window
		/// and keeps focus by default; the SearchView overload below clears focus by default.
		/// </summary>
		public static void DismissInput(this EditText me, bool keepFocus = true)
		{
			if (!me.HasFocus) return;
			
			var imm = me.Context.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
			imm.HideSoftInputFromWindow(me.WindowToken, 0);
			
			if (!keepFocus)
				me.ClearFocus();
		}

		public static void DismissInput(this Android.Support.V7.Widget.SearchView me, bool keepFocus = false)
		{
			if (!me.HasFocus) return;

			var imm = me.Context.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
			imm.HideSoftInputFromWindow(me.WindowToken, 0);

			if (!keepFocus)
				me.ClearFocus();
		}
		#endregion

		#region HTTP Client Handler

		/// <summary>
		/// Message handler for the image HttpClient; each outgoing request gets a freshly requested
		/// authentication header.
		/// </summary>
		internal class AuthenticationClientHandler : HttpClientHandler
		{
        
			public readonly string TargetEndpoint;
			public AuthenticationClientHandler(string targetEndpoint) => TargetEndpoint = targetEndpoint;

			protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
			{
				var authenticationService = App.Container.Resolve<IAuthenticationService>();
				// The header is requested for GET with the request's absolute URI and the current
				// environment, and the tuple supplies the header name and value.
				var header = authenticationService.RequestAuthHeader(authenticationService.CurrentEnvironment, "GET", request.RequestUri.AbsoluteUri, null);

				// Every header already on the request is removed, so the authentication header is
				// the only one sent.
				request.Headers.Clear();
				request.Headers.Add(header.Item1, header.Item2);
			
				// ConfigureAwait(false) lets the continuation run without returning to the
				// caller's context.
				var response = await base.SendAsync(request, cancellationToken).ConfigureAwait(false);

				return response;
			}
		}

		#endregion
	}
}
