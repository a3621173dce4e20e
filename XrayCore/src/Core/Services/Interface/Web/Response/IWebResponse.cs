/*
 * Web response contract with completion state, HTTP status, headers, raw and text content, and
 * error details, plus the CompletionStatus enum.
 */
using System;
using System.Collections.Generic;
using System.Net;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Interface.Web.Response
{
    /// <summary>
    /// Kept apart from StatusCode, this tells whether the request completed, failed, timed out or
    /// was aborted; None is the default value.
    /// </summary>
    public enum CompletionStatus
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }

    // Based on RestResponse 
    public interface IWebResponse
    {
        IWebRequest Request { get; }
        string ErrorMessage { get; }
        CompletionStatus ResponseStatus { get; }
        IDictionary<string, string> Headers { get; }
        string Server { get; }
        Uri ResponseUri { get; }
        Exception ErrorException { get; }
        byte[] RawBytes { get; }
        bool IsSuccessful { get; }
        HttpStatusCode StatusCode { get; }
        string Content { get; }
        string ContentEncoding { get; }
        long ContentLength { get; }
        string ContentType { get; }
        string StatusDescription { get; }
        Version ProtocolVersion { get;}
    }
}
