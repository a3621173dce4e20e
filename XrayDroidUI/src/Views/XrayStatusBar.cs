/*
 * Draws a horizontal bar split into colored segments whose widths are proportional to each added
 * status amount. AddStatus and ClearStatus change the list and request a redraw, and both return
 * the bar so calls can be chained. OnDraw has three cases: with no statuses the bar is filled with
 * the default color, one status fills it with that status's color, and several statuses are drawn
 * side by side with rounded outer corners only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Xray.Droid.UI.Views
{
    [Register("xray.droid.xray.droid.ui.views.XrayStatusBar")]
    public class XrayStatusBar : View
    {
        #region atts
        private readonly float cornerRadius;
        private readonly IList<Status> content = new List<Status>();
        /// <summary>
        /// This is also the fallback when the xsb_defaultColor attribute is missing or unreadable.
        /// The single-argument constructor skips attribute reading, leaving this value and a zero
        /// corner radius.
        /// </summary>
        private readonly int defaultColor = (int)Color.ParseColor("#A1A1A1");
        #endregion

        #region prop
        public int TotalStatus => content.Count;
        public int TotalAmount => content.Sum(element => element.amount);
        #endregion

        #region ctors
        public XrayStatusBar(Context context) : base(context) { }
        public XrayStatusBar(Context context, IAttributeSet attrs) : this(context, attrs, 0, 0) { }
        public XrayStatusBar(Context context, IAttributeSet attrs, int defStyleAttr) : this(context, attrs, defStyleAttr, 0) { }
        public XrayStatusBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) 
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            var theme = context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.XrayStatusBar, defStyleAttr, defStyleRes);
            if (theme != null)
            {
                try { cornerRadius = theme.GetDimension(Resource.Styleable.XrayStatusBar_xsb_cornerRadius, 0); }
                catch { cornerRadius = 0; }

                try
                {
                    var colorInt = (int)theme.GetColor(Resource.Styleable.XrayStatusBar_xsb_defaultColor,
                        (int)Color.ParseColor("#A1A1A1"));
                    defaultColor = colorInt;
                }
                catch
                {
                    defaultColor = (int)Color.ParseColor("#A1A1A1");
                }
            }
            theme?.Recycle();
        }
        #endregion

        #region api
        /// <summary>
        /// Each status carries its own rect and paint, which OnDraw reuses on every draw.
        /// </summary>
        internal class Status
        {
            public readonly int amount;
            public readonly string id;
            internal readonly RectF myDrawable;
            internal readonly Paint myTint;

            public Status(string id, Color color, int amount)
            {
                this.id = id;
                this.amount = amount;
                myDrawable = new RectF();
                myTint = new Paint();
                myTint.Color = color;
            }

            /// <summary>
            /// Color.ParseColor throws on a malformed hex string, so AddStatus fails before
            /// anything is added.
            /// </summary>
            public Status(string id, string colorHex, int amount) : this(id, Color.ParseColor(colorHex), amount) { }
        }

        public XrayStatusBar AddStatus(string id, string colorHex, int amount)
        {
            var component = new Status(id, colorHex, amount);
            content.Add(component);
            Invalidate();
            return this;
        }

        public XrayStatusBar ClearStatus()
        {
            content.Clear();
            Invalidate();
            return this;
        }

        /// <summary>
        /// Returns the status's share of the total amount; for example, amounts 3 and 1 give 0.75
        /// and 0.25.
        /// </summary>
        private float PercentageOf(Status status)
        {
            var myWidth = 1f * TotalAmount;
            var statusWidth = 1f * status.amount;
            return statusWidth / myWidth;
        }
        #endregion

        #region lifecyle
        protected override void OnDraw(Canvas canvas)
        {
            var width = canvas.Width;
            var height = canvas.Height;

            var contentsCount = content.Count;
            // Worked example: amounts 1, 1 and 1 on a 100 px canvas. Each share truncates to 33
            // px, and segments start at 0, 33 and 66. The last segment ends at the canvas width,
            // so it absorbs the remainder and is 34 px wide.
            if(contentsCount > 1)
            {
                var start = 0;
                for(int i = 0; i < content.Count; i++)
                {
                    var status = content[i];
                    var hasNext = i < content.Count - 1;
                    var thisW = (int)(PercentageOf(status) * width);
                    var nextStart = start + thisW;
                    var end = hasNext ? nextStart : width;
                    var corner = 0f;
                    var drawable = status.myDrawable;
                    var tint = status.myTint;

                    // Estou no começo OU sou o último, preciso forçar um retangulo pra arredondar as bordas
                    if (start == 0 || !hasNext)
                    {
                        // Only the outer segments get the corner radius. The two square
                        // half-height rects drawn first cover the inner side, so only the outer
                        // corners show rounded: from thisW/2 to thisW for the first segment, and
                        // from start to width minus half its width for the last. Middle segments
                        // keep corner 0.
                        corner = cornerRadius;
                        // Verifica se eu tenho um próximo, se sim, vou pintar só metade mesmo
                        if (hasNext)
                        {
                            canvas.DrawRect(thisW / 2, 0, thisW, height / 2, tint); // Top
                            canvas.DrawRect(thisW / 2, height / 2, thisW, height, tint); // Bottom
                        }
                        // Ops, eu não tenho próximo, vou completar até o final
                        else
                        {
                            thisW = end - start;
                            canvas.DrawRect(start, 0, width - thisW / 2, height / 2, tint); // Top
                            canvas.DrawRect(start, height / 2, width - thisW / 2, height, tint); // Bottom
                        }
                    }
                    // The segment's own rect is reused for the rounded draw, and the next segment
                    // starts where this one ends.
                    drawable.Set(start, 0, end, height);
                    canvas.DrawRoundRect(drawable, corner, corner, tint);
                    start = end;
                }
                return;
            }
            // The one-status and empty cases share the paint and stock fields declared below.
            if(contentsCount == 1)
            {
                var element = content[0];
                paint.Color = element.myTint.Color;
                stock.Set(0, 0, width, height);
                canvas.DrawRoundRect(stock, cornerRadius, cornerRadius, paint);
                return;
            }
            paint.Color = new Color(defaultColor);
            stock.Set(0, 0, width, height);
            canvas.DrawRoundRect(stock, cornerRadius, cornerRadius, paint);
        }

        private readonly Paint paint = new Paint();
        private readonly RectF stock = new RectF();

        /// <summary>
        /// The desired height is 10 px plus vertical padding. The desired width is 5 px per status
        /// (5 when there are none) plus horizontal padding, so 3 statuses without padding ask for
        /// 15 by 10. The local function clamps to the spec under AtMost, uses the desired size
        /// under Unspecified, and takes the spec size otherwise.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            int measureDimension(int desiredSize, int measureSpec)
            {
                int result;
                var specSize = MeasureSpec.GetSize(measureSpec);
                var mode = MeasureSpec.GetMode(measureSpec);

                switch (mode)
                {
                    case MeasureSpecMode.AtMost:
                        result = Math.Min(specSize, desiredSize);
                        break;
                    case MeasureSpecMode.Unspecified:
                        result = desiredSize;
                        break;
                    default:
                        result = specSize;
                        break;
                }
                return result;
            }

            var w = 10;
            var h = 5;
            if(content.Count != 0) { 
                h *= content.Count;
            }

            var desiredWidth = h + PaddingLeft + PaddingRight;
            var desiredHeight = w + PaddingTop + PaddingBottom;

            int width;
            int height;

            width = measureDimension(desiredWidth, widthMeasureSpec);
            height = measureDimension(desiredHeight, heightMeasureSpec);
            SetMeasuredDimension(width, height);
        }
        #endregion
    }
}
