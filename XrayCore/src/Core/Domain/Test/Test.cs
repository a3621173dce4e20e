using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using XrayCore.Core.Services.Implementations.Web.Response.DTO;
using XrayCore.Extensions;

namespace XrayCore.Core.Domain.Test
{
    /// <summary>
    /// A test issue: its Jira data (id, summary, people) merged with the plug-in's test type.
    /// </summary>
    public class Test
    {
        public enum TestType
        {
            Unkown,
            Manual,
            Cucumber,
            Generic
        }

        public int Id { get; internal set; }
        public string Key { get; internal set; }
        public string Summary { get; internal set; }
        public TestType Type { get; internal set; }
        public string AssigneeKey { get; internal set; }
        public string ReporterKey { get; internal set; }
        /// <summary>A Cucumber scenario or a generic test's text; a manual test's steps as JSON.</summary>
        public string Definition { get; internal set; }

        /// <summary>
        /// One test per element of the plug-in's test list ({"key": "CALC-1", "type": "Manual", …}),
        /// completed with the Jira issue that jiraIssueByKey returns for its key. A type the enum
        /// does not know becomes Unkown.
        /// </summary>
        public static Test[] FromJSON(JArray xrayJson, Func<string, Issue> jiraIssueByKey)
        {
            return xrayJson.Select(json =>
            {
                var key = (string)json["key"];
                var issue = jiraIssueByKey(key);
                Enum.TryParse((string)json["type"], true, out TestType type);
                return new Test
                {
                    Id = issue.Id,
                    Key = key,
                    Summary = issue.Fields?.Summary,
                    Type = type,
                    AssigneeKey = issue.Fields?.Assignee?.Key,
                    ReporterKey = issue.Fields?.Reporter?.Key,
                    Definition = json["definition"]?.ToString()
                };
            }).ToArray();
        }

        public bool MatchString(string textConstraint)
        {
            return Key.KeepString(textConstraint)
                | Summary.KeepString(textConstraint)
                | Type.ToString().KeepString(textConstraint);
        }
    }
}
