/*
 * Draws a horizontal stacked bar in which each tagged status takes a share of the content width
 * equal to its count divided by TotalCount. Each share gets a coloured strip along the bottom, an
 * optional translucent background and a text label of count, postfix and percentage. Setters and
 * the public add, remove and display methods store the value and call Invalidate, so OnDraw
 * rebuilds the layout from the status dictionary on every pass. Each nested Status draws itself
 * into the column OnDraw hands it and remembers that rectangle, which OnTouchEvent later hit-tests
 * to raise StatusClick with the touched Status as sender. OnMeasure asks the statuses for text
 * height and width to size the view, and any width left uncovered by statuses is painted as an
 * empty remainder.
 */
namespace Xray.Droid.UI.Views
{
    using Android.Content;
    using Android.Util;
    using Android.Views;
    using Android.Graphics;
    using Xray.Droid.Extensions;
    using Android.Content.Res;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static Android.Graphics.Typeface;
    using Android.Runtime;

    /// <summary>
    /// Register exposes the class to Android's Java side under this name, which is the name layout
    /// XML uses to place the view.
    /// </summary>
    [Register("xray.droid.xray.droid.ui.views.PercentageStatusBar")]
    public class PercentageStatusBar : View
    {
        #region Properties

        /// <summary>
        /// SP
        /// </summary>
        private float mainTextSize;
        /// <summary>
        /// Both text sizes hold pixel values: the attribute path stores GetDimensionPixelSize
        /// results, and the property setters convert from SP before storing.
        /// </summary>
        private float secondaryTextSize;

        /// <summary>
        /// Bar-wide switches; ShowCount and ShowPercent force the count or percentage label on for
        /// every status, and when they are false each Status's own nullable setting decides.
        /// </summary>
        private bool showCount;
        private bool showPercent;
        private bool showBackground;

        /// <summary>
        /// When the bar has no statuses, true draws a single zero-count placeholder status across
        /// the full width instead of a plain DefaultColor block.
        /// </summary>
        private bool showEmpty;

        /// <summary>
        /// Text drawn after the count in the secondary size; null, empty or whitespace skips it.
        /// </summary>
        private string countPostFix;

        /// <summary>
        /// Explicit total that TotalCount uses only when it exceeds the sum of the status counts.
        /// </summary>
        private int totalCount;

        /// <summary>
        /// DefaultColor fills the whole content area when there are no statuses and ShowEmpty is
        /// false; EmptyColor colours the placeholder status; FillColor paints the uncovered
        /// remainder of the bar.
        /// </summary>
        private Color defaultColor;
        private Color emptyColor;
        private Color fillColor;

        /// <summary>SP</summary>
        public float MainTextSize
        {
            get => mainTextSize;
            set
            {
                var oldValue = mainTextSize;
                // The stored value is in pixels, so the getter does not return the SP number
                // passed in, and the change check compares pixels with pixels.
                var newValue = Context.ToPx(value, ComplexUnitType.Sp);
                if (oldValue != newValue)
                {
                    this.mainTextSize = newValue;
                    this.Invalidate();
                }
            }
        }

        /// <summary>SP</summary>
        public float SecondaryTextSize
        {
            get => secondaryTextSize;
            set
            {
                var oldValue = secondaryTextSize;
                var newValue = Context.ToPx(value, ComplexUnitType.Sp);
                if (oldValue != newValue)
                {
                    this.secondaryTextSize = newValue;
                    this.Invalidate();
                }
            }
        }

