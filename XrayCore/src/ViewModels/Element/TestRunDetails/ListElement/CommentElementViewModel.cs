/*
 * Holds the text of a run comment in the Comment property for display. UpdateAttributes copies
 * RunComment.Text into it. The string constructor sets the text directly without any RunComment,
 * and the parameterless one leaves it null.
 */
using System;
using XrayCore.Core.Domain.TestRunModels;

namespace XrayCore.ViewModels.Element.TestRunDetails.ListElement
{
    public class CommentElementViewModel: BaseElementViewModel<RunComment>
    {
        string comment;
        public string Comment
        {
            get { return comment; }
            internal set
            {
                // Uses an ordinal comparison, so a change in case alone still raises
                // PropertyChanged.
                if (string.Equals(comment, value, StringComparison.Ordinal))
                    return;

                comment = value;
                RaisePropertyChanged(nameof(Comment));
            }
        }

        public CommentElementViewModel()
        { }

        public CommentElementViewModel(RunComment comment)
            :base(comment)
        { }

        public CommentElementViewModel(string commentText)
        {
            Comment = commentText;
        }

        protected override void UpdateAttributes()
        {
            Comment = Content.Text;
        }
    }
}
