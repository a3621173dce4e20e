/*
 * A toggle-only filter whose value is fixed to the string "Test Plan". AllowValueSet rejects every
 * new value, so the setting can only be switched on or off. Clone carries over only the toggle
 * state, and Equals compares the toggle and value fields.
 */
using System.Collections.Generic;

using XrayCore.ViewModels.Element;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.Extensions;


namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class TestPlansOnlyFilterSetting : BaseFilterSettings.BaseFilterSetting<TestPlansOnlyFilterSetting, string>
    {
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_TestPlanOnly_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_TestPlanOnly_ShortTitle);

        internal override string PersistentTag => "TestPlansOnlyFilterSetting";

        /// <summary>
        /// Toggled by default unless false is passed.
        /// </summary>
        public TestPlansOnlyFilterSetting(bool defaultIsToggled = true) : base("Test Plan", defaultIsToggled) { }

        /// <summary>
        /// Returning false for any value keeps Value at "Test Plan".
        /// </summary>
        protected override bool AllowValueSet(string newValue) => false;

        /// <summary>
        /// The clone always starts with DefaultIsToggled true, whatever this instance had, and then
        /// copies the current IsToggled.
        /// </summary>
        public override TestPlansOnlyFilterSetting Clone() =>
            new TestPlansOnlyFilterSetting(true)
            {
                IsToggled = IsToggled
            };



        #region Equal to me
        public override bool Equals(object obj)
        {
            var islc = obj as TestPlansOnlyFilterSetting;

            // Compares the type, title, current and default toggle state, and current and default
            // value; ShortTitle is not compared.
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
            // Mixes the base hash with Title and ShortTitle.
            var hashCode = -1722861552;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            return hashCode;
        }

        #endregion
    }
}