        public bool ShowCount
        {
            get => showCount;
            set
            {
                // The field is written even when unchanged; only an actual change triggers a
                // redraw. The same pattern holds for the other boolean and colour setters.
                bool valueChanged = showCount != value;
                this.showCount = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public bool ShowPercent
        {
            get => showPercent;
            set
            {
                bool valueChanged = showPercent != value;
                this.showPercent = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public bool ShowBackground
        {
            get => showBackground;
            set
            {
                bool valueChanged = showBackground != value;
                this.showBackground = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public bool ShowEmpty
        {
            get => showEmpty;
            set
            {
                bool valueChanged = showEmpty != value;
                this.showEmpty = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public string CountPostFix
        {
            get => countPostFix;
            set
            {
                // string.Equals compares by value and treats two nulls as equal, so setting null
                // over null does not redraw.
                bool valueChanged = !string.Equals(countPostFix, value);
                this.countPostFix = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Statuses keyed by tag; OnDraw lays segments out left to right in this dictionary's
        /// enumeration order, and Add throws rather than replacing a status with a duplicate tag.
        /// </summary>
        private Dictionary<string, Status> content = new Dictionary<string, Status>(0); //Key = Tag Name of Status

        /// <summary>
        /// Total allocated count of the states on screen
        /// </summary>
        public int TotalCount
        {
            get
            {
                int answer = 0;
                // Sums the counts on every read, so the total follows AddStatus and RemoveStatus
                // without separate bookkeeping.
                content.Values.ForEach(status => answer += status.Count);

                // Example: counts 30 and 90 with totalCount 200 give 200, so statuses cover 60% of
                // the width and the rest is drawn as empty remainder; with totalCount 50 the sum
                // 120 wins and statuses cover the whole bar.
                return totalCount > answer ? totalCount : answer;
            }
            set
            {
                // The check compares against the derived total, not the stored field: with counts
                // summing to 120, setting 100 redraws and stores 100, while the getter keeps
                // returning 120.
                bool valueChanged = TotalCount != value;
                this.totalCount = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public Color DefaultColor
        {
            get => defaultColor;
            set
            {
                bool valueChanged = this.defaultColor != value;
                this.defaultColor = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public Color FillColor
        {
            get => fillColor;
            set
            {
                bool valueChanged = this.fillColor != value;
                this.fillColor = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }

        public Color EmptyColor
        {
            get => emptyColor;
            set
            {
                bool valueChanged = this.emptyColor != value;
                this.emptyColor = value;
                if (valueChanged)
                {
                    this.Invalidate();
                }
            }
        }
        #endregion

        #region Private Variables

        //Settings
        internal int barHeight_dp = 6; // Constant
        /// <summary>
        /// Static, so these offsets are shared by every instance and by Status, which reads them
        /// directly while drawing and measuring.
        /// </summary>
        internal static int barYBottomOffset = 0;
        internal static int textYBottomOffset = 5;

        //Click Event
        public event EventHandler StatusClick
        {
            add
            {
                // GetInvocationList uses delegate equality, so subscribing the same method on the
                // same target twice registers it once; removal has no such check.
                if (statusClick == null || !statusClick.GetInvocationList().Contains(value))
                    statusClick += value;
            }
            remove
            {
                statusClick -= value;
            }
        }

        private EventHandler statusClick;

        //Internal Draw Elements

        private Paint emptyTint = new Paint();
        /// <summary>
        /// Paint and rectangle are reused on each pass for the remainder and the no-status fill, so
        /// OnDraw allocates nothing for them.
        /// </summary>
        private RectF emptyDrawable = new RectF();
        
        #endregion

        #region Constructor

        /// <summary>
        /// Built from code, this path reads no attributes, so sizes stay 0, all switches false,
        /// colours at their default value and the postfix null until properties are set.
        /// </summary>
        public PercentageStatusBar(Context context) : base(context)
        {

        }

        public PercentageStatusBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            HandleAttr(attrs, 0, 0);
        }

        public PercentageStatusBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            HandleAttr(attrs, defStyleAttr, 0);
        }

        public PercentageStatusBar(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            HandleAttr(attrs, defStyleAttr, defStyleRes);
        }

        private void HandleAttr(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            // Resolves the styleable attributes, letting the default style attribute and style
            // resource supply values missing from the XML.
            TypedArray ta = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.PercentageStatusBar, defStyleAttr, defStyleRes);
            if (ta != null)
            {
                // These defaults are raw pixel sizes, 20 and 10, and unlike the property setters
                // no SP conversion is applied.
                this.mainTextSize = ta.GetDimensionPixelSize(Resource.Styleable.PercentageStatusBar_barMainTextSize, 20);
                this.secondaryTextSize = ta.GetDimensionPixelSize(Resource.Styleable.PercentageStatusBar_barSecondaryTextSize, 10);

                this.showCount = ta.GetBoolean(Resource.Styleable.PercentageStatusBar_barShowStatusCount, true);
                this.showPercent = ta.GetBoolean(Resource.Styleable.PercentageStatusBar_barShowStatusPercentage, true);
                this.showBackground = ta.GetBoolean(Resource.Styleable.PercentageStatusBar_barShowEmptyBackground, true);

                this.showEmpty = ta.GetBoolean(Resource.Styleable.PercentageStatusBar_showEmpty, false);

                string defaultColorString = ta.GetString(Resource.Styleable.PercentageStatusBar_defaultColor);
                // A missing colour attribute falls back to the literal colour string;
                // Color.ParseColor throws if a supplied string cannot be parsed.
                this.defaultColor = Color.ParseColor(defaultColorString ?? "#F5F5F5");

                string fillColorString = ta.GetString(Resource.Styleable.PercentageStatusBar_fillColor);
                this.fillColor = Color.ParseColor(fillColorString ?? "#FAFAFA");

                string emptyColorString = ta.GetString(Resource.Styleable.PercentageStatusBar_emptyColor);
                this.emptyColor = Color.ParseColor(emptyColorString ?? "#A1A1A1");

                this.countPostFix = ta.GetString(Resource.Styleable.PercentageStatusBar_countPostFix);
            }

            // Recycle returns the TypedArray to the system pool; it must not be read afterwards.
            ta?.Recycle();
        }

        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// <para> Adds a new status to the bar. If a status with the same <paramref name="tag"/> already exists, this request fails.</para>
        /// </summary>
        public void AddStatus(string tag, Color color, int count, bool? showCount = null, bool? showPercent = null)
        {
            // The Status keeps a reference to this bar so it can read the bar-wide settings and
            // TotalCount while drawing.
            var status = new Status(tag, color, count, this, showCount, showPercent);
            // Dictionary.Add throws ArgumentException when the tag is already present and
            // ArgumentNullException for a null tag, so an existing status is never replaced.
            content.Add(tag, status);
            this.Invalidate();
        }

        /// <summary>
        /// Removes a status with the <paramref name="tag"/> provided. If it exists.
        /// </summary>
        public void RemoveStatus(string tag)
        {
            // Unknown tags are ignored without a redraw.
            if (content.ContainsKey(tag))
            {
                content.Remove(tag);
                this.Invalidate();
            }
        }

        public void RemoveAll()
        {
            this.content.Clear();
            this.Invalidate();
        }

        public void StatusDisplayCount(string tag, bool? value)
        {
            if (content.ContainsKey(tag))
            {
                // The Status setter itself calls Invalidate on the bar; passing null hands the
                // decision back to the bar-wide setting.
                content[tag].ShowCount = value;
            }
        }

        public void StatusDisplayPercent(string tag, bool? value)
        {
            if (content.ContainsKey(tag))
            {
                content[tag].ShowPercent = value;
            }
        }

        #endregion

        #region View Overrides

        protected override void OnDraw(Canvas canvas)
        {
            // MinWidth = PaddingStart + PaddingRight
            // MinHeight = PaddingTop + PaddingStart
            // MeasureDimension() adjusts this view so that it has at least this much space

            var contentWidth = canvas.Width - PaddingStart - PaddingRight;
            // All drawing below uses x from 0 to contentWidth and y from 0 to contentHeight on the
            // canvas as given.
            var contentHeight = canvas.Height - PaddingTop - PaddingStart; // = barHeight + textHeight + bottomYOffset

            if (content.Count > 0)
            {
                int indicatorStart = 0;
                Status status;
                // HasNext is read again after taking each status, so the loop knows when the
                // current status is the last one.
                var iterator = content.Values.ToIterator();
                int compassCount = 0;
                while (iterator.HasNext)
                {
                    status = iterator.Next;
                    var hasMore = iterator.HasNext;

                    // Running sum of counts so far. It is added before the zero-count skip, so a
                    // zero-count status never advances it.
                    compassCount += status.Count;

                    //filter invalid
                    if (status.Count == 0) continue;

                    // Truncated to whole pixels: with TotalCount 120 and contentWidth 400, a count
                    // of 30 gives 0.25 * 400 = 100.
                    int percent = (int)(PercentageOf(status) * contentWidth);
                    // Example: counts 30 and 90 with no larger explicit total. The first segment
                    // ends at 100; the second reaches 120 >= 120 as the last status and is
                    // stretched to 400, absorbing pixels lost to truncation. With an explicit
                    // total above the sum the condition never holds, and each segment keeps its
                    // computed end.
                    var indicatorEnd = (compassCount >= TotalCount) && !hasMore ? contentWidth : indicatorStart + percent; // enforce edge case, >99.9995% -> 100%

                    // True when the stored total is below the status sum, so the sum sets the
                    // total. Status.Draw then draws a label only if its measured width fits the
                    // segment; when false, it draws the label regardless of width.
                    bool forceText = totalCount < TotalCount;

                    // Each status is drawn from the top of the content area, y 0, down to
                    // contentHeight.
                    status.Draw(canvas, indicatorStart, indicatorEnd, 0, contentHeight, forceText);
                    indicatorStart = indicatorEnd; // This indicator start == last indicator end
                }

                //Draws empty rest 
                if (indicatorStart != contentWidth)
                {
                    // Full-height translucent fill behind the uncovered part, matching the
                    // backgrounds statuses draw when ShowBackground is on.
                    if (ShowBackground)
                    {
                        // Color is assigned before Alpha because setting a Paint's colour also
                        // sets its alpha from that colour.
                        emptyTint.Color = fillColor;
                        emptyTint.Alpha = 70; // Increase Transparency
                        emptyDrawable.Set(indicatorStart, 0, contentWidth, contentHeight);
                        canvas.DrawRect(emptyDrawable, emptyTint);
                    }

                    emptyTint.Color = fillColor;
                    emptyTint.Alpha = 0xFF;
                    // Opaque strip barHeight_dp high along the bottom, continuing the status
                    // strips to the right edge.
                    emptyDrawable.Set(indicatorStart, contentHeight - barYBottomOffset - barHeight_dp, contentWidth, contentHeight - barYBottomOffset);
                    canvas.DrawRect(emptyDrawable, emptyTint);
                }
            }
            else
            {
                //draw one empty bar
                if (showEmpty)
                {
                    // Temporary zero-count status: its percentage is 0, so the label reads 0 or
                    // 0%, and it inherits the bar's show switches. Passing forceText true draws
                    // the label only if it fits the width.
                    Status status = new Status("EMPTY", emptyColor, 0, this, showCount, showPercent);

                    status.Draw(canvas, 0, contentWidth, 0, contentHeight, true);
                }
                else
                {
                    // No alpha is set here, so the alpha carried by DefaultColor itself applies
                    // through the Paint colour setter.
                    emptyTint.Color = defaultColor;
                    emptyDrawable.Set(0, 0, contentWidth, contentHeight);
                    canvas.DrawRect(emptyDrawable, emptyTint);
                }
            }
        }

        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // This is quite limited...
            // - dynamically computes height by max last (Status.MeasureHeight())
            // - uses text drawing space rather than canvas width as min width

            int onDrawMinWidth = 0; // This X.Width must be greater/equal than the total width drawn in onDraw()
            int onDrawMinHeight = 10; // This X.Height must be greater/equal than the total height drawn in onDraw()

            if (content.Count != 0)
            {
                //filter max status height
                int maxTextHeight = 0;
                //lambda propagation
                content.Values.ForEach(status => maxTextHeight = Math.Max(maxTextHeight, status.MeasureHeight()));

                // Adds the bar height and both offsets to the tallest Status.MeasureHeight()
                // value. With the defaults 6, 0 and 5 and a tallest status of 31, the minimum
                // height is 42 before padding.
                onDrawMinHeight = barHeight_dp + barYBottomOffset + textYBottomOffset + maxTextHeight;
            }

            //filter text width
            if (content.Count != 0)
            {
                //lambda propagation
                content.Values.ForEach(status => onDrawMinWidth = status.MeasureWidth());
            }
            // onDrawMinWidth is overwritten for each status, so it holds the text width of the
            // last status enumerated, or 0 when there are none.
            var minWidth = onDrawMinWidth + PaddingLeft + PaddingRight; // Min contentView Width
            var minHeight = onDrawMinHeight + PaddingTop + PaddingBottom; // MIN contentView Height

            // MeasureDimension reconciles each desired size with the constraint the parent passed
            // in.
            var finalWidth = MeasureDimension(minWidth, widthMeasureSpec);
            var finalHeight = MeasureDimension(minHeight, heightMeasureSpec);

            SetMeasuredDimension(finalWidth, finalHeight);
        }

        private int MeasureDimension(int desiredSize, int measureSpec)
        {
            int result = 0;
            int specSize = MeasureSpec.GetSize(measureSpec);
            MeasureSpecMode specMode = MeasureSpec.GetMode(measureSpec);

            // Unspecified takes the desired size, AtMost caps it at the parent's limit, and
            // Exactly takes the parent's size; for example, desired 42 under AtMost 30 yields 30.
            switch (specMode)
            {
                case MeasureSpecMode.Unspecified:
                    result = desiredSize;
                    break;
                case MeasureSpecMode.AtMost:
                    result = Math.Min(desiredSize, specSize);
                    break;
                case MeasureSpecMode.Exactly:
                    result = specSize;
                    break;
            }

            return result;
        }



        public override bool OnTouchEvent(MotionEvent motionEvent)
        {
            // The base handler runs first and its return value is passed on unchanged, so the
            // click lookup does not decide whether the touch is consumed.
            var result = base.OnTouchEvent(motionEvent);
            var action = motionEvent.ActionMasked;

            // Only the initial press is hit-tested; moves and releases are ignored.
            if ((action & MotionEventActions.Mask) == MotionEventActions.Down)
            {
                var x = (int)motionEvent.GetX();
                var y = (int)motionEvent.GetY();

                // Uses each status's rectangle from its last Draw; the first match raises
                // StatusClick with that Status as sender and stops the search.
                foreach (var status in content.Values)
                {
                    if (status.ClickEventTarget(x, y))
                    {
                        statusClick?.Invoke(status, new System.EventArgs());
                        break;
                    }
                }
            }

            return result;
        }

        #endregion
        /// <summary>
        /// Share of TotalCount for one status, for example 30 of 120 gives 0.25; a zero count
        /// returns 0 without dividing.
        /// </summary>
        float PercentageOf(Status status)
        {
            if (status.Count != 0f)
            {
                float total = 1.0f * TotalCount;
                return 1.0f * status.Count / total;
            }
            return 0.0f;
        }

        #endregion

        #region Nested Classes
        /// <summary>
        /// One segment of the bar: an immutable tag, colour and count, optional per-status label
        /// overrides, and the rectangle it was last drawn into.
        /// </summary>
        internal class Status
        {
            public readonly string Name;
            public readonly Color Color;
            public readonly int Count;

            /// <summary>
            /// Null means follow the bar-wide switch; true turns that label part on even when the
            /// bar's switch is off.
            /// </summary>
            bool? showCount;
            bool? showPercent;

            readonly PercentageStatusBar StatusBar; // To get configuration

            /// <summary>
            /// Last drawn rectangle, written by Draw and read by ClickEventTarget; all zero until
            /// the first Draw.
            /// </summary>
            int StartX;
            int StartY;
            int EndX;
            int EndY;

            public float Percentage => StatusBar.PercentageOf(this); // Calc: StatusBar.PercentageOf()

            public bool? ShowCount
            {
                get => showCount;
                // Unlike the bar's setters, this redraws even when the value is unchanged.
                set
                {
                    showCount = value;
                    StatusBar.Invalidate();
                }
            }

            public bool? ShowPercent
            {
                get => showPercent;
                set
                {
                    showPercent = value;
                    StatusBar.Invalidate();
                }
            }

            RectF myDrawable = new RectF();
            /// <summary>
            /// One Paint serves for background, strip and text, so each use sets alpha, size or
            /// typeface before drawing.
            /// </summary>
            Paint myTint = new Paint();

            internal Status(string name, Color color, int count, PercentageStatusBar bar, bool? showCount, bool? showPercent)
            {
                this.Name = name;
                this.Color = color;
                this.Count = count;
                this.StatusBar = bar;
                this.showCount = showCount;
                this.showPercent = showPercent;

                //Get Color Int from System
                this.myTint.Color = Color;
            }

            #region Methods
            /// <summary>
            /// Draws background, strip and label into the given column and records its bounds for
            /// hit testing.
            /// </summary>
            internal void Draw(Canvas canvas, int startX, int endX, int startY, int endY, bool forceText)
            {
                //Update Values
                StartX = startX;
                StartY = startY;
                EndX = endX;
                EndY = endY;

                // Rectangle tops use 0 and bottoms use height; OnDraw always passes startY 0, so
                // height equals endY.
                var width = endX - startX;
                var height = endY - startY;

                var measureText = string.Empty;

                // Set Background
                if (StatusBar.ShowBackground)
                {
                    // Translucent full-height background in the status colour; alpha is restored
                    // to opaque before the strip is drawn.
                    myTint.Alpha = 0x46; // Transparency
                    myDrawable.Set(StartX, 0, EndX, height);
                    canvas.DrawRect(myDrawable, myTint);
                }

                myTint.Alpha = 0xFF;

                //Draw Indicator ROW CASE
                myDrawable.Set(StartX, height - barYBottomOffset - StatusBar.barHeight_dp, EndX, height - barYBottomOffset);
                canvas.DrawRect(myDrawable, myTint);

                //Adjust Y if necessary
                int startDrawY = (int)(height / 2 + MeasureHeight() / 2 - StatusBar.barHeight_dp); // constant barHeight offset required, because Y0 is in top left corner
                // With forceText false the label is always drawn; with it true, the label is drawn
                // only when its measured width fits within the segment.
                if (MeasureText() <= width || !forceText)
                {
                    DrawText(canvas, StartX, startDrawY);
                }
            }

            void DrawText(Canvas canvas, int startX, int startY)
            {
                // A bar switch that is on forces the part on; otherwise the status's own value
                // decides, and null falls back to the bar value, which is false there. For
                // example, bar ShowCount false with status true shows the count, and bar true with
                // status false still shows it.
                var showCount = (!StatusBar.ShowCount) ? this.showCount ?? StatusBar.ShowCount : true;
                var showPercent = (!StatusBar.ShowPercent) ? this.showPercent ?? StatusBar.showPercent : true;

                string measureText = string.Empty;
                float offset = 0f;
                // Both parts: a bold count in the main size, then the postfix and the percentage
                // in parentheses in the secondary size, each placed after the measured width of
                // what came before.
                if (showCount && showPercent)
                {
                    measureText = $"{Count} ";
                    myTint.TextSize = StatusBar.mainTextSize;
                    myTint.SetTypeface(DefaultBold);
                    canvas.DrawText(measureText, startX, startY, myTint);
                    offset += myTint.MeasureText(measureText);

                    if (!string.IsNullOrWhiteSpace(StatusBar.countPostFix))
                    {
                        measureText = $"{StatusBar.CountPostFix} ";
                        myTint.TextSize = StatusBar.secondaryTextSize;
                        myTint.SetTypeface(Default);
                        canvas.DrawText(measureText, startX + offset, startY, myTint);
                        offset += myTint.MeasureText(measureText);
                    }

                    measureText = $"({ (FormatPercent())}%)";
                    myTint.TextSize = StatusBar.secondaryTextSize;
                    myTint.SetTypeface(Default);
                    canvas.DrawText(measureText, startX + offset, startY, myTint);
                    offset += myTint.MeasureText(measureText);
                }
                else if (showCount) // Draw count
                {
                    measureText = $"{Count} ";
                    myTint.TextSize = StatusBar.mainTextSize;
                    canvas.DrawText(measureText, startX, startY, myTint);
                    myTint.SetTypeface(DefaultBold);
                    offset += myTint.MeasureText(measureText);

                    if (!string.IsNullOrWhiteSpace(StatusBar.countPostFix))
                    {
                        measureText = $"{StatusBar.CountPostFix} ";
                        myTint.TextSize = StatusBar.secondaryTextSize;
                        myTint.SetTypeface(Default);
                        canvas.DrawText(measureText, startX + offset, startY, myTint);
                        offset += myTint.MeasureText(measureText);
                    }
                }
                else if (showPercent) // Draw percent
                {
                    // Percentage only: the number in the main size and bold, then the percent sign
                    // in the secondary size.
                    measureText = $"{(FormatPercent())}";
                    myTint.TextSize = StatusBar.mainTextSize;
                    myTint.SetTypeface(DefaultBold);
                    canvas.DrawText(measureText, startX, startY, myTint);
                    offset += myTint.MeasureText(measureText);

                    measureText = "%";
                    myTint.TextSize = StatusBar.secondaryTextSize;
                    myTint.SetTypeface(Default);
                    canvas.DrawText(measureText, startX + offset, startY, myTint);
                    offset += myTint.MeasureText(measureText);
                }
            }

            string FormatPercent()
            {
                // The custom format "0." prints a whole number with no decimals, so a share of
                // 0.256 gives 25.6 and prints as 26.
                return (Percentage * 100).ToString("0.");
            }

            float MeasureText()
            {
                // Mirrors DrawText's flag resolution and branches, summing Paint.MeasureText
                // widths instead of drawing.
                var showCount = (!StatusBar.ShowCount) ? this.showCount ?? StatusBar.ShowCount : true;
                var showPercent = (!StatusBar.ShowPercent) ? this.showPercent ?? StatusBar.showPercent : true;

                var measureText = string.Empty;
                float offset = 0f;
                if (showCount && showPercent) // Draw all
                {
                    measureText = $"{Count} ";
                    myTint.TextSize = StatusBar.mainTextSize;
                    myTint.SetTypeface(DefaultBold);
                    offset += myTint.MeasureText(measureText);

                    if (!string.IsNullOrWhiteSpace(StatusBar.countPostFix))
                    {
                        measureText = $"{StatusBar.CountPostFix} ";
                        myTint.TextSize = StatusBar.secondaryTextSize;
                        myTint.SetTypeface(Default);
                        offset += myTint.MeasureText(measureText);
                    }

                    measureText = $"({ (FormatPercent())}%)";
                    myTint.TextSize = StatusBar.secondaryTextSize;
                    myTint.SetTypeface(Default);
                    offset += myTint.MeasureText(measureText);
                }
                else if (showCount) // Draw count
                {
                    measureText = $"{Count} ";
                    myTint.TextSize = StatusBar.mainTextSize;
                    myTint.SetTypeface(DefaultBold);
                    offset += myTint.MeasureText(measureText);

                    if (!string.IsNullOrWhiteSpace(StatusBar.countPostFix))
                    {
                        measureText = $"{StatusBar.CountPostFix} ";
                        myTint.TextSize = StatusBar.secondaryTextSize;
                        myTint.SetTypeface(Default);
                        offset += myTint.MeasureText(measureText);
                    }
                }
                else if (showPercent) // Draw percent
                {
                    measureText = $"{(FormatPercent())}";
                    myTint.TextSize = StatusBar.mainTextSize;
                    myTint.SetTypeface(DefaultBold);
                    offset += myTint.MeasureText(measureText);

                    measureText = "%";
                    myTint.TextSize = StatusBar.secondaryTextSize;
                    myTint.SetTypeface(Default);
                    offset += myTint.MeasureText(measureText);
                }

                return offset;
            }

            internal int MeasureWidth()
            {
                // Truncates the float width toward zero.
                return (int)MeasureText();
            }

            internal int MeasureHeight()
            {
                float textHeight = 0f;

                // Counts the main size when counts can show at bar or status level and the
                // secondary size when percentages can, keeping the larger. With both on and sizes
                // 20 and 10 the text height is 20, and adding 6, 0 and 5 gives 31.
                if (StatusBar.showCount || showCount == true)
                    textHeight = Math.Max(textHeight, StatusBar.mainTextSize);

                if (StatusBar.showPercent || showPercent == true)
                    textHeight = Math.Max(textHeight, StatusBar.secondaryTextSize);

                return (int)(StatusBar.barHeight_dp + barYBottomOffset + textYBottomOffset + textHeight);
            }

#endregion
            internal bool ClickEventTarget(int x, int y)
            {
                // Bounds are inclusive on every side, so a point on the border between two
                // adjacent segments matches both, and OnTouchEvent picks whichever it reaches
                // first.
                var x_target = x >= StartX && x <= EndX;
                var y_target = y >= StartY && y <= EndY;
                return x_target && y_target;
            }
        }

        #endregion
    }
}
