/*
 * Three exceptions with no members, which callers tell apart only by their type.
 */
using System;

namespace XrayCore.Core.Services.Interface.Web.Exceptions
{
    public class InvalidXrayLicenceException : Exception
    {
    }

    public class XrayUnsuportedVersionException : Exception
    {
    }

    public class XrayNotInstalledException : Exception
    {
    }
}
