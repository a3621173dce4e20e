/*
 * One content entry of a run, with its id, rank, type, keyword, name, duration and status name,
 * bound by RestSharp from the keys in its attributes.
 */
using System;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Example
{
    public class RunContentDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }

        [DeserializeAs(Name = "rank")]
        public int Rank { get; set; }

        [DeserializeAs(Name = "type")]
        public string Type { get; set; }

        [DeserializeAs(Name = "keyword")]
        public string Keyword { get; set; }

        [DeserializeAs(Name = "name")]
        public string Name { get; set; }
        
        /// <summary>
        /// Duration stays a string, so callers must parse it before summing or comparing durations.
        /// </summary>
        [DeserializeAs(Name = "duration")]
        public string Duration { get; set; }
        
        [DeserializeAs(Name = "status")]
        public string StatusName { get; set; }
    }
}
