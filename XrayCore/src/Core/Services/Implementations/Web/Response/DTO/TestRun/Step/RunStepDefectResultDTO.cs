using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step
{
    /// <summary>
    /// The answer for one issue linked to a step as a defect; a MessageBean means the server
    /// refused that issue.
    /// </summary>
    public class RunStepDefectResultDTO
    {
        [DeserializeAs(Name = "messageBean")]
        public object MessageBean { get; set; }

        [DeserializeAs(Name = "testExecutionKey")]
        public string TestExecutionKey { get; set; }
    }
}
