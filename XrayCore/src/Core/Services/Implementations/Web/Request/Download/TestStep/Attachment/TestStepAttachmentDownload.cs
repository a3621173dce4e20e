/*
 * Describes a GET for a test step attachment, with the attachment id and file name placed as path
 * segments, in the same path shape as evidence downloads: id 7 and shot.png give
 * /plugins/servlet/raven/attachment/7/shot.png. The RunFileAttachment constructor dereferences its
 * argument, so a null argument throws.
 */
using System.Collections.Generic;

using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Download.TestStep.Attachment
{
    public class TestStepAttachmentDownload : BaseRequest
    {
        public readonly string AttachmentId;
        public readonly string FileName;

        public override Method Method => Method.GET;

        public override string Path => $"/plugins/servlet/raven/attachment/{AttachmentId}/{FileName}";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        #region CTOR

        public TestStepAttachmentDownload(string attachmentId, string fileName)
        {
            AttachmentId = attachmentId;
            FileName = fileName;
        }

        public TestStepAttachmentDownload(RunFileAttachment attachment) : this(attachment.Id.ToString(), attachment.FileName)
        {
            //do nothing else
        }

        #endregion
    }
}
