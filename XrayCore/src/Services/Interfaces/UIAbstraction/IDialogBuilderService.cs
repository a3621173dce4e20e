/*
 * Shows a dialog with a positive button and, in the second overload, a negative one; each action
 * may be omitted.
 */
namespace XrayCore.Services.Interfaces.UIAbstraction
{
    public interface IDialogBuilderService
    {
        void ShowDialog(string title, string message, string positiveText, System.Action positiveAction = null);

        void ShowDialog(string title, string message, string positiveText,
            System.Action positiveAction, string negativeText,
            System.Action negativeAction = null);
    }
}
