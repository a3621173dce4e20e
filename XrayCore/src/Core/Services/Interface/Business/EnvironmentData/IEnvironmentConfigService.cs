/*
 * Field names paired with a contract that turns such names into field ids, syncs configuration and
 * exposes server instance details.
 */
using System.Threading.Tasks;
using XrayCore.Core.Domain.Xray;

namespace XrayCore.Core.Services.Interface.Business.EnvironmentData
{
    /// <summary>
    /// Holds readable field names, the kind of text GetFieldId takes as its name argument.
    /// </summary>
    public static class FieldId
    {
        public const string TestPlanStatus = "Test Plan Status";
        public const string TestExecutionStatus = "Test Execution Status";
        public const string JiraIssueRequirementStatus = "Requirement Status";
    }

    public interface IEnvironmentConfigService
    {
        ServerInstanceDetails InstanceDetails { get; }

        Task<string> GetFieldId(string name);

        Task<bool> SyncConfiguration();
    }
}
