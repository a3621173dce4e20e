/*
 * Receives one test run: RestSharp's deserializer fills each property from the JSON key named in
 * its DeserializeAs attribute. Steps, defects, evidences and fix versions map onto their own DTOs
 * in the nested namespaces.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Defect;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Evidence;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun
{
    /// <summary>
    /// A test run. The dates are ISO text such as "2020-03-01T10:15:00Z"; Status is the status
    /// name and ColorHex its colour.
    /// </summary>
    public class TestRunDTO
    {
        /// <summary>
        /// An int, so a missing id reads as 0.
        /// </summary>
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "status")]
        public string Status { get; set; }

        /// <summary>
        /// Read from "color".
        /// </summary>
        [DeserializeAs(Name = "color")]
        public string ColorHex { get; set; }

        [DeserializeAs(Name = "testKey")]
        public string TestKey { get; set; }

        /// <summary>
        /// Read from "testExecKey": the key of the test execution that holds this run.
        /// </summary>
        [DeserializeAs(Name = "testExecKey")]
        public string TestExecutionKey { get; set; }

        [DeserializeAs(Name = "assignee")]
        public string Assignee { get; set; }

        [DeserializeAs(Name = "executedBy")]
        public string ExecutedBy { get; set; }

        [DeserializeAs(Name = "startedOnIso")]
        public string StartedOnIso { get; set; }

        [DeserializeAs(Name = "finishedOnIso")]
        public string FinishedOnIso { get; set; }

        [DeserializeAs(Name = "comment")]
        public string Comment { get; set; }

        /// <summary>
        /// Holds names only, read from "testEnvironments"; it stays null when the key is absent.
        /// </summary>
        [DeserializeAs(Name = "testEnvironments")]
        public List<string> TestEnvironmentNames { get; set; }

        [DeserializeAs(Name = "fixVersions")]
        public List<FixVersionDTO> FixVersions { get; set; }

        [DeserializeAs(Name = "defects")]
        public List<RunDefectDTO> Defects { get; set; }

        [DeserializeAs(Name = "evidences")]
        public List<RunEvidenceDTO> Evidences { get; set; }

        [DeserializeAs(Name = "steps")]
        public List<RunStepDTO> Steps { get; set; }
    }
}
