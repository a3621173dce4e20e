/*
 * Carries issue keys for an invalid defect type; it derives from Exception directly, so it has no
 * GetLocalizedMessage.
 */
using System;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class InvalidDefectTypeException : Exception
    {
        public InvalidDefectTypeException(string[] issueKeys)
        {
            this.IssueKeys = issueKeys;
        }

        public string[] IssueKeys
        {
            get;
        }
    }
}
