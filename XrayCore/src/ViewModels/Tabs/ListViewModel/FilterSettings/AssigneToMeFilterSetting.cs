/*
 * Filter setting whose whole state is an on/off toggle, because a value can't be picked from a
 * list. The base class gets true plus the default toggle. Clones copy only the toggle, and
 * equality and hashing combine the base identity with the localized titles.
 */
using System.Collections.Generic;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;

namespace XrayCore.ViewModels.Tabs.ListViewModel.FilterSettings
{
    public class AssigneToMeFilterSetting : BaseFilterSettings.BaseFilterSetting<AssigneToMeFilterSetting ,bool>
    {
        public override string Title => LocalizationService.GetTextFor(LC.Filter_Settings_AssignToMe_Title);
        public override string ShortTitle => LocalizationService.GetTextFor(LC.Filter_Settings_AssignToMe_ShortTitle);

        /// <summary>
        /// Stored under the class name, a compile-time constant, so the tag stays the same whatever
        /// language Title is shown in.
        /// </summary>
        internal override string PersistentTag => nameof(AssigneToMeFilterSetting);

        //default value for this setting is true
        public AssigneToMeFilterSetting(bool defaultIsToggled = true) : base(true, defaultIsToggled)
        {
        }

        protected override bool AllowValueSet(bool newValue)
        {
            return false; //we cant set the true/false by object selection, only by toggle setting
        }

        public override AssigneToMeFilterSetting Clone()
        {
            // The clone starts toggled on, then takes this instance's current IsToggled, so a
            // toggled-off setting gives a toggled-off clone.
            AssigneToMeFilterSetting clone = new AssigneToMeFilterSetting(true);
            clone.IsToggled = this.IsToggled;
            return clone;
        }

        public override bool Equals(object obj)
        {
            // Null and objects of any other class both end up as false; a match needs type, title,
            // toggle state, value and both defaults to agree.
            var item = obj as AssigneToMeFilterSetting;

            if (item == null)
            {
                return false;
            }

            return item.ImplementationType == ImplementationType
                && item.TypeOfHeld == this.TypeOfHeld
                && item.Title == this.Title
                && item.IsToggled == this.IsToggled
                && item.Value == this.Value
                && item.DefaultIsToggled == this.DefaultIsToggled
                && item.DefaultValue == this.DefaultValue;
        }

        public override int GetHashCode()
        {
            // Multiply-and-add hash: each step scales the running value by a fixed factor before
            // adding the next part, so the order of parts matters. Title and ShortTitle come from
            // LocalizationService, so the result can differ between display languages.
            var hashCode = -1722861552;
            hashCode = hashCode * -1521134295 + base.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Title);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ShortTitle);
            return hashCode;
        }
    }
}
