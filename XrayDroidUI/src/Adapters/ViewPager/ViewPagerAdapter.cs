/*
 * Serves a replaceable list of fragments to a pager, with page titles produced by a
 * caller-supplied function of the position. The constructor copies the given fragments,
 * ReplaceFragments swaps the whole set and reports the change, and Count and GetItem read the
 * current list.
 */
using System;
using System.Collections.Generic;
using Android.Support.V4.App;
using Java.Lang;

namespace Xray.Droid.UI.Adapters.ViewPager
{
    public class ViewPagerAdapter : FragmentPagerAdapter
    {
        private readonly List<Fragment> Fragments;
        private readonly Func<int, string> FragName;

        public ViewPagerAdapter(FragmentManager manager, Func<int, string> fragName, params Fragment[] fragments) : base(manager)
        {
            Fragments = new List<Fragment>(fragments?.Length ?? 0);
            FragName = fragName;
            // A null fragments array leaves the list empty instead of throwing, so Count starts at
            // 0.
            if (fragments != null)
            {
                foreach (Fragment fragment in fragments)
                {
                    Fragments.Add(fragment);
                }
            }
        }

        public override int Count => Fragments.Count;
        public override Fragment GetItem(int position)
        {
            // A position outside 0..Count-1 throws ArgumentOutOfRangeException from the list.
            return Fragments[position];
        }

        public void ReplaceFragments(params Fragment[] fragments)
        {
            if (fragments == null)
            {
                // Unlike the constructor, a null array is rejected here, before the current
                // fragments are cleared.
                throw new System.ArgumentNullException(nameof(fragments));
            }
            Fragments.Clear();
            Fragments.AddRange(fragments);
            NotifyDataSetChanged();
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            // A null title from FragName becomes an empty string; fragName itself is called
            // without a check, so it must not be null.
            Java.Lang.String name = new Java.Lang.String(FragName(position) ?? string.Empty);
            return name;
        }
    }
}
