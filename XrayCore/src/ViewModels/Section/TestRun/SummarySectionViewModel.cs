/*
 * Backs the summary section of a test run, exposing the summary text, the status name and the
 * status colour. The constructor sets the localized title and status header once. It then calls
 * UpdateContext, which callers can invoke again later to refresh the run-dependent fields.
 */
using System;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;
using XrayCore.ViewModels.Element.TestRunDetails.Section;

namespace XrayCore.ViewModels.Section.TestRun
{
    public class SummarySectionViewModel : BaseSectionViewModel
    {
        string _summary;
        public string Summary
        {
            get
            {
                return _summary;
            }
            internal set
            {
                if (string.Equals(_summary, value, StringComparison.Ordinal))
                    return;
                _summary = value;
                RaisePropertyChanged(nameof(Summary));
            }
        }

        string _statusHeader;
        public string StatusHeader
        {
            get
            {
                return _statusHeader;
            }
            internal set
            {
                if (string.Equals(_statusHeader, value, StringComparison.Ordinal))
                    return;
                _statusHeader = value;
                RaisePropertyChanged(nameof(StatusHeader));
            }
        }

        string _statusName;
        public string StatusName
        {
            get
            {
                return _statusName;
            }
            internal set
            {
                if (string.Equals(_statusName, value, StringComparison.Ordinal))
                    return;
                _statusName = value;
                RaisePropertyChanged(nameof(StatusName));
            }
        }

        string _statusHexColor;
        public string StatusHexColor
        {
            get
            {
                return _statusHexColor;
            }
            internal set
            {
                if (string.Equals(_statusHexColor, value, StringComparison.Ordinal))
                    return;
                _statusHexColor = value;
                RaisePropertyChanged(nameof(StatusHexColor));
            }
        }

        /// <summary>
        /// This holds the run from the last UpdateContext call, and nothing in this class reads it.
        /// </summary>
        XrayCore.Core.Domain.TestRun Run;

        public SummarySectionViewModel(string summary, XrayCore.Core.Domain.TestRun run) 
        {
            Title = _localizationService.GetTextFor(LC.TestRunDetails_Summary_Title, 1); 
            StatusHeader = _localizationService.GetTextFor(LC.TestRunDetails_Status_Header, 1); 
            // The constructor reuses UpdateContext, so the first fill and later refreshes set the
            // same fields.
            UpdateContext(summary, run);
        }

        /// <summary>
        /// run must not be null, because its Status and ColorHex are read directly. The summary
        /// comes from a separate argument, not from the run. Values that are unchanged by ordinal
        /// comparison raise no notifications.
        /// </summary>
        public void UpdateContext(string summary, XrayCore.Core.Domain.TestRun run)
        {
            Run = run;
            Summary = summary;
            StatusName = run.Status;
            // The colour string is passed through without any check of its format.
            StatusHexColor = run.ColorHex;
        }
    }
}
