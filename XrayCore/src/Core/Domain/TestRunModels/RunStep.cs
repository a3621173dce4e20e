using System.Linq;
using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Step;

namespace XrayCore.Core.Domain.TestRunModels
{
    /// <summary>
    /// One step of a test run: what to do (StepText), with which data, what to expect, and how it
    /// went (Status name, Comment, Evidences, Defects). Texts are the raw wiki text; the lists are
    /// never null.
    /// </summary>
    public class RunStep
    {
        public int Id { get; internal set; }
        public int Index { get; internal set; }
        public string StepText { get; internal set; }
        public string DataText { get; internal set; }
        public string ExpectedResultText { get; internal set; }
        public string Status { get; internal set; }
        public string Comment { get; internal set; }
        public RunFileAttachment[] Attachments { get; internal set; }
        public RunFileAttachment[] Evidences { get; internal set; }
        public RunDefect[] Defects { get; internal set; }

        public static RunStep FromDTO(RunStepDTO dto)
        {
            return new RunStep
            {
                Id = dto.Id,
                Index = dto.Index,
                StepText = dto.Step?.Raw,
                DataText = dto.Data?.Raw,
                ExpectedResultText = dto.Result?.Raw,
                Status = dto.Status,
                Comment = dto.Comment?.Raw,
                Attachments = dto.Attachments?.Select(RunFileAttachment.FromDTO).ToArray() ?? new RunFileAttachment[0],
                Evidences = dto.Evidences?.Select(RunFileAttachment.FromDTO).ToArray() ?? new RunFileAttachment[0],
                Defects = dto.Defects?.Select(RunDefect.FromDTO).ToArray() ?? new RunDefect[0]
            };
        }
    }
}
