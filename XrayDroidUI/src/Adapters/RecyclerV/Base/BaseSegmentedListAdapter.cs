/*
 * Flattens an ordered list of sections into one RecyclerView list, where each non-empty section
 * takes its element count plus one slot for an optional title row and an empty section takes none.
 * Every position is located by walking the sections and summing their SectionCount, which gives
 * the owning section and the offset inside it. GetItemViewType packs the position and a row kind
 * into one number, so OnCreateViewHolder can find the section that must create the holder and the
 * recycle path can recover the bound position. Binding, unbinding and click routing are delegated
 * to the section, which maps offsets to its own content list.
 */
using System;
using System.Collections.Generic;
using Android.Support.V7.Widget;
using System.Linq;
using Android.Views;
using Java.Lang;

namespace Xray.Droid.UI.Adapters.RecyclerV.Base
{

    /// <summary>
    /// Special adapter design mechanism that supports multiple
    /// @Sections styled contents. Each section will contain a unique flat array column of a specified contents, ordered by the section.
    /// Optionally each content can contain a @Title, which will be the first item of that specified section (index in view)
    /// </summary>
    public class BaseSegmentedListAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Row kinds kept in the last decimal digit of the packed view type; any other digit there
        /// means an unknown position.
        /// </summary>
        private const int TitleViewType = 1;
        private const int ContentViewType = 2;

        /// <summary>
        /// Order matters: a section's rows start after the SectionCount of every earlier section.
        /// </summary>
        private readonly List<IListSection> Sections;

        public BaseSegmentedListAdapter() : base()
        {
            Sections = new List<IListSection>();
        }

        /// <summary>
        /// Sums SectionCount, so a section with no elements adds nothing even when ShowTitle is
        /// set; 3 elements with a title plus 2 without give 6.
        /// </summary>
        public override int ItemCount
        {
            get
            {
                var itemCount = 0;
                Sections.ForEach(section
                    => itemCount += section.SectionCount
                );
                return itemCount;
            }
        }

        /// <summary>
        /// Returns the first non-empty section whose running total exceeds position, or null past
        /// the end; with sections of 4 and 2 slots, positions 0 to 3 map to the first and 4 to 5 to
        /// the second.
        /// </summary>
        private IListSection SectionFromPosition(int position)
        {
            var iteratorIndex = 0;
            var currentIndex = 0;

            foreach (var section in Sections)
            {
                var count = section.SectionCount;
                iteratorIndex += count;
                if (count > 0 && position < iteratorIndex) return section;
                currentIndex += count;
            }

            return null;
        }

        /// <summary>
        /// Returns -1 for a title row or a position past the end; for a content row it returns the
        /// offset from the section start, which still counts the title slot. With a titled 4-slot
        /// section first, position 2 gives 2, and BaseListSection subtracts 1 to reach element 1.
        /// </summary>
        public int PositionInSection(int globalPosition)
        {
            var iteratorIndex = 0;
            var currentIndex = 0;
            var localPosition = -1;
            foreach (var section in Sections)
            {
                var count = section.SectionCount;
                iteratorIndex += count;
                if (count > 0 && globalPosition < iteratorIndex)
                {
                    var localPos = globalPosition - currentIndex;

                    // Title check
                    if (section.ShowTitle && localPos == 0)
                    {
                        localPosition = -1;
                        break;
                    }
                    else
                    {
                        localPosition = localPos;
                        break;
                    }
                }
                currentIndex += count;
            }

            return localPosition;
        }

        /// <summary>
        /// Counts only the elements of earlier sections, not their title rows, and matches sections
        /// by SectionTAG. Returns -1 when no tag matches or the index is not below the given
        /// section's ElementCount; element 1 of a section after one holding 3 elements gives 4.
        /// </summary>
        public int GlobalElementPositionOf(IListSection section, int sectionElementPosition)
        {
            var currentIndex = 0;

            var finalIndex = -1;
            foreach (var s in Sections)
            {
                if (s.SectionTAG.Equals(section.SectionTAG))
                {
                    if (sectionElementPosition >= section.ElementCount) break;
                    finalIndex = sectionElementPosition + currentIndex;
                    break;
                }
                currentIndex += s.ElementCount;
            }
            return finalIndex;
        }

        private void BindToModel(RecyclerView.ViewHolder holder, int position)
        {
            // The last digit of the packed view type selects title or content handling; -1 and
            // other values match neither branch and the holder is left as it is.
            var viewType = GetItemViewType(position) % 10;
            var section = SectionFromPosition(position);

            if (viewType == ContentViewType)
            {
                var localPos = PositionInSection(position);
                if (localPos >= 0)
                {
                    section.BindToModel(localPos, holder);
                }
            }
            else if (viewType == TitleViewType)
            {
                // A title row is only bound while the section still shows its title.
                if (section.ShowTitle)
                    section.BindTitleToModel(holder);
            }
        }

