/*
 * Two unrelated flat records that RestSharp fills by the keys in their DeserializeAs attributes;
 * neither one references the other.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Relational
{
    public class ExecutionRunDTO
    {
        /// <summary>
        /// Ids here are strings, unlike the int ids of ProjectDTO, so they are compared as text.
        /// </summary>
        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "status")]
        public string Status { get; set; }

        [DeserializeAs(Name = "key")]
        public string TestKey { get; set; }

        /// <summary>
        /// Rank is an integer kept as sent; nothing here sorts by it.
        /// </summary>
        [DeserializeAs(Name = "rank")]
        public int Rank { get; set; }
    }

    public class PlanExecutionDTO
    {
        [DeserializeAs(Name = "id")]
        public string Id { get; set; }

        [DeserializeAs(Name = "key")]
        public string Key { get; set; }

        [DeserializeAs(Name = "summary")]
        public string Summary { get; set; }

        [DeserializeAs(Name = "self")]
        public string SelfURL { get; set; }
    }
}
