using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain;

namespace XrayCore.ViewModels.Element
{
    /// <summary>
    /// A list element for a defect issue, showing its resolution state and whether it is assigned
    /// to the current user.
    /// </summary>
    public class DefectIssueElementViewModel : BaseElementViewModel<JiraIssue>
    {
        private bool _isCurrentUser;

        /// <summary>
        /// Check if the assigned is the current user
        /// </summary>
        public bool IsCurrentUser
        {
            get => _isCurrentUser;
            internal set { if (_isCurrentUser != value) { _isCurrentUser = value; RaisePropertyChanged(); } }
        }

        /// <summary>
        /// Check if the asssocitaed issue is resolved
        /// </summary>
        public bool IsResolved => Content?.IsResolved ?? true;

        /// <summary>
        /// Gets the name of the issue status.
        /// </summary>
        /// <value>The name of the status.</value>
        public string StatusName => Content?.Status?.Name ?? "UNKOWN";

        /// <summary>
        /// Get HexCode of the resolution color
        /// </summary>
        public string ResolutionColorHex => (IsResolved) ? "#26B34B" : "#D8D8D8";

        /// <summary>
        /// Initializes a new instance of the <see cref="DefectIssueElementViewModel"/> class.
        /// </summary>
        /// <param name="content">Defect.</param>
        public DefectIssueElementViewModel(JiraIssue content) : base(content) {}
        public DefectIssueElementViewModel(string title, string description) : base(title, description){ }

        /// <summary>
        /// Content must not be null here, because it is dereferenced without any check.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content.Key;
            Description = Content.Summary;
            // Stored in a property so the binding is notified only when the value actually
            // changes.
            IsCurrentUser = _userService.Key == Content.AssigneeKey;
        }
    }
}
