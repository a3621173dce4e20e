using XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Evidence;

namespace XrayCore.Core.Domain.TestRunModels
{
    /// <summary>
    /// A file attached to a test run or step, as evidence or as part of the step definition.
    /// </summary>
    public class RunFileAttachment
    {
        public int Id { get; internal set; }
        public string FileName { get; internal set; }

        public RunFileAttachment(int id, string fileName)
        {
            Id = id;
            FileName = fileName;
        }

        public static RunFileAttachment FromDTO(RunEvidenceDTO dto)
        {
            return new RunFileAttachment(dto.Id, dto.FileName);
        }
    }
}
