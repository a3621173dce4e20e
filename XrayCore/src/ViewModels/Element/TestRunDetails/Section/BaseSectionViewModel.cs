/*
 * Base for test run detail sections. It gives them a Title whose setter compares ordinally and
 * raises PropertyChanged only when the text actually changes.
 */
using System;

namespace XrayCore.ViewModels.Element.TestRunDetails.Section
{
    public class BaseSectionViewModel : BaseViewModel
    {
        private string title;
        public string Title {
            get { return title; }
            internal set
            {
                if (string.Equals(title, value, StringComparison.Ordinal))
                    return;

                title = value;
                RaisePropertyChanged(nameof(Title));
            }
        }
    }
}
