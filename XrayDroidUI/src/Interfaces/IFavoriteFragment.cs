/*
 * Lets a fragment report its favourite availability and state, and toggle it.
 */
namespace Xray.Droid.UI.Interfaces
{
	public interface IFavoriteFragment
	{
        bool IsFavoriteEnabled { get; }
        bool IsFavorite { get; }

		void ToggleFavorite();
	}
}
