/*
 * Comment text in raw and rendered forms, where IsEmpty is true only when both are null, empty or
 * whitespace.
 */
using RestSharp.Deserializers;

namespace XrayCore.Core.Services.Implementations.Web.Response.DTO.TestRun.Comment
{
    public class RunCommentDTO
    {
        [DeserializeAs(Name = "raw")]
        public string Text { get; set; }
        [DeserializeAs(Name = "rendered")]
        public string HtmlText { get; set; }

        public bool IsEmpty => string.IsNullOrWhiteSpace(Text) && string.IsNullOrWhiteSpace(HtmlText);
    }
}
