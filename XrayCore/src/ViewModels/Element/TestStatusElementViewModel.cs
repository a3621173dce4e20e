/*
 * Shows a test status as a list element, with its name as the title, its requirement status name
 * as the description, and its color. The color setter notifies only on an ordinal change. Equality
 * also compares Content using the == operator.
 */
using System;
using XrayCore.Core.Domain;


namespace XrayCore.ViewModels.Element
{
    public class TestStatusElementViewModel : BaseElementViewModel<TestStatus>
    {
        #region local_properties
        private string _hexColor;
        #endregion

        public TestStatusElementViewModel(TestStatus content) : base(content) { }

        #region public_properties
        public string StatusHexColor
        {
            get => _hexColor;
            internal set
            {
                if (string.Equals(_hexColor, value, StringComparison.Ordinal))
                    return;

                _hexColor = value;
                RaisePropertyChanged();
            }
        }
        #endregion

        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            // A status without a requirement status gets a null description.
            Description = Content.StatusRequirement?.Name;
            StatusHexColor = Content.ColorHexCode;
        }

		public override bool Equals(object obj)
		{
			var other = obj as TestStatusElementViewModel;
			return other != null && other.Title == Title && other.Description == Description &&
					other.StatusHexColor == StatusHexColor && other.Content == Content;
		}

		public override int GetHashCode() => base.GetHashCode();
    }
}
