/*
 * Maps a Jira issue status from JSON, including its nested statusCategory object. RestSharp fills
 * that object into IssueStatusCategoryDTO using the same DeserializeAs name matching.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Issue.Status
{
    public class IssueStatusDTO
    {
        [DeserializeAs(Name = "self")]
        public string SelfUrl { get; set; }

        [DeserializeAs(Name = "description")]
        public string Description { get; set; }

        [DeserializeAs(Name = "iconUrl")]
        public string IconUrl { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "statusCategory")]
        public IssueStatusCategoryDTO Category { get; set; }
    }

    /// <summary>
    /// The category carries its own key and color name alongside its id and name, separate from the
    /// status that contains it.
    /// </summary>
    public class IssueStatusCategoryDTO
    {
        [DeserializeAs(Name = "self")]
        public string SelfUrl { get; set; }

        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "colorName")]
        public string ColorName { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }
    }
}
