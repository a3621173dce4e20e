/*
 * Turns a CoverageDetail into bindable display state: the priority name as title, the total issue
 * count, and a read-only list of nested elements, one per requirement status. The constructor
 * calls UpdateAttributes, which copies these values and builds the nested list, dropping statuses
 * whose count is zero. Each nested RequirementElementViewModel gets the parent's total issue count
 * when it is built, together with its own status name, count, percentage and color. Every property
 * setter returns early on an unchanged value, so change notifications fire only on real changes.
 */
using System.Collections.Generic;
using System.Linq;
using XrayCore.Core.Domain.Jira;
using XrayCore.Extensions;

namespace XrayCore.ViewModels.Element.Jira
{
    public class CoverageElementViewModel: BaseElementViewModel<CoverageDetail>
    {
        int totalIssues;
        /// <summary>
        /// Mirrors Content.TotalIssues. The setter returns early on an equal value, so assigning
        /// the same count raises no PropertyChanged.
        /// </summary>
        public int TotalIssues
        {
            get { return totalIssues; }
            internal set
            {
                if (totalIssues == value)
                    return;

                totalIssues = value;
                RaisePropertyChanged(nameof(TotalIssues));
            }
        }

        IReadOnlyList<RequirementElementViewModel> requirementList;
        /// <summary>
        /// Replaced as a whole on each UpdateAttributes. The guard uses Equals, which for two
        /// distinct list instances is a reference comparison, so a freshly built list raises a
        /// change every time.
        /// </summary>
        public IReadOnlyList<RequirementElementViewModel> RequirementList
        {
            get { return requirementList; }
            internal set
            {
                if (Equals(requirementList, value))
                    return;

                requirementList = value;
                RaisePropertyChanged(nameof(RequirementList));
            }
        }

        public CoverageElementViewModel(CoverageDetail content) : base(content)
        {
            UpdateAttributes();
        }

        protected override void UpdateAttributes()
        {
            Title = Content.Priority.Name;
            TotalIssues = Content.TotalIssues;
            // Each RequirementDetail is wrapped together with the shared total, and entries whose
            // Count is 0 are then dropped. For details counting 5, 0 and 3, the list holds two
            // elements in source order.
            RequirementList = Content.RequirementDetails.Select(reqDetail => new RequirementElementViewModel(Content.TotalIssues, reqDetail))
                                                         .Where(element => element.Count != 0)
                                                         .ToList()
                                                         .AsReadOnly();
        }

        public override bool Equals(object obj)
        {
            // Equality depends on Title, TotalIssues and the requirement elements in order,
            // compared with SameSequenceAs. Any other type, or null, compares unequal.
            if (!(obj is CoverageElementViewModel that))
                return false;

            return that.Title == Title && that.TotalIssues == TotalIssues && that.RequirementList.SameSequenceAs(this.RequirementList);
        }

        public override int GetHashCode()
        {
            var hashCode = 272743279;
            // Folds the base hash, TotalIssues and the list's default hash into one value by
            // repeated multiply-and-add.
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + TotalIssues.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<IReadOnlyList<RequirementElementViewModel>>.Default.GetHashCode(RequirementList);
            return hashCode;
        }

        /// <summary>
        /// Represents one requirement status within a coverage detail. It carries the parent's
        /// total so a view can relate Count to it.
        /// </summary>
        public class RequirementElementViewModel: BaseElementViewModel<CoverageDetail.RequirementDetail>
        {
            int totalCount;
            public int TotalCount
            {
                get { return totalCount; }
                internal set
                {
                    if (totalCount == value)
                        return;

                    totalCount = value;
                    RaisePropertyChanged(nameof(TotalCount));
                }
            }

            int count;
            public int Count
            {
                get { return count; }
                internal set
                {
                    if (count == value)
                        return;

                    count = value;
                    RaisePropertyChanged(nameof(Count));
                }
            }

            float percent;
            public float Percent
            {
                get { return percent; }
                internal set
                {
                    // Copied from RequirementDetail.Percentage rather than computed from Count and
                    // TotalCount.
                    if (percent == value)
                        return;

                    percent = value;
                    RaisePropertyChanged(nameof(Percent));
                }
            }

            string colorHex;
            public string ColorHex
            {
                get { return colorHex; }
                internal set
                {
                    if (string.Equals(colorHex, value, System.StringComparison.Ordinal))
                        return;

                    colorHex = value;
                    RaisePropertyChanged(nameof(ColorHex));
                }
            }

            /// <summary>
            /// TotalCount comes from the caller and is the only value not read from content.
            /// </summary>
            public RequirementElementViewModel(int totalIssueCount, CoverageDetail.RequirementDetail content) : base(content)
            {
                Title = content.RequirementStatus.Name;
                TotalCount = totalIssueCount;
                Count = content.Count;
                Percent = content.Percentage;
                ColorHex = content.RequirementStatus.ColorHexCode;
            }

            /// <summary>
            /// Refreshes every displayed value except TotalCount, which keeps the value the
            /// constructor set.
            /// </summary>
            protected override void UpdateAttributes()
            {
                Title = Content.RequirementStatus.Name;
                Count = Content.Count;
                Percent = Content.Percentage;

                ColorHex = Content.RequirementStatus.ColorHexCode;
            }

            public override int GetHashCode()
            {
                var hashCode = 1424207305;
                // Combines the base hash with Count, Percent and ColorHex. TotalCount does not
                // take part.
                hashCode = hashCode * -1521134295 + base.GetHashCode();
                hashCode = hashCode * -1521134295 + Count.GetHashCode();
                hashCode = hashCode * -1521134295 + Percent.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ColorHex);
                return hashCode;
            }
        }
    }
}
