/*
 * A compound input control that pairs an EditText with confirm and cancel buttons and keeps a
 * separately approved copy of its text. The constructors read XML attributes into backing fields,
 * then inflate a layout and copy those fields into the child views. Typing makes the input differ
 * from the approved text, which shows the button container. Confirm commits the input as the new
 * approved text and raises OnApprovedTextChange; cancel writes the approved text back into the
 * input. Only the approved text is saved and restored with the view state, and taps on the inner
 * views are forwarded to this control's own Click and LongClick events.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Xray.Droid.Extensions;

namespace Xray.Droid.UI.Views
{
    /// <summary>
    /// Registers the class under this Java name, the name a layout file uses to declare the
    /// control.
    /// </summary>
    [Register("xray.droid.xray.droid.ui.views.ConfirmationEditText")]
    public class ConfirmationEditText : RelativeLayout
    {
        /// <summary>
        /// These children are assigned in SetUpView and stay null until then, which is why the
        /// property setters check them before use.
        /// </summary>
        private RelativeLayout InnerRootView;
        private RelativeLayout ButtonContainer;
        private EditText Input;
        private Button ConfirmButton;
        private Button CancelButton;

        /// <summary>
        /// Backing fields are filled by HandleAttrs before inflation and copied into the children
        /// by SetUpView; afterwards each setter updates both the field and the matching child.
        /// </summary>
        private string hint = string.Empty;
        private string text = string.Empty;
        private string confirmText = string.Empty;
        private string cancelText = string.Empty;

        private int maxLines;
        private int minLines;
        private InputTypes inputType;

        private Color textColor = Color.Black;
        private Color hintColor = Color.Gray;
        private Color confirmTextColor = Color.Green;
        private Color cancelTextColor = Color.Red;

        /// <summary>
        /// The three sizes are kept in pixels; dividing by the display density turns them into the
        /// sp value passed to SetTextSize.
        /// </summary>
        private float density;
        private float textSize;
        private float confirmTextSize;
        private float cancelTextSize;

        public string Hint
        {
            get { return hint; }
            set
            {
                // A null hint is stored as an empty string.
                hint = value ?? string.Empty;
                if (Input != null)
                {
                    Input.Hint = hint;
                }
            }
        }

        public string Text
        {
            // Reads the live input, so it includes typing that has not been confirmed; the stored
            // field is returned only before inflation.
            get { return Input?.Text ?? text; }
            set
            {
                text = value ?? string.Empty;
                // Replacing the text raises AfterTextChanged, so button visibility is recomputed
                // against the approved text.
                Input?.SetText(text, TextView.BufferType.Editable);
            }
        }

        public string ConfirmText
        {
            get { return confirmText; }
            set
            {
                // Unlike Hint and Text, a null value is stored unchanged here.
                confirmText = value;
                if (ConfirmButton != null)
                {
                    ConfirmButton.Text = confirmText;
                }
            }
        }

        public string CancelText
        {
            get { return cancelText; }
            set
            {
                cancelText = value;
                if (CancelButton != null)
                {
                    CancelButton.Text = cancelText;
                }
            }
        }

        public Color HintColor
        {
            get { return hintColor; }
            set
            {
                hintColor = value;
                Input?.SetHintTextColor(hintColor);
            }
        }

        public Color TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                Input?.SetTextColor(textColor);
            }
        }

        public Color ConfirmTextColor
        {
            get { return confirmTextColor; }
            set
            {
                confirmTextColor = value;
                ConfirmButton?.SetTextColor(confirmTextColor);
            }
        }

        public Color CancelTextColor
        {
            get { return cancelTextColor; }
            set
            {
                cancelTextColor = value;
                CancelButton?.SetTextColor(cancelTextColor);
            }
        }


        /// <summary>
        /// Kept in its own field so the getter returns the last value set, whatever the base view
        /// reports.
        /// </summary>
        private bool enabled = true;
        public override bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                // The base flag alone does not reach the children, so each one is switched
                // explicitly below.
                base.Enabled = enabled;

                // The children are touched only once SetUpView has inflated them.
                if (InnerRootView != null)
                {
                    InnerRootView.Enabled = enabled;
                    SetInputEnabled(enabled);
                    ButtonContainer.Enabled = enabled;
                    ConfirmButton.Enabled = enabled;
                    CancelButton.Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// The last committed text, which the input is compared against; it starts empty, so a text
        /// attribute such as "abc" shows the buttons at start because "abc" differs from "".
        /// </summary>
        private string approvedText = string.Empty;
        public string ApprovedText { get { return approvedText; } }

        public int MaxLines
        {
            get { return maxLines; }
            set
            {
                maxLines = value;
                Input?.SetMaxLines(maxLines);
            }
        }

        public int MinLines
        {
            get { return minLines; }
            set
            {
                minLines = value;
                if (Input != null)
                {
                    Input.SetMinLines(minLines);
                }
            }
        }

        /// <summary>
        /// Hides the base member so the value is applied to the inner EditText rather than this
        /// layout.
        /// </summary>
        public new InputTypes InputType
        {
            get { return inputType; }
            set
            {
                inputType = value;
                if (Input != null)
                {
                    Input.InputType = inputType;
                }
            }
        }

        /// <summary>
        /// Reports the focus of the inner input, not of this layout, and false before inflation.
        /// </summary>
        public override bool HasFocus { get { return Input?.HasFocus ?? false; } }

        public float TextSize
        {
            get { return textSize; }
            set
            {
                textSize = value;
                // The stored size is in pixels, applied as sp as in SetUpView: 30 at density 2 is
                // 15 sp.
                Input?.SetTextSize(ComplexUnitType.Sp, textSize / density);
            }
        }

        public float ConfirmTextSize
        {
            get { return confirmTextSize; }
            set
            {
                confirmTextSize = value;
                if (ConfirmButton != null)
                {
                    // Uses the same pixel-to-sp conversion as TextSize.
                    ConfirmButton?.SetTextSize(ComplexUnitType.Sp, confirmTextSize / density);
                }
            }
        }

        public float CancelTextSize
        {
            get { return cancelTextSize; }
            set
            {
                cancelTextSize = value;
                if (CancelButton != null)
                {
                    CancelButton?.SetTextSize(ComplexUnitType.Sp, cancelTextSize / density);
                }
            }
        }

        /// <summary>
        /// Each constructor must run HandleAttrs before SetUpView, because SetUpView copies the
        /// fields that HandleAttrs fills.
        /// </summary>
        public ConfirmationEditText(Context context) : base(context)
        {
            HandleAttrs(context, null, 0, 0);
            SetUpView();
        }

        public ConfirmationEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            HandleAttrs(context, attrs, 0, 0);
            SetUpView();
        }

        public ConfirmationEditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            HandleAttrs(context, attrs, defStyleAttr, 0);
            SetUpView();
        }

        public ConfirmationEditText(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            HandleAttrs(context, attrs, defStyleAttr, defStyleRes);
            SetUpView();
        }

        /// <summary>
        /// Every value has a fallback that matches the field initializers, and maxLines and
        /// minLines fall back to 1, so missing attributes or a missing array still leave usable
        /// values.
        /// </summary>
        private void HandleAttrs(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            // The array is null when there is no context or theme, and each read below then uses
            // its fallback.
            var array = context?.Theme?.ObtainStyledAttributes(attrs, Resource.Styleable.ConfirmationEditText, defStyleAttr, defStyleRes);
            hint = array?.GetString(Resource.Styleable.ConfirmationEditText_hint) ?? string.Empty;
            text = array?.GetString(Resource.Styleable.ConfirmationEditText_text) ?? string.Empty;
            confirmText = array?.GetString(Resource.Styleable.ConfirmationEditText_confirmButtonText) ?? string.Empty;
            cancelText = array?.GetString(Resource.Styleable.ConfirmationEditText_cancelButtonText) ?? string.Empty;
            hintColor = GetColorFromTyppedArray(array, Resource.Styleable.ConfirmationEditText_hintColor, Color.Gray);
            textColor = GetColorFromTyppedArray(array, Resource.Styleable.ConfirmationEditText_textColor, Color.Black);
            confirmTextColor = GetColorFromTyppedArray(array, Resource.Styleable.ConfirmationEditText_confirmTextColor, Color.Green);
            cancelTextColor = GetColorFromTyppedArray(array, Resource.Styleable.ConfirmationEditText_cancelTextColor, Color.Red);
            maxLines = array?.GetInt(Resource.Styleable.ConfirmationEditText_maxLines, 1) ?? 1;
            minLines = array?.GetInt(Resource.Styleable.ConfirmationEditText_minLines, 1) ?? 1;
            // The same fallback is used whether the attribute is missing or no array was obtained.
            inputType = (InputTypes)(array?.GetInt(Resource.Styleable.ConfirmationEditText_inputType, 131072) ?? 131072);
            // The density must be read before any size is derived.
            density = context.Resources.DisplayMetrics.Density;
            // The fallback is the platform's default TextView size in pixels, the unit GetDimension
            // returns when the attribute is set.
            float px = new TextView(context).TextSize;
            textSize = GetDimensionFromTypedArray(array, Resource.Styleable.ConfirmationEditText_textSize, px);
            confirmTextSize = GetDimensionFromTypedArray(array, Resource.Styleable.ConfirmationEditText_confirmTextSize, px);
            cancelTextSize = GetDimensionFromTypedArray(array, Resource.Styleable.ConfirmationEditText_cancelTextSize, px);
            // Recycling returns the array to the system, so every read has to happen before this
            // call.
            array?.Recycle();
        }

        /// <summary>
        /// Returns the fallback when there is no array; the color is passed as an int because the
        /// platform takes an ARGB integer as its default.
        /// </summary>
        private Color GetColorFromTyppedArray(TypedArray array, int styleID, Color defaultValue)
        {
            if (array == null) return defaultValue;
            Color value = defaultValue;
            try
            {
                value = array.GetColor(styleID, (int)defaultValue);
            }
            catch
            {
                value = defaultValue;
            }
            return value;
        }

        /// <summary>
        /// There is no null check; when no array was obtained, the exception is caught below and
        /// the fallback is returned.
        /// </summary>
        private float GetDimensionFromTypedArray(TypedArray array, int styleID, float defaultValue)
        {
            float value = defaultValue;
            try
            {
                value = array.GetDimension(styleID, defaultValue);
            }
            catch
            {
                value = defaultValue;
            }
            return value;
        }

        private void SetUpView()
        {
            var inflater = LayoutInflater.From(Context);
            // Inflated without attaching to this layout, then added explicitly with AddView once
            // all values are set.
            InnerRootView = inflater.Inflate(Resource.Layout.confirmation_edittext, this, false) as RelativeLayout;
            Input = InnerRootView.FindViewById<EditText>(Resource.Id.et_input);
            ButtonContainer = InnerRootView.FindViewById<RelativeLayout>(Resource.Id.confirmation_container);
            ConfirmButton = InnerRootView.FindViewById<Button>(Resource.Id.btn_confirm);
            CancelButton = InnerRootView.FindViewById<Button>(Resource.Id.btn_cancel);

            // The text watcher is attached only further down, so this assignment does not raise
            // OnInputChange.
            Input.Text = text;
            Input.Hint = hint;
            Input.SetTextColor(textColor);
            Input.SetHintTextColor(hintColor);
            Input.SetMinLines(minLines);
            Input.SetMaxLines(maxLines);
            Input.SetTextSize(ComplexUnitType.Sp, textSize / density);

            ConfirmButton.Text = confirmText;
            ConfirmButton.SetTextColor(confirmTextColor);
            ConfirmButton.SetTextSize(ComplexUnitType.Sp, confirmTextSize / density);

            CancelButton.Text = cancelText;
            CancelButton.SetTextColor(cancelTextColor);
            CancelButton.SetTextSize(ComplexUnitType.Sp, cancelTextSize / density);

            AddView(InnerRootView);
            // A long press on either button acts the same as a tap.
            ConfirmButton.Click += OnConfirmClick;
            ConfirmButton.LongClick += OnConfirmClick;
            CancelButton.Click += OnCancelClick;
            CancelButton.LongClick += OnCancelClick;
            Input.AfterTextChanged += OnInputChange;
            // Taps on the inner root and on the input are passed to subscribers of this control's
            // Click and LongClick; the sender is the child view that was touched.
            InnerRootView.Click += InternalClick;
            InnerRootView.LongClick += InternalLongClick;
            Input.Click += InternalClick;
            Input.LongClick += InternalLongClick;
            // Needed here because the initial text was set before the watcher was attached.
            ManageButtonVisibility();
        }

        /// <summary>
        /// Commits first, then drops focus from the input.
        /// </summary>
        private void OnConfirmClick(object sender, EventArgs clickArgs)
        {
            ApproveChange();
            Input.ClearFocus();
        }

        private void OnCancelClick(object sender, EventArgs clickArgs)
        {
            CancelChange();
            Input.ClearFocus();
        }

        private void OnInputChange(object sender, AfterTextChangedEventArgs textChangeArgs)
        {
            ManageButtonVisibility();
        }

        /// <summary>
        /// Copies the current input into the approved text and raises OnApprovedTextChange with it,
        /// even when the text is unchanged. The input then equals the approved text, so the
        /// container becomes Gone, and OnManageButtonsChange(false) fires if it was visible.
        /// </summary>
        public void ApproveChange()
        {
            Input.DismissInput(false);
            approvedText = Input.Text;
            onApprovedTextChange?.Invoke(this, approvedText);
            ManageButtonVisibility();
        }

        public void CancelChange()
        {
            Input.DismissInput(false);
            // Writing the approved text back raises AfterTextChanged, which already hides the
            // buttons; the explicit call after it changes nothing further.
            Input.Text = approvedText;
            ManageButtonVisibility();
        }

        /// <summary>
        /// Hides the container when the input equals the approved text and shows it otherwise,
        /// using ordinal string equality. The event fires only on a change: with approved text "a",
        /// typing "ab" fires true, going back to "a" fires false, and further calls stay silent.
        /// </summary>
        private void ManageButtonVisibility()
        {
            var currentVisibility = ButtonContainer.Visibility;
            ButtonContainer.Visibility = Input.Text == approvedText ? ViewStates.Gone : ViewStates.Visible;
            if (currentVisibility != ButtonContainer.Visibility)
            {
                onManageButtonsChange?.Invoke(this, ButtonContainer.Visibility == ViewStates.Visible);
            }
        }

        /// <summary>
        /// Blocks focus, taps and long presses and hides the cursor; the current text stays on
        /// screen.
        /// </summary>
        private void SetInputEnabled(bool enabled)
        {
            Input.Focusable = enabled;
            Input.FocusableInTouchMode = enabled;
            Input.Clickable = enabled;
            Input.LongClickable = enabled;
            Input.SetCursorVisible(enabled);
        }

        #region save state
        /// <summary>
        /// Carries the approved text in a parcel after the base state; the constructor must read
        /// fields in the order WriteToParcel writes them.
        /// </summary>
        internal class ConfirmationEditTextSaveState : BaseSavedState
        {
            public string currentText;

            public ConfirmationEditTextSaveState(Parcel source) : base(source)
            {
                // Reads the string after the base constructor has taken its own part of the
                // parcel.
                currentText = source.ReadString();
            }

            public ConfirmationEditTextSaveState(IParcelable superState) : base(superState) { }

            public override void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
            {
                base.WriteToParcel(dest, flags);
                dest.WriteString(currentText);
            }

            /// <summary>
            /// Exposes the creator as the static CREATOR field that Android looks up to rebuild the
            /// state from a parcel.
            /// </summary>
            [ExportField("CREATOR")]
            static SaveStateCreator InitializeCreator()
            {
                return new SaveStateCreator();
            }

            private class SaveStateCreator : Java.Lang.Object, IParcelableCreator
            {
                public Java.Lang.Object CreateFromParcel(Parcel source)
                {
                    return new ConfirmationEditTextSaveState(source);
                }

                public Java.Lang.Object[] NewArray(int size)
                {
                    // Returns an array of empty slots of the requested length.
                    var ret = new ConfirmationEditTextSaveState[size];
                    return ret;
                }
            }
        }

        /// <summary>
        /// Only the approved text is stored here; unconfirmed input is not part of this state.
        /// </summary>
        protected override IParcelable OnSaveInstanceState()
        {
            return new ConfirmationEditTextSaveState(base.OnSaveInstanceState())
            {
                currentText = approvedText
            };
        }

        /// <summary>
        /// States of another type are passed to the base unchanged.
        /// </summary>
        protected override void OnRestoreInstanceState(IParcelable state)
        {
            if (state is ConfirmationEditTextSaveState)
            {
                var saveState = state as ConfirmationEditTextSaveState;
                base.OnRestoreInstanceState(saveState.SuperState);
                approvedText = saveState.currentText;
                // Compares the restored approved text with whatever the input holds now, so a
                // differing input shows the buttons again.
                ManageButtonVisibility();
            }
            else
            {
                base.OnRestoreInstanceState(state);
            }
        }
        #endregion
        #region events
        /// <summary>
        /// Each add accessor skips a delegate that is already subscribed, so adding the same
        /// handler twice still gives one call per event; remove works as usual.
        /// </summary>
        private EventHandler<string> onApprovedTextChange;
        public event EventHandler<string> OnApprovedTextChange
        {
            add
            {
                if (onApprovedTextChange is null || !onApprovedTextChange.GetInvocationList().Contains(value))
                {
                    onApprovedTextChange += value;
                }
            }
            remove { onApprovedTextChange -= value; }
        }

        private EventHandler<bool> onManageButtonsChange;
        public event EventHandler<bool> OnManageButtonsChange
        {
            add
            {
                if (onManageButtonsChange is null || !onManageButtonsChange.GetInvocationList().Contains(value))
                {
                    onManageButtonsChange += value;
                }
            }
            remove { onManageButtonsChange -= value; }
        }

        private EventHandler<LongClickEventArgs> longClick;
        /// <summary>
        /// Hides the base event; its subscribers get long presses from the inner root and input
        /// rather than from this layout.
        /// </summary>
        public new event EventHandler<LongClickEventArgs> LongClick
        {
            add
            {
                if (longClick is null || !longClick.GetInvocationList().Contains(value))
                {
                    longClick += value;
                }
            }
            remove { longClick -= value; }
        }

        private EventHandler click;
        /// <summary>
        /// Hides the base event; its subscribers get taps from the inner root and input, which are
        /// forwarded through InternalClick.
        /// </summary>
        public new event EventHandler Click
        {
            add
            {
                if (click is null || !click.GetInvocationList().Contains(value))
                {
                    click += value;
                }
            }
            remove { click -= value; }
        }

        private void InternalClick(object sender, EventArgs args)
        {
            // Forwards the original sender and arguments unchanged and does nothing when there are
            // no subscribers.
            click?.Invoke(sender, args);
        }

        private void InternalLongClick(object sender, LongClickEventArgs args)
        {
            longClick?.Invoke(sender, args);
        }
        #endregion
    }
}
