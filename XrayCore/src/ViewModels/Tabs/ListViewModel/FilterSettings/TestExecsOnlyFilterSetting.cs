/*
 * A toggle-only filter whose value is fixed to the string "Test Execution". AllowValueSet rejects
 * every new value, so the setting can only be switched on or off. Clone and Equals are built
 * around the toggle and that fixed value.
 */
using XrayCore.ViewModels.Element;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Extensions;


namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class TestExecsOnlyFilterSetting : BaseFilterSettings.BaseFilterSetting<TestExecsOnlyFilterSetting, string>
    {
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_TestExecOnly_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_TestExecOnly_ShortTitle);

        internal override string PersistentTag => "TestExecsOnlyFilterSetting";

        /// <summary>
        /// Toggled by default unless false is passed.
        /// </summary>
        public TestExecsOnlyFilterSetting(bool defaultIsToggled = true)
            : base("Test Execution", defaultIsToggled) { }

        /// <summary>
        /// Returning false for any value keeps Value at "Test Execution".
        /// </summary>
        protected override bool AllowValueSet(string newValue) => false;

        /// <summary>
        /// The clone always starts with DefaultIsToggled true, whatever this instance had, and then
        /// copies the current IsToggled.
        /// </summary>
        public override TestExecsOnlyFilterSetting Clone() =>
            new TestExecsOnlyFilterSetting(true)
            {
                IsToggled = IsToggled
            };


        #region Equal to me
        public override bool Equals(object obj)
        {
            var islc = obj as TestExecsOnlyFilterSetting;

            // Compares the type, title, current and default toggle state, and current and default
            // value.
            return islc is null
                   ? false
                   : islc.ImplementationType == this.ImplementationType
                     && islc.TypeOfHeld == this.TypeOfHeld
                     && islc.Title == this.Title
                     && islc.IsToggled == this.IsToggled
                     && islc.Value == this.Value
                     && islc.DefaultIsToggled == this.DefaultIsToggled
                     && islc.DefaultValue == this.DefaultValue;
        }
        public override int GetHashCode()
        {
            // Adds a fixed constant to the base hash instead of multiplying.
            var hashCode = 624022166;
            hashCode += base.GetHashCode();
            return hashCode;
        }

        #endregion
    }
}
