using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO
{
    /// <summary>
    /// Answer of the Jira issue search: one page of issues and the total number of matches.
    /// </summary>
    public class JiraDTO
    {
        [DeserializeAs(Name = "issues")]
        public List<Issue> Issues { get; set; }

        [DeserializeAs(Name = "total")]
        public int TotalAnswers { get; set; }
    }
}
