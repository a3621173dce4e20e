/*
 * Status picker built on the generic list bottom sheet with a StatusAdapter; it can remember the
 * step element it was opened for.
 */
using Xray.Droid.UI.Adapters.RecyclerV.TestRunDetails;
using Xray.Droid.UI.Adapters.RecyclerV.ViewHolder.TestRunDetails;
using XrayCore.Core.Domain;
using XrayCore.ViewModels.Element;
using XrayCore.ViewModels.Element.TestRunDetails.ListElement;

namespace Xray.Droid.UI.Dialogs.BottomSheet
{
    public class RunStatusPickerDialog : BaseBottomListDialogFragment
        <TestStatus, TestStatusViewHolder, TestStatusElementViewModel>
    {
        /// <summary>
        /// Set by Show each time it is called; null when the dialog is opened without a step
        /// element.
        /// </summary>
        public TestStepElementViewModel TestStepElement { get; internal set; }

        public RunStatusPickerDialog(StatusAdapter adapter) : base(adapter)
        {
        }

        public void Show(Android.Support.V4.App.FragmentManager manager, string tag, 
            TestStepElementViewModel element = null)
        {
            TestStepElement = element; // assign it before showing dialog
            base.Show(manager, tag);
        }
    }
}
