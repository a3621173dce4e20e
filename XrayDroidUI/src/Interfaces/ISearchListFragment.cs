/*
 * Lets a fragment report whether search is enabled, hold the search text and dismiss search.
 */
namespace Xray.Droid.UI.Interfaces
{
	public interface ISearchListFragment
	{
        bool IsSearchEnabled { get; }

        string SearchConstraint { get; set; }

		void DismissSearch();
	}
}
