/*
 * Carries the result of a sub-tab selection to OnShowTabSelection subscribers: the index, the tag,
 * the selected view model and any navigation bundle.
 */
namespace XrayCore.ViewModels.Tabs.TabEntry.SubHolder
{
    public class TabSelectionBundle
    {
        public readonly int SelectionIndex;
        public readonly string TabTag;
        public readonly BaseTabViewModel SelectedVM;
        public readonly Core.Navigation.NavigationBundle Bundle;

        internal TabSelectionBundle(int selectionIndex, string tabTag, BaseTabViewModel selectedVM,
            Core.Navigation.NavigationBundle bundle)
        {
            this.SelectionIndex = selectionIndex;
            this.TabTag = tabTag;
            this.SelectedVM = selectedVM;
            this.Bundle = bundle;
        }

        public override bool Equals(object obj)
        {
            if (obj is TabSelectionBundle tBundle)
            {
                // The view model is compared by reference through object casts, and Bundle is left
                // out. Two selections of the same tab at the same index are therefore equal
                // whatever bundle they carry.
                return (tBundle.SelectionIndex == this.SelectionIndex && tBundle.TabTag == this.TabTag && (object)tBundle.SelectedVM == (object)this.SelectedVM);
            }

            return false;
        }

        public override int GetHashCode()
        {
            var hashCode = 1280572512;
            // Combines the same three fields that Equals compares, leaving out Bundle.
            hashCode = hashCode * -1521134295 + this.SelectionIndex.GetHashCode();
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<string>.Default.GetHashCode(this.TabTag);
            hashCode = hashCode * -1521134295 + System.Collections.Generic.EqualityComparer<BaseTabViewModel>.Default.GetHashCode(this.SelectedVM);
            return hashCode;
        }
    }
}
