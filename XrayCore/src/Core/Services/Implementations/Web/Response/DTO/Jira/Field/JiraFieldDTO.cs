/*
 * Holds Jira field metadata mapped from JSON by RestSharp's DeserializeAs names. The nested schema
 * object describes the type of value the field holds.
 */
using System;
using System.Collections.Generic;

using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Jira.Field
{
    public class JiraFieldDTO
    {
        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }

        [DeserializeAs(Name = "custom")]
        public bool IsCustom { get; set; }

        [DeserializeAs(Name = "orderable")]
        public bool IsOrderable { get; set; }

        [DeserializeAs(Name = "navigable")]
        public bool IsNavegable { get; set; }

        [DeserializeAs(Name = "searchable")]
        public bool IsSearchable { get; set; }

        /// <summary>
        /// The names by which the field can be referenced in JQL clauses.
        /// </summary>
        [DeserializeAs(Name = "clauseNames")]
        public List<string> ClauseNames { get; set; }

        [DeserializeAs(Name = "schema")]
        public JiraFieldSchemaDTO Schema { get; set; }
    }

    public class JiraFieldSchemaDTO
    {
        [DeserializeAs(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Inside the schema object, the custom key is read as a string. At field level the same
        /// key name maps to the IsCustom boolean.
        /// </summary>
        [DeserializeAs(Name = "custom")]
        public string Namespace { get; set; }

        [DeserializeAs(Name = "customId")]
        public int CustomId { get; set; }

        [DeserializeAs(Name = "items")]
        public string Items { get; set; }

        [DeserializeAs(Name = "system")]
        public string System { get; set; }
    }
}
