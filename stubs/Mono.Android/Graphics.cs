// Stand-in for the Android host (Mono.Android and the Android support libraries): Android.Graphics (with Drawables), Android.Text (with Style), Android.Animation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Android.OS;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(int r, int g, int b) : this(unchecked((int)0xFF000000) | (r & 255) << 16 | (g & 255) << 8 | (b & 255))
        {
        }

        public byte A => (byte)(argb >> 24);

        internal int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;

        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color Gray => new Color(unchecked((int)0xFF888888));
        public static Color Red => new Color(unchecked((int)0xFFFF0000));
        public static Color Green => new Color(unchecked((int)0xFF00FF00));

        static readonly Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "black", unchecked((int)0xFF000000) }, { "white", unchecked((int)0xFFFFFFFF) }, { "gray", unchecked((int)0xFF888888) },
            { "grey", unchecked((int)0xFF888888) }, { "red", unchecked((int)0xFFFF0000) }, { "green", unchecked((int)0xFF00FF00) },
            { "blue", unchecked((int)0xFF0000FF) }, { "yellow", unchecked((int)0xFFFFFF00) }, { "transparent", 0 },
        };

        /// <summary>#RRGGBB, #AARRGGBB or a colour name, as Android parses them.</summary>
        public static Color ParseColor(string colorString)
        {
            if (!string.IsNullOrEmpty(colorString) && colorString[0] == '#')
            {
                var hex = colorString.Substring(1);
                if ((hex.Length == 6 || hex.Length == 8) && uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var value))
                    return new Color(unchecked((int)(hex.Length == 6 ? value | 0xFF000000 : value)));
            }
            else if (colorString != null && names.TryGetValue(colorString, out var named))
            {
                return new Color(named);
            }
            // Android throws an IllegalArgumentException here, not a plain Java.Lang.Exception.
            // Android also accepts names such as cyan and magenta, which are not in the table
            // above and throw here.
            throw new Java.Lang.Exception("IllegalArgumentException: Unknown color " + colorString);
        }

        public override string ToString()
        {
            return "#" + unchecked((uint)argb).ToString("X8");
        }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;

        public int Width() => Right - Left;

        public int Height() => Bottom - Top;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class RectF : Java.Lang.Object
    {
        public float Left;
        public float Top;
        public float Right;
        public float Bottom;

        public void Set(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class PointF : Java.Lang.Object
    {
        public float X;
        public float Y;
    }

    public class Path : Java.Lang.Object
    {
        readonly List<(float x, float y, bool move)> points = new List<(float, float, bool)>();

        public void MoveTo(float x, float y)
        {
            points.Add((x, y, true));
        }

        public void LineTo(float x, float y)
        {
            points.Add((x, y, false));
        }

        public void Offset(float dx, float dy)
        {
            for (int i = 0; i < points.Count; i++)
                points[i] = (points[i].x + dx, points[i].y + dy, points[i].move);
        }
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface(bool bold)
        {
            IsBold = bold;
        }

        public bool IsBold { get; }

        public static Typeface Default { get; } = new Typeface(false);

        public static Typeface DefaultBold { get; } = new Typeface(true);
    }

    /// <summary>Text is measured as if each character were half the text size wide and the text size tall.</summary>
    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; } = Color.Black;

        public int Alpha
        {
            get => Color.A;
            set => Color = new Color((Color.ToArgb() & 0x00FFFFFF) | (value & 255) << 24);
        }

        public float TextSize { get; set; } = 12f;

        public Typeface Typeface { get; private set; } = Typeface.Default;

        public Typeface SetTypeface(Typeface typeface)
        {
            Typeface = typeface;
            return typeface;
        }

        public float MeasureText(string text)
        {
            return (text ?? string.Empty).Length * TextSize / 2f;
        }

        public void GetTextBounds(string text, int start, int end, Rect bounds)
        {
            // Android measures the real glyphs. This stub always gives a box from minus the text
            // size up to zero, as wide as MeasureText.
            bounds.Set(0, (int)-TextSize, (int)Math.Ceiling(MeasureText(text.Substring(start, end - start))), 0);
        }
    }

    public class TextPaint : Paint
    {
    }

    /// <summary>Draws nothing: the host has no screen.</summary>
    public class Canvas : Java.Lang.Object
    {
        /// <summary>
        /// These stay zero here. On Android they give the size of the canvas's bitmap.
        /// </summary>
        public int Width { get; }

        public int Height { get; }

        public void DrawRect(RectF rect, Paint paint)
        {
        }

        public void DrawRect(float left, float top, float right, float bottom, Paint paint)
        {
        }

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint)
        {
        }

        public void DrawText(string text, float x, float y, Paint paint)
        {
        }

        public void DrawTextOnPath(string text, Path path, float hOffset, float vOffset, Paint paint)
        {
        }

        public int Save()
        {
            // This stub always returns 1. Android returns the save count, which grows with each
            // nested Save.
            return 1;
        }

        public void Restore()
        {
        }
    }

    public sealed class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            Mode(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public static Mode SrcAtop { get; } = new Mode("SRC_ATOP");
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>A drawable names the resource it came from and keeps its colour filter.</summary>
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(int resourceId, string name)
        {
            ResourceId = resourceId;
            Name = name;
        }

        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal int ResourceId { get; }

        internal string Name { get; }

        internal Color? ColorFilter { get; private set; }

        /// <summary>
        /// The mode is ignored here, and the drawable is not redrawn. Android applies the colour
        /// with the given Porter-Duff mode.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode)
        {
            ColorFilter = color;
        }

        public void ClearColorFilter()
        {
            ColorFilter = null;
        }

        public void InvalidateSelf()
        {
        }

        public override string ToString()
        {
            return Name ?? base.ToString();
        }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        TextFlagMultiLine = 0x20000,
        TextVariationPassword = 0x80,
    }

    [Flags]
    public enum SpanTypes
    {
        ExclusiveExclusive = 33,
    }

    [Flags]
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63,
    }

    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public interface IEditable : ISpanned
    {
    }

    /// <summary>Text with spans kept beside it (the host shows only the text).</summary>
    public class SpannableString : Java.Lang.Object, ISpanned
    {
        readonly string text;
        internal readonly List<(object span, int start, int end)> Spans = new List<(object, int, int)>();

        public SpannableString(string text)
        {
            this.text = text ?? string.Empty;
        }

        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The flags are ignored and the range is not checked here. Android throws an
        /// IndexOutOfBoundsException when start or end lies outside the text.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            Spans.Add((what, start, end));
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        readonly StringBuilder text;

        public SpannableStringBuilder()
        {
            text = new StringBuilder();
        }

        public SpannableStringBuilder(string text)
        {
            this.text = new StringBuilder(text ?? string.Empty);
        }

        public int Length() => text.Length;

        public IEnumerator<char> GetEnumerator() => text.ToString().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public SpannableStringBuilder Append(string value)
        {
            text.Append(value);
            return this;
        }

        public SpannableStringBuilder Append(char value)
        {
            text.Append(value);
            return this;
        }

        /// <summary>
        /// Only the text is copied here, so spans on the appended value are lost. Android keeps
        /// them.
        /// </summary>
        public SpannableStringBuilder Append(Java.Lang.ICharSequence value)
        {
            text.Append(value?.ToString());
            return this;
        }

        public override string ToString()
        {
            return text.ToString();
        }
    }

    /// <summary>HTML to its plain text: tags dropped, line breaks kept, entities decoded.</summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            return FromHtml(source, FromHtmlOptions.ModeLegacy);
        }

        /// <summary>
        /// The flags are ignored here, and styles such as bold give no spans. On Android the mode
        /// changes how block elements are separated, and styled tags become spans.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = Regex.Replace(source ?? string.Empty, @"<\s*br\s*/?>|</\s*(p|div|li|h[1-6])\s*>", "\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", string.Empty);
            return new SpannableStringBuilder(System.Net.WebUtility.HtmlDecode(text).TrimEnd('\n'));
        }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
            ForegroundColor = color;
        }

        public int ForegroundColor { get; }
    }
}

