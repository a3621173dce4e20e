namespace XrayCore.Core.Services.Interface.Business.Authentication.Environment
{
    /// <summary>
    /// A Jira Cloud instance; the app does not sign in to it.
    /// </summary>
    public class CloudJiraEnvironment : JiraEnvironment
    {
    }
}