        private void UnbindFromModel(RecyclerView.ViewHolder holder, int position)
        {
            var viewType = GetItemViewType(position) % 10;
            var section = SectionFromPosition(position);
            if (viewType == ContentViewType)
            {
                var localPos = PositionInSection(position);
                if (localPos >= 0)
                {
                    section.UnbindFromModel(localPos, holder);
                }
            }
            else if (viewType == TitleViewType)
            {
                if(section.ShowTitle)
                    section.UnbindTitleFromModel(holder);
            }
        }

        /// <summary>
        /// Encodes position * 10 + kind, so content at position 4 gives 42 and a title at position
        /// 0 gives 1, while positions outside every section return -1. Since RecyclerView only
        /// reuses a holder for the same view type, each holder stays tied to the one position it
        /// was created for.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            var iteratorIndex = 0;
            var viewType = -1;
            var currentIndex = 0;
            

            foreach (var section in Sections)
            {
                var count = section.SectionCount;
                iteratorIndex += count;
                if (count > 0 && position < iteratorIndex)
                {

                    var localPos = position - currentIndex;
                    // Title check
                    if (section.ShowTitle && localPos == 0)
                    {
                        viewType = 1;
                        break;
                    }
                    else
                    {
                        viewType = 2;
                        break;
                    }
                }
                currentIndex += count;
            }