namespace Android.Animation
{
    public class LayoutTransition : Java.Lang.Object
    {
    }

    public abstract class Animator : Java.Lang.Object
    {
        protected readonly List<IAnimatorListener> Listeners = new List<IAnimatorListener>();

        public void AddListener(IAnimatorListener listener)
        {
            Listeners.Add(listener);
        }

        public abstract void Start();

        public interface IAnimatorListener : IJavaObject
        {
            void OnAnimationCancel(Animator animation);
            void OnAnimationEnd(Animator animation);
            void OnAnimationRepeat(Animator animation);
            void OnAnimationStart(Animator animation);
        }
    }

    /// <summary>
    /// Runs on the main looper right after the current message: start, the first and the last
    /// value, end (the host has no frames to animate through).
    /// </summary>
    public class ValueAnimator : Animator
    {
        readonly int[] values;
        readonly List<IAnimatorUpdateListener> updateListeners = new List<IAnimatorUpdateListener>();

        ValueAnimator(int[] values)
        {
            this.values = values;
        }

        public long Duration { get; private set; } = 300;

        public Java.Lang.Object AnimatedValue { get; private set; }

        public static ValueAnimator OfInt(params int[] values)
        {
            return new ValueAnimator(values);
        }

        public ValueAnimator SetDuration(long duration)
        {
            Duration = duration;
            return this;
        }

        public void AddUpdateListener(IAnimatorUpdateListener listener)
        {
            updateListeners.Add(listener);
        }

        public override void Start()
        {
            Looper.MainLooper.Enqueue(() =>
            {
                foreach (var listener in Listeners.ToList())
                    listener.OnAnimationStart(this);
                foreach (var value in new[] { values.First(), values.Last() })
                {
                    AnimatedValue = new Java.Lang.Integer(value);
                    foreach (var listener in updateListeners.ToList())
                        listener.OnAnimationUpdate(this);
                }
                foreach (var listener in Listeners.ToList())
                    listener.OnAnimationEnd(this);
            }, 0);
        }

        public interface IAnimatorUpdateListener : IJavaObject
        {
            void OnAnimationUpdate(ValueAnimator animation);
        }
    }
}
