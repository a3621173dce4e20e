/*
 * Draws its text along a straight path in one of four directions, swapping the measured width and
 * height so vertical text gets a tall, narrow box. OnMeasure fills TextBounds with the pixel
 * bounds of the current text. OnDraw reuses those bounds to lay a centered path segment, shift it
 * for gravity and turn padding into path offsets for DrawTextOnPath. Drawing therefore relies on a
 * measure pass having run after the last text change.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Xray.Droid.UI.Views
{
    [Register("xray.droid.xray.droid.ui.views.DirectionalTextView")]
    public class DirectionalTextView : TextView
    {
        #region atts
        private readonly Rect TextBounds = new Rect();
        private int direction = ORIENTATION_START_TO_END;
        #endregion

        #region constants
        public const int ORIENTATION_UP_TO_DOWN = 0;
        public const int ORIENTATION_DOWN_TO_UP = 1;
        public const int ORIENTATION_START_TO_END = 2;
        public const int ORIENTATION_END_TO_START = 3;
        #endregion

        #region prop
        /// <summary>
        /// Layout is requested because horizontal and vertical directions swap the measured width
        /// and height, and the redraw rebuilds the path.
        /// </summary>
        public int Direction
        {
            get => direction;
            set
            {
                direction = value;

                RequestLayout();
                Invalidate(); // Forçar redraw
            }
        }
        /// <summary>
        /// True only for constants 0 and 1; every other value takes the horizontal branches in
        /// OnDraw.
        /// </summary>
        public bool IsVertical => direction == ORIENTATION_DOWN_TO_UP || direction == ORIENTATION_UP_TO_DOWN;
        #endregion

        #region ctors
        public DirectionalTextView(Context context) : base(context) { }
        public DirectionalTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            ProcessAttrs(attrs, 0, 0);
        }
        public DirectionalTextView(Context context, IAttributeSet attrs, int defStyleAttr) 
            : base(context, attrs, defStyleAttr)
        {
            ProcessAttrs(attrs, defStyleAttr, 0);
        }
        public DirectionalTextView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) 
            : base(context, attrs, defStyleAttr, defStyleRes)
        {
            ProcessAttrs(attrs, defStyleAttr, defStyleRes);
        }
        #endregion

        /// <summary>
        /// Reads startAt from the XML and style attributes, falling back to START_TO_END both when
        /// it is absent and when reading it throws. The single-argument constructor never calls
        /// this and keeps the field default.
        /// </summary>
        private void ProcessAttrs(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            var theme = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.DirectionalTextView,
                defStyleAttr, defStyleRes);
            if(theme != null)
            {
                try
                {
                    direction = theme.GetInt(Resource.Styleable.DirectionalTextView_startAt, ORIENTATION_START_TO_END);
                }
                catch
                {
                    direction = ORIENTATION_START_TO_END;
                }
                theme.Recycle();
            }
            RequestLayout();
            Invalidate(); // Forçar redraw
        }

        #region View Logic
        /// <summary>
        /// Measures the side across the text line: text height plus top and bottom padding, capped
        /// by the spec under AtMost, or exactly the spec size under Exactly. OnMeasure hands it the
        /// width spec for vertical text and the height spec for horizontal text.
        /// </summary>
        private int MeasureWidth(int measureSpec)
        {
            int result = 0;
            var specMode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);

            if (specMode == MeasureSpecMode.Exactly)
            {
                result = specSize;
            }
            else
            {
                result = TextBounds.Height() + PaddingTop + PaddingBottom;
                if (specMode == MeasureSpecMode.AtMost)
                {
                    result = Math.Min(result, specSize);
                }
            }
            return result;
        }
        /// <summary>
        /// Measures the side along the text line, text width plus left and right padding, with the
        /// same spec handling as MeasureWidth.
        /// </summary>
        private int MeasureHeight(int measureSpec)
        {
            int result = 0;
            var specMode = MeasureSpec.GetMode(measureSpec);
            var specSize = MeasureSpec.GetSize(measureSpec);

            if (specMode == MeasureSpecMode.Exactly)
            {
                result = specSize;
            }
            else
            {
                result = TextBounds.Width() + PaddingLeft + PaddingRight;
                if (specMode == MeasureSpecMode.AtMost)
                {
                    result = Math.Min(result, specSize);
                }
            }

            return result;
        }

        /// <summary>
        /// Example: text 100 px wide and 20 px tall, no padding and unconstrained specs;
        /// START_TO_END measures 100 by 20, and UP_TO_DOWN measures 20 by 100.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            Paint.GetTextBounds(Text.ToString(), 0, Text.Length, TextBounds);
            if (direction == ORIENTATION_START_TO_END || direction == ORIENTATION_END_TO_START)
            {
                SetMeasuredDimension(MeasureHeight(widthMeasureSpec), MeasureWidth(heightMeasureSpec));
            }
            else if (direction == ORIENTATION_UP_TO_DOWN || direction == ORIENTATION_DOWN_TO_UP)
            {
                SetMeasuredDimension(MeasureWidth(widthMeasureSpec), MeasureHeight(heightMeasureSpec));
            }
        }

        protected override void OnDraw(Canvas canvas)
        {
            int x0 = 0, y0 = 0, x1 = 0, y1 = 0;
            var drawingPath = new Path();
            canvas?.Save();

            // Each case lays a segment as long as the text width through the view's center. It
            // sits on the edge of the text band from which the glyphs grow inward, since
            // DrawTextOnPath puts glyph tops to the left of the direction of travel. Example:
            // START_TO_END in a 200 by 50 view with bounds 100 by 20 runs from (50,35) to
            // (150,35), with the baseline 10 px below center.
            switch (direction)
            {
                case ORIENTATION_UP_TO_DOWN:
                    x0 = (Width - TextBounds.Height()) >> 1;
                    y0 = (Height - TextBounds.Width()) >> 1;
                    x1 = (Width - TextBounds.Height()) >> 1;
                    y1 = (Height + TextBounds.Width()) >> 1;
                    break;
                case ORIENTATION_DOWN_TO_UP:
                    x0 = (Width + TextBounds.Height()) >> 1;
                    y0 = (Height + TextBounds.Width()) >> 1;
                    x1 = (Width + TextBounds.Height()) >> 1;
                    y1 = (Height - TextBounds.Width()) >> 1;
                    break;
                case ORIENTATION_START_TO_END:
                    x0 = (Width - TextBounds.Width()) >> 1;
                    y0 = (Height + TextBounds.Height()) >> 1;
                    x1 = (Width + TextBounds.Width()) >> 1;
                    y1 = (Height + TextBounds.Height()) >> 1;
                    break;
                case ORIENTATION_END_TO_START:
                    x0 = (Width + TextBounds.Width()) >> 1;
                    y0 = (Height - TextBounds.Height()) >> 1;
                    x1 = (Width - TextBounds.Width()) >> 1;
                    y1 = (Height - TextBounds.Height()) >> 1;
                    break;
            }

            // Horizontal gravity is resolved to Left or Right against the layout direction, so
            // Start and End follow right-to-left layouts.
            var hGravity = Android.Views.Gravity.GetAbsoluteGravity(Gravity, LayoutDirection) & GravityFlags.HorizontalGravityMask;
            var vGravity = Gravity & GravityFlags.VerticalGravityMask;

            var w = Math.Abs(x0 - x1);
            var h = Math.Abs(y0 - y1);

            var diffor_x = 0;
            var diffor_y = 0;

            // Vertical text is pinned to the edge and moved in by the text height only when its
            // glyphs would grow outward past that edge. Horizontal text shifts its centered
            // segment by half the free width. For example, width 200 and text 100 wide give -50
            // under left gravity, so the text spans 0 to 100.
            if (hGravity == GravityFlags.Start || hGravity == GravityFlags.Left)
            {
                if (IsVertical)
                {
                    x0 = 0;
                    x1 = 0;
                    diffor_x = TextBounds.Height() * (direction == ORIENTATION_UP_TO_DOWN ? 0 : 1);
                } else
                {
                    diffor_x = ((Width - w) >> 1) * -1;
                }
            }
            else if (hGravity == GravityFlags.End || hGravity == GravityFlags.Right)
            {
                if (IsVertical)
                {
                    x0 = Width;
                    x1 = Width;
                    diffor_x = TextBounds.Height() * (direction == ORIENTATION_UP_TO_DOWN ? -1 : 0);
                }
                else
                {
                    diffor_x = (Width - w) >> 1;
                }
            }

            // This mirrors the horizontal case. Vertical text moves by half the free height.
            // Horizontal text pins its baseline to the top or bottom edge and moves in by the text
            // height only when its glyphs would grow outward past that edge, e.g. 20 px down for
            // START_TO_END at the top.
            if (vGravity == GravityFlags.Top)
            {
                if (IsVertical)
                {
                    diffor_y = ((Height - h) >> 1) * -1;
                }
                else
                {
                    y0 = 0;
                    y1 = 0;
                    diffor_y = TextBounds.Height() * (direction == ORIENTATION_START_TO_END ? 1 : 0);
                }
            }
            else if (vGravity == GravityFlags.Bottom)
            {
                if (IsVertical)
                {
                    diffor_y = (Height - h) >> 1;
                } else
                {
                    y0 = Height;
                    y1 = Height;
                    diffor_y = TextBounds.Height() * (direction == ORIENTATION_START_TO_END ? 0 : -1);
                }
            }

            // start_x becomes the offset along the path and start_y the offset across it. Vertical
            // text therefore takes top or bottom padding for start_x and start or end padding for
            // start_y.
            var start_x = 0;
            var start_y = 0;

            if(IsVertical)
            {
                if(vGravity == GravityFlags.Top)
                {
                    start_x = PaddingTop;
                }
                else if(vGravity == GravityFlags.Bottom)
                {
                    start_x = PaddingBottom * -1;
                } else
                {
                    start_x = 0;
                }
            }
            else if (hGravity == GravityFlags.Start || hGravity == GravityFlags.Left)
            {
                start_x = PaddingStart;
            }
            else if (hGravity == GravityFlags.End || hGravity == GravityFlags.Right)
            {
                start_x = PaddingEnd * -1;
            }
            else
            {
                start_x = 0;
            }

            if (IsVertical)
            {
                if (hGravity == GravityFlags.Start || hGravity == GravityFlags.Left)
                {
                    start_y = PaddingStart;
                }
                else if (hGravity == GravityFlags.End || hGravity == GravityFlags.Right)
                {
                    start_y = PaddingEnd * -1;
                }
                else
                {
                    start_y = 0;
                }
            }
            else if(vGravity == GravityFlags.Top)
            {
                start_y = PaddingTop;
            }
            else if (vGravity == GravityFlags.Bottom)
            {
                start_y = PaddingBottom * -1;
            }
            else
            {
                start_y = 0;
            }
            // DrawTextOnPath measures offsets along the path and toward the right of its travel.
            // Each sign flips where that axis points against the screen direction the padding must
            // push; for example, PaddingTop moves DOWN_TO_UP text backwards along its upward path.
            start_x *= direction == ORIENTATION_START_TO_END || direction == ORIENTATION_UP_TO_DOWN ? 1 : -1;
            start_y *= direction == ORIENTATION_START_TO_END || direction == ORIENTATION_DOWN_TO_UP ? 1 : -1;

            drawingPath.MoveTo(x0, y0);
            drawingPath.LineTo(x1, y1);
            drawingPath.Offset(diffor_x, diffor_y);
            // DrawTextOnPath draws with this paint directly, so its color is set from the current
            // text color first.
            Paint.Color = new Color(CurrentTextColor);
            canvas?.DrawTextOnPath(Text, drawingPath, start_x, start_y, Paint);
            canvas?.Restore();
        }
        #endregion
    }
}