            if (viewType != -1)
                return position * 10 + viewType;
            else
                return -1;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            BindToModel(holder, position);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            var target = holder as RecyclerView.ViewHolder;
            // The view type carries the position the holder was bound to (see GetItemViewType).
            UnbindFromModel(target, target.ItemViewType / 10);
        }

        public override void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            base.OnViewDetachedFromWindow(holder);
            var target = holder as RecyclerView.ViewHolder;
            // Uses the live adapter position; when a non-empty section exists, a holder with none
            // (-1) gets an offset of -1, view type -8, and matches neither unbind branch.
            UnbindFromModel(target, target.AdapterPosition);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var inflater = LayoutInflater.From(parent.Context);

            // Undoes GetItemViewType's packing: 42 gives kind 2 and position 4, and the section
            // owning position 4 spawns the holder.
            var innerViewType = viewType % 10;
            var section = viewType / 10;

            var sectionTarget = SectionFromPosition(section);

            if (innerViewType == TitleViewType)
                return sectionTarget.SpawnTitleViewHolder(inflater, parent);
            else if (innerViewType == ContentViewType)
                return sectionTarget.SpawnViewHolder(inflater, parent);

            // Reached only for an unknown kind, such as view type -1.
            return null;
        }

        /// <summary>
        /// Section edits return the adapter for chaining and do not notify RecyclerView, so callers
        /// must notify after changing sections.
        /// </summary>
        public BaseSegmentedListAdapter AddSection(IListSection section)
        {
            Sections.Add(section);
            return this;
        }

        public BaseSegmentedListAdapter InsertSection(int position, IListSection section)
        {
            Sections.Insert(position, section);
            return this;
        }

        public BaseSegmentedListAdapter RemoveAt(int position)
        {
            Sections.RemoveAt(position);
            return this;
        }

        public BaseSegmentedListAdapter Clear()
        {
            Sections.Clear();
            return this;
        }

        /// <summary>
        /// ElementCount is the number of content items and SectionCount the rows they occupy
        /// including any title; the adapter skips every section whose SectionCount is 0.
        /// </summary>
        public interface IListSection
        {
            string SectionTAG { get; }
            string Title { get; }

            int ElementCount { get;  }

            int SectionCount { get;  }

            bool ShowTitle { get; set; }

            RecyclerView.ViewHolder SpawnTitleViewHolder(LayoutInflater inflater, ViewGroup parent);

            RecyclerView.ViewHolder SpawnViewHolder(LayoutInflater inflater, ViewGroup parent);

            void BindToModel(int position, RecyclerView.ViewHolder holder);

            void BindTitleToModel(RecyclerView.ViewHolder holder);

            void UnbindFromModel(int position, RecyclerView.ViewHolder holder);

            void UnbindTitleFromModel(RecyclerView.ViewHolder holder);
        }

        /// <summary>
        /// High level adapter element, that can be used as a group to any object in the adapter
        /// </summary>
        public abstract class BaseListSection<TContent, TElementViewModel, TElementViewHolder>
            : IListSection
            where TContent : class
            where TElementViewModel : XrayCore.ViewModels.Element.BaseElementViewModel<TContent>
            where TElementViewHolder : Adapters.ViewHolder.BaseViewHolder<TElementViewModel, TContent>
        {

            /// <summary>
            /// Keeps the caller's list rather than a copy, so edits to it change the section's
            /// counts directly; the adapter is kept to map click positions back.
            /// </summary>
            protected BaseListSection(string title, string sectionTag, ref List<TElementViewModel> contents, BaseSegmentedListAdapter adapter)
            {
                Title = title;
                SectionTAG = sectionTag;
                SectionContent = contents;
                Adapter = adapter;
            }

            public string Title { get; }

            public string SectionTAG { get; }

            public bool ShowTitle { get; set; }

            public int ElementCount => SectionContent?.Count ?? 0;

            /// <summary>
            /// An empty section returns 0 even with ShowTitle set, so its title row disappears
            /// along with its content.
            /// </summary>
            public int SectionCount
            {
                get
                {
                    var elementCount = ElementCount;
                    if (elementCount != 0)
                        return elementCount + (ShowTitle ? 1 : 0);
                    return 0;
                }
            }

            public List<TElementViewModel> SectionContent;
            private BaseSegmentedListAdapter Adapter;

            public virtual void BindToModel(int position, RecyclerView.ViewHolder holder)
            {
                // position comes from PositionInSection, which counts the title slot; removing
                // that slot gives the index into SectionContent.
                var localPos = ShowTitle ? position - 1 : position;

                var element = SectionContent[localPos];
                var target = holder as TElementViewHolder;

                if (target != null)
                {
                    // Handlers added here are removed in UnbindFromModel, which the adapter runs
                    // on recycle and detach.
                    target.OnClick += OnItemClick;
                    target.OnLongClick += OnItemLongClick;
                    target.BindToModel(element);
                }
            }

            public virtual void UnbindFromModel(int position, RecyclerView.ViewHolder holder)
            {
                var localPos = ShowTitle ? position - 1 : position;

                var element = SectionContent[localPos];

                if (holder is TElementViewHolder target)
                {
                    target.OnClick -= OnItemClick;
                    target.OnLongClick -= OnItemLongClick;
                    target.UnBindFromModel();
                }
            }

            public abstract void BindTitleToModel(RecyclerView.ViewHolder holder);
            public abstract void UnbindTitleFromModel(RecyclerView.ViewHolder holder);
            public abstract RecyclerView.ViewHolder SpawnTitleViewHolder(LayoutInflater inflater, ViewGroup parent);
            public abstract RecyclerView.ViewHolder SpawnViewHolder(LayoutInflater inflater, ViewGroup parent);

            private EventHandler<ClickEventBundle<TElementViewModel>> onItemClicked;
            public event EventHandler<ClickEventBundle<TElementViewModel>> OnItemClicked
            {
                add
                {
                    // Adding a delegate that is already subscribed is ignored, so each listener
                    // runs once per click.
                    if (onItemClicked == null || !onItemClicked.GetInvocationList().Contains(value))
                        onItemClicked += value;
                }
                remove { onItemClicked -= value; }
            }

            /// <summary>
            /// The incoming position is treated as a global adapter position and mapped back
            /// through the adapter; the bundle carries the element's index within this section, not
            /// the global row.
            /// </summary>
            protected virtual void OnItemClick(object sender, int position)
            {
                // Invoke listener
                var locator = Adapter.PositionInSection(position);
                var localPos = locator - (ShowTitle ? 1 : 0);
                var click = new ClickEventBundle<TElementViewModel>(SectionContent[localPos], localPos);
                onItemClicked?.Invoke(sender, click);
            }

            private EventHandler<ClickEventBundle<TElementViewModel>> onItemLongClicked;
            public event EventHandler<ClickEventBundle<TElementViewModel>> OnItemLongClicked
            {
                add
                {
                    if (onItemLongClicked == null || !onItemLongClicked.GetInvocationList().Contains(value))
                        onItemLongClicked += value;
                }
                remove { onItemLongClicked -= value; }            
            }

            /// <summary>
            /// Mirrors OnItemClick for long presses, with the same title offset and section-local
            /// index.
            /// </summary>
            protected virtual void OnItemLongClick(object sender, int position)
            {
                // Invoke listener
                var locator = Adapter.PositionInSection(position);
                var localPos = locator - (ShowTitle ? 1 : 0);
                var click = new ClickEventBundle<TElementViewModel>(SectionContent[localPos], localPos);
                onItemLongClicked?.Invoke(sender, click);
            }
        }
    }
}
