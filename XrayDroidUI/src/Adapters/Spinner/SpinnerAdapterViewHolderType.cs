/*
 * Two values that tell spinner adapter code which kind of view it is handling.
 */
namespace Xray.Droid.UI.Adapters.Spinner
{
	public enum SpinnerAdapterViewHolderType
	{
		SelectedView = 0,
		DropView = 1
	}
}
