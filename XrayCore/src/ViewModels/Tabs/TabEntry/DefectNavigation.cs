using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Navigation;

namespace XrayCore.ViewModels.Tabs.TabEntry
{
    /// <summary>
    /// Opens the defect screen for a defect linked to a test run or step. Unlike the list bundle of
    /// the same name in ListViewModel (project and version), this one names the defect itself. Two
    /// bundles are equal when they name the same issue key.
    /// </summary>
    public class DefectNavigation : NavigationBundle
    {
        public readonly RunDefect Defect;

        public DefectNavigation(RunDefect defect)
        {
            Defect = defect;
        }

        public override bool Equals(object obj)
        {
            return obj is DefectNavigation other && other.Defect?.IssueKey == Defect?.IssueKey;
        }

        public override int GetHashCode()
        {
            return Defect?.IssueKey?.GetHashCode() ?? 0;
        }

        public static bool operator ==(DefectNavigation left, DefectNavigation right)
        {
            if (left is null)
                return right is null;
            return left.Equals(right);
        }

        public static bool operator !=(DefectNavigation left, DefectNavigation right)
        {
            return !(left == right);
        }
    }
}
