using XrayCore.Core.Domain;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// Opens the pre-condition screen for one pre-condition of a test. Two bundles are equal when
    /// they name the same pre-condition key.
    /// </summary>
    public class PreConditionNavigation : NavigationBundle
    {
        public readonly PreCondition PreCondition;

        public PreConditionNavigation(PreCondition preCondition)
        {
            PreCondition = preCondition;
        }

        public override bool Equals(object obj)
        {
            return obj is PreConditionNavigation other && other.PreCondition?.Key == PreCondition?.Key;
        }

        public override int GetHashCode()
        {
            return PreCondition?.Key?.GetHashCode() ?? 0;
        }

        public static bool operator ==(PreConditionNavigation left, PreConditionNavigation right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }

        public static bool operator !=(PreConditionNavigation left, PreConditionNavigation right)
        {
            return !(left == right);
        }
    }
}
