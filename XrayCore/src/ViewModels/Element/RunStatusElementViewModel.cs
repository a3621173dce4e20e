/*
 * Shows either a single RunStatus or one of three groups (all, pending, resolved) as a list
 * element with a title, a description and a group kind. The group constructor fills the title and
 * description with localized text by kind and refuses the Specific kind. SetContent passes the
 * content to the base and then marks the element Specific. Equality compares title, description
 * and group kind.
 */
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Implementations.Localization;


namespace XrayCore.ViewModels.Element
{
    public class RunStatusElementViewModel : BaseElementViewModel<RunStatus>
    {
        /// <summary>
        /// Specific stands for an element backed by one RunStatus; the other three name groups that
        /// carry localized text but no content.
        /// </summary>
        public enum GroupType
        {
            Specific,
            All,
            Pending,
            Resolved
        }

        private GroupType _runStatusType;

        public GroupType RunStatusType 
        {
            get => _runStatusType;
            // Returning early on an equal value means a notification is raised only when the kind
            // actually changes.
            internal set
            {
                if (_runStatusType == value)
                    return;

                _runStatusType = value;
                RaisePropertyChanged();
            }
        }

        public RunStatusElementViewModel(RunStatus content) : base(content) { }

        /// <summary>
        /// The base gets an empty title and description, which the switch then replaces by kind;
        /// for example, GroupType.Pending takes its title from the Run_Status_Pending text.
        /// </summary>
        public RunStatusElementViewModel(GroupType runStatusType) : base(string.Empty, string.Empty)  
        {
            RunStatusType = runStatusType;
            switch (RunStatusType)
            {
                case GroupType.All:
                    Title = _localizationService.GetTextFor(LC.Run_Status_ALL);
                    Description = _localizationService.GetTextFor(LC.Run_Status_Description_ALL);
                    break;
                case GroupType.Pending:
                    Title = _localizationService.GetTextFor(LC.Run_Status_Pending);
                    Description = _localizationService.GetTextFor(LC.Run_Status_Description_Pending);
                    break;
                case GroupType.Resolved:
                    Title = _localizationService.GetTextFor(LC.Run_Status_Resolved);
                    Description = _localizationService.GetTextFor(LC.Run_Status_Description_Resolved);
                    break;
                case GroupType.Specific:
                    // Specific has no group text of its own, so asking for it without a RunStatus
                    // fails at once.
                    throw new System.ArgumentException("Specific Element View Model should only be used with associated Data structure");
                default:
                    break;
            }
        }

        public override void SetContent(RunStatus content) {
            base.SetContent(content);
            // This runs after the base call, so the kind reads Specific once content has been set.
            RunStatusType = GroupType.Specific;
        }

        protected override void UpdateAttributes()
        {
            Title = Content.Name;
            Description = Content.Description;
        }

		/// <summary>
		/// Two group elements of the same kind compare equal because their localized title and
		/// description also match; Content itself is not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as RunStatusElementViewModel;
			return other != null && other.Title == Title && other.Description == Description &&
					other.RunStatusType == RunStatusType;
		}

		public override int GetHashCode() => base.GetHashCode();
    }
}
