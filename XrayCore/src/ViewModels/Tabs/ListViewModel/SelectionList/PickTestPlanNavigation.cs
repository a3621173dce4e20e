/*
 * Empty navigation bundle for opening the test plan picker; bundles are equal only when they are
 * the same object, and the operators treat two nulls as equal.
 */
using System;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.ListViewModel.SelectionList
{
    public class PickTestPlanNavigation : NavigationBundle
    {
        public PickTestPlanNavigation()
        {
        }

        public static bool operator !=(PickTestPlanNavigation left, PickTestPlanNavigation right)
           => !left?.Equals(right) ?? right is object;

        public static bool operator ==(PickTestPlanNavigation left, PickTestPlanNavigation right)
            => left?.Equals(right) ?? right is null;

        public override bool Equals(object obj)
            => ReferenceEquals(this, obj);

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
