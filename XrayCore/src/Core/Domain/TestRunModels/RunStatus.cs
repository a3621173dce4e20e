namespace XrayCore.Core.Domain.TestRunModels
{
    /// <summary>
    /// A status a run or step can be set to; the same data as TestStatus under the name the
    /// run-status pickers use.
    /// </summary>
    public class RunStatus : TestStatus
    {
        public RunStatus(string id, string name, string statusRequirementName, string description, string colorHexCode, int rank, bool isFinal)
            : base(id, name, statusRequirementName, description, colorHexCode, rank, isFinal)
        {
        }
    }
}
