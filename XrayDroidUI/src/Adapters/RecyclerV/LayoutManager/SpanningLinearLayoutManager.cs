/*
 * Lays out a linear RecyclerView so that every item gets an equal share of the available width or
 * height, depending on orientation. Each of the three layout-params factories passes the params it
 * builds through SpanLayoutSize before returning them, so every child is sized this way. Scrolling
 * is switched off in both directions, so the items are expected to fit in the visible space.
 */
using System;
using Android.Content;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;

namespace Xray.Droid.UI.Adapters.RecyclerV.LayoutManager
{
	public class SpanningLinearLayoutManager : LinearLayoutManager
	{
		public SpanningLinearLayoutManager(Context context) : base(context) { }

		public SpanningLinearLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout) { }

		public SpanningLinearLayoutManager(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

		public override RecyclerView.LayoutParams GenerateDefaultLayoutParams()
		{
			return SpanLayoutSize(base.GenerateDefaultLayoutParams());
		}

		public override RecyclerView.LayoutParams GenerateLayoutParams(Context c, IAttributeSet attrs)
		{
			return SpanLayoutSize(base.GenerateLayoutParams(c, attrs));
		}

		public override RecyclerView.LayoutParams GenerateLayoutParams(ViewGroup.LayoutParams lp)
		{
			return SpanLayoutSize(base.GenerateLayoutParams(lp));
		}

		/// <summary>
		/// With scrolling off, items past the visible space cannot be reached, which is why each
		/// item is shrunk to an equal share instead.
		/// </summary>
		public override bool CanScrollVertically()
		{
			return false;
		}

		public override bool CanScrollHorizontally()
		{
			return false;
		}

		/// <summary>
		/// Space left for items after padding, e.g. Width 1000 with 20 padding on each side gives
		/// 960.
		/// </summary>
		private int getHorizontalSpace()
		{
			return Width - PaddingRight - PaddingLeft;
		}

		private int getVerticalSpace()
		{
			return Height - PaddingBottom - PaddingTop;
		}

		/// <summary>
		/// Splits the padded space evenly by ItemCount and rounds. For example, 960 px across 3
		/// items gives 320 each, and 1000 px across 3 gives 333.33, rounded to 333. Only the
		/// dimension along the orientation is changed; the other is left as the base produced it.
		/// </summary>
		RecyclerView.LayoutParams SpanLayoutSize(RecyclerView.LayoutParams layoutParams)
		{
			if (Orientation == Horizontal)
			{
				layoutParams.Width = (int)Math.Round((double)getHorizontalSpace() / ItemCount);
			}
			else if (Orientation == Vertical)
			{
				layoutParams.Height = (int)Math.Round((double)getVerticalSpace() / ItemCount);
			}

			return layoutParams;
		}
	}
}
