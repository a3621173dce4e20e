/*
 * Describes a GET for a file stored as test run evidence, with the evidence id and file name
 * placed as path segments: id 42 and log.txt give /plugins/servlet/raven/attachment/42/log.txt.
 * The second constructor reads both values from a RunFileAttachment, which must not be null
 * because its Id is dereferenced.
 */
using System.Collections.Generic;

using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Interface.Web.Request;

namespace XrayCore.Core.Services.Implementations.Web.Request.Download.TestRun.Evidence
{
    public class TestRunEvidenceDownload : BaseRequest
    {
        public readonly string EvidenceId;
        public readonly string FileName;

        public override Method Method => Method.GET;

        public override string Path => $"/plugins/servlet/raven/attachment/{EvidenceId}/{FileName}";

        public override IDictionary<string, string> Parameters => null;

        public override IDictionary<string, string> Header => null;

        public override object Body => null;

        #region CTOR

        public TestRunEvidenceDownload(string evidenceId, string fileName)
        {
            EvidenceId = evidenceId;
            FileName = fileName;
        }

        public TestRunEvidenceDownload(RunFileAttachment evidence) : this(evidence.Id.ToString(), evidence.FileName)
        {
            //do nothing else
        }

        #endregion
    }
}
