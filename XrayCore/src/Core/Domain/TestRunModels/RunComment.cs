/*
 * Holds a run comment as plain text and its HTML form, both settable after construction.
 */
namespace XrayCore.Core.Domain.TestRunModels
{
    public class RunComment
    {
        public string Text { get; set; }
        public string HtmlText { get; set; }

        public RunComment(string text, string htmlText)
        {
            Text = text;
            HtmlText = htmlText;
        }
    }
}
