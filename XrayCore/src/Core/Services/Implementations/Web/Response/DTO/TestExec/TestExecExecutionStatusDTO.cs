/*
 * Status summary for a test execution: a total Count and a list of ExecutionStatusDTO, each giving
 * a status's name, description, flags and colour along with its own count and share.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestExec
{
    public class TestExecExecutionStatusDTO
    {
        [DeserializeAs(Name = "count")]
        public int Count { get; set; }
        [DeserializeAs(Name = "statuses")]
        public List<ExecutionStatusDTO> Statuses { get; set; }
    }

    public class ExecutionStatusDTO
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        [DeserializeAs(Name = "name")]
        public string Name { get; set; }
        [DeserializeAs(Name = "description")]
        public string Description { get; set; }
        [DeserializeAs(Name = "isFinal")]
        public bool IsFinal { get; set; }
        [DeserializeAs(Name = "color")]
        public string ColorHex { get; set; }
        [DeserializeAs(Name = "isNative")]
        public bool IsNative { get; set; }
        /// <summary>
        /// The C# names Count and Percentage differ from their keys, statusCount and statusPercent;
        /// renaming these properties is harmless, but changing the attributes changes what gets
        /// read.
        /// </summary>
        [DeserializeAs(Name = "statusCount")]
        public int Count { get; set; }
        [DeserializeAs(Name = "statusPercent")]
        public int Percentage { get; set; }
    }
}
