/*
 * Shows a requirement status as a list element titled by its name, with its color held in
 * RequiremntColorHex, which notifies only on an ordinal change. The title-only constructor creates
 * an element with an empty description and no content.
 */
using System;
using static XrayCore.Core.Domain.TestStatus;


namespace XrayCore.ViewModels.Element
{
	public class TestStatusRequirementElementViewModel : BaseElementViewModel<RequirementStatus>
    {
		private string _requirementHex;
        public string RequiremntColorHex 
        { 
			get => _requirementHex;
			internal set
			{
				if (string.Equals(_requirementHex, value, StringComparison.Ordinal))
					return;

				_requirementHex = value;
				RaisePropertyChanged();
			}
        }

        public TestStatusRequirementElementViewModel(RequirementStatus content) : base(content)
        {
        }

		public TestStatusRequirementElementViewModel(string title) : base(title, string.Empty)
		{
			
		}

        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            RequiremntColorHex = Content.ColorHexCode;
        }
    }
}
