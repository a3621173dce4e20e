/*
 * An EditText that can replace its contents with an error message in a chosen color and later
 * return to an empty, editable field. ShowingError records which of the two states it is in. The
 * input type captured at construction is what ClearError restores.
 */
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Text.Style;
using Android.Text;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Xray.Droid.UI.Views
{
    [Register("xray.droid.xray.droid.ui.views.XrayEditText")]
    public class XrayEditText : EditText
    {
        #region Props
        public string ErrorMessage { get; set; }
        public Android.Graphics.Color ErrorTextColor { get; set; }
        public bool ShowingError { get; internal set; }
        /// <summary>
        /// Error text counts as empty, so callers do not take the message for user input.
        /// </summary>
        public bool IsEmpty { get { return ShowingError || string.IsNullOrEmpty(Text); } }
        public InputTypes DefaultType { get; internal set; }
        #endregion
        public void DisplayError()
        {
            // InputTypes.Null stops keyboard input while the message is shown, and the color span
            // covers the message's full length.
            InputType = InputTypes.Null;
            if(ErrorMessage == null)
            {
                Text = string.Empty;
            }
            else
            {
                var str = new Android.Text.SpannableString(ErrorMessage);
                str.SetSpan(new ForegroundColorSpan(ErrorTextColor), 0, ErrorMessage.Length, SpanTypes.ExclusiveExclusive);
                SetText(str, BufferType.Spannable);
            }

            ShowingError = true;
        }

        /// <summary>
        /// The text is cleared whether or not an error was shown, so any user input is dropped as
        /// well.
        /// </summary>
        public void ClearError()
        {
            InputType = DefaultType;
            Text = string.Empty;
            ShowingError = false;
        }

        #region Ctor's
        public XrayEditText(Context context) : base(context) 
        {
            DefaultType = InputType;
        }
        public XrayEditText(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) 
        {
            DefaultType = InputType;
            // Only this constructor reads attributes. The error color is parsed from the
            // placeholderTextColor string and falls back to red if reading or parsing throws.
            var theme = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.XrayEditText, 0, 0);
            if (theme != null)
            {
                try { ErrorMessage = theme.GetString(Resource.Styleable.XrayEditText_errorMessage); }
                catch { ErrorMessage = ""; }
                try
                {
                    var colorHex = theme.GetString(Resource.Styleable.XrayEditText_placeholderTextColor);
                    ErrorTextColor = Android.Graphics.Color.ParseColor(colorHex);
                }
                catch { ErrorTextColor = Android.Graphics.Color.Red; }
                theme.Recycle();
            }
        }
        public XrayEditText(Context context, IAttributeSet attrs, [GeneratedEnum] int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) 
        {
            DefaultType = InputType;
        }
        #endregion
    }
}
