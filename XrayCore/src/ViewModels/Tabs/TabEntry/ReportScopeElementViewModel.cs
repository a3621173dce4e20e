/*
 * Wraps a ReportScope, a name paired with a Version or TestPlan type, as a list element. Its Title
 * is copied from the scope's Name whenever the base class refreshes attributes.
 */
using XrayCore.ViewModels.Element;
using System;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    public class ReportScopeElementViewModel
    : BaseElementViewModel<ReportScopeElementViewModel.ReportScope>
    {

        public ReportScopeElementViewModel(ReportScope content) : base(content)
        {
        }

        public enum ReportScopeType
        {
            Version,
            TestPlan,
        }


        public class ReportScope
        {
            public ReportScope(ReportScopeType type, string name)
            {
                Name = name;
                Type = type;
            }
            public string Name { get; internal set; }
            public ReportScopeType Type { get; internal set; }
        }



        /// <summary>
        /// Reads Content.Name, so the element's Title comes from the scope's Name.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.Name;
        }
    }
}
