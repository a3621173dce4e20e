/*
 * Lets a fragment report whether its filter menu is enabled, and show or dismiss its filter
 * options.
 */
namespace Xray.Droid.UI.Interfaces
{
	public interface IFilterListFragment
	{
        bool IsFilterMenuEnabled { get; }

		void ShowFilterOptionsView();
		void DismissFilterOptionsView();
	}
}
