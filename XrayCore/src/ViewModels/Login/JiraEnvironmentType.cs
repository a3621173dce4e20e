/*
 * Kinds of Jira environment, with Unknown as the default value.
 */
namespace XrayCore.ViewModels.Login
{
    public enum JiraEnvironmentType
    {
        Unknown,
        Cloud,
        Server
    }
}
