/*
 * Holds one test run step as deserialized from JSON; RunStep.FromDTO turns it into a domain step,
 * reading each text's Raw value and replacing absent lists with empty arrays.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.Test;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Evidence;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step
{
    /// <summary>
    /// One step of a test run: its definition (step, data, expected result), its status name, the
    /// comment, and the files and defects attached to it.
    /// </summary>
    public class RunStepDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "index")]
        public int Index { get; set; }

        /// <summary>
        /// RunStep reads Step, Data, Result and Comment with null checks, so any of them may be
        /// absent.
        /// </summary>
        [DeserializeAs(Name = "step")]
        public ComplexStringDTO Step { get; set; }

        [DeserializeAs(Name = "data")]
        public ComplexStringDTO Data { get; set; }

        [DeserializeAs(Name = "result")]
        public ComplexStringDTO Result { get; set; }

        /// <summary>
        /// The status arrives as a plain name, not as a status object.
        /// </summary>
        [DeserializeAs(Name = "status")]
        public string Status { get; set; }

        [DeserializeAs(Name = "comment")]
        public ComplexStringDTO Comment { get; set; }

        /// <summary>
        /// Definition attachments and run evidences share the RunEvidenceDTO shape; only the JSON
        /// key tells them apart.
        /// </summary>
        [DeserializeAs(Name = "attachments")]
        public List<RunEvidenceDTO> Attachments { get; set; }

        [DeserializeAs(Name = "evidences")]
        public List<RunEvidenceDTO> Evidences { get; set; }

        [DeserializeAs(Name = "defects")]
        public List<RunDefectDTO> Defects { get; set; }
    }
}
