/*
 * Shapes for a test and its parts. TestDTO carries a list of preconditions. Definition holds
 * Steps, and each step's step, data and result texts arrive as a ComplexStringDTO that pairs a raw
 * form with a rendered form. TestDTO reads "definition" as a plain string, so it does not nest a
 * Definition object.
 */
using System.Collections.Generic;
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.Test
{
    public class TestDTO
    {
        [DeserializeAs(Name = "key")]
        public string Key { get; set; }
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        [DeserializeAs(Name = "definition")]
        public string Definition { get; set; }
        [DeserializeAs(Name = "self")]
        public string SelfURL { get; set; }
        [DeserializeAs(Name = "reporter")]
        public string ReporterKey { get; set; }
        /// <summary>
        /// Preconditions bind from the singular key "precondition" into a list of PreCondition.
        /// </summary>
        [DeserializeAs(Name = "precondition")]
        public List<PreCondition> Preconditions { get; set; }
        [DeserializeAs(Name = "type")]
        public string Type { get; set; }
        [DeserializeAs(Name = "status")]
        public string StatusName { get; set; }
    }

    public class PreCondition
    {
        [DeserializeAs(Name = "rank")]
        public int Rank { get; set; }
        /// <summary>
        /// The key "preconditionKey" fills Key, so PreCondition exposes it under the same name that
        /// TestDTO uses.
        /// </summary>
        [DeserializeAs(Name = "preconditionKey")]
        public string Key { get; set; }
        [DeserializeAs(Name = "self")]
        public string SelfURL { get; set; }
        [DeserializeAs(Name = "reporter")]
        public string ReporterKey { get; set; }
        [DeserializeAs(Name = "type")]
        public string Type { get; set; }
    }

    public class Definition
    {
        [DeserializeAs(Name = "steps")]
        public List<Step> Steps { get; set; }
    }

    public class Step
    {
        [DeserializeAs(Name = "id")]
        public int Id { get; set; }
        /// <summary>
        /// Index is held as sent, and nothing here reorders Steps by it.
        /// </summary>
        [DeserializeAs(Name = "index")]
        public int Index { get; set; }
        [DeserializeAs(Name = "step")]
        public ComplexStringDTO StepString { get; set; }
        [DeserializeAs(Name = "data")]
        public ComplexStringDTO DataString { get; set; }
        [DeserializeAs(Name = "result")]
        public ComplexStringDTO ResultString { get; set; }
        [DeserializeAs(Name = "attatchments")]
        public List<AttachmentDTO> Attachments { get; set; }
    }

    /// <summary>
    /// AttachmentDTO declares no properties, so deserializing a list of them yields objects that
    /// carry no data.
    /// </summary>
    public class AttachmentDTO
    {
    }

    public class ComplexStringDTO
    {
        [DeserializeAs(Name = "raw")]
        public string Raw { get; set; }
        [DeserializeAs(Name = "rendered")]
        public string HyperText { get; set; }
    }
}
