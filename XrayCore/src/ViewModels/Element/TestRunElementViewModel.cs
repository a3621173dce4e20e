/*
 * Shows one test run as a list element. Its title combines the test key and the execution key;
 * alongside it sit the test summary, a localized test type, the upper-cased status, a comma-joined
 * list of fix versions, a status color, and whether the run is assigned to the signed-in user.
 * UpdateAttributes derives all of these from Content. Each property setter raises a change
 * notification only when an ordinal comparison finds a different value. The two header properties
 * supply localized labels for the type and version fields, and equality uses title, description,
 * assignee match and color.
 */
using System;
using System.Linq;
using XrayCore.Core.Domain;
using XrayCore.Core.Services.Implementations.Localization;


namespace XrayCore.ViewModels.Element
{
    public class TestRunElementViewModel : BaseElementViewModel<TestRun>
    {
        #region local_properties
        private string _runID;
        private string _testType;
        private string _testStatus;
        private string _testVersions;
        private bool _isCurrentUser;
        private string _statusHexColor;
        #endregion

        public TestRunElementViewModel(TestRun content) : base(content) { }
		/// <summary>
		/// Creates an element without content, with only a title and description.
		/// </summary>
		public TestRunElementViewModel(string title, string description) : base(title, description) { }

        #region public_properties
        public string RunID
        {
            get => _runID;
            internal set
            {
                if (string.Equals(_runID, value, StringComparison.Ordinal))
                    return;

                _runID = value;
                RaisePropertyChanged();
            }
        }

        public string TestType
        {
            get => _testType;
            internal set
            {
                if (string.Equals(_testType, value, StringComparison.Ordinal))
                    return;

                _testType = value;
                RaisePropertyChanged();
            }
        }

        public string TestStatus
        {
            get => _testStatus;
            internal set
            {
                if (string.Equals(_testStatus, value, StringComparison.Ordinal))
                    return;

                _testStatus = value;
                RaisePropertyChanged();
            }
        }

        public string TestVersions
        {
            get => _testVersions;
            internal set
            {
                if (string.Equals(_testVersions, value, StringComparison.Ordinal))
                    return;

                _testVersions = value;
                RaisePropertyChanged();
            }
        }

        public bool IsCurrentUser
        {
            get => _isCurrentUser;
            internal set
            {
                if (_isCurrentUser == value)
                    return;

                _isCurrentUser = value;
                RaisePropertyChanged();
            }
        }

        public string StatusHexColor
        {
            get => _statusHexColor;
            internal set
            {
                if (string.Equals(_statusHexColor, value, StringComparison.Ordinal))
                    return;

                _statusHexColor = value;
                RaisePropertyChanged();
            }
        }

		/// <summary>
		/// The text is looked up on every read; nothing is cached here.
		/// </summary>
		public string TestTypeHeader => 
			_localizationService.GetTextFor(LC.TestRun_Element_Test_Type_Header);
		
		public string TestVersionHeader =>
			_localizationService.GetTextFor(LC.TestRun_Element_Test_Version_Header);
        #endregion

        protected override void UpdateAttributes()
        {
            //erstmal den Key splitten - vorne steht die Typ-Bezeichnung
            string testProjectKey = Content.TestExecKey.Split('-')[0];

            string usedLocalizationKeyT = LC.Test;
            string usedLocalizationKeyTE = LC.TestExecution_Short;

            // The title takes the form localized Test text, a space, TestKey, " | ", localized
            // short execution text, a space, TestExecKey; for example, keys ABC-1 and ABC-2 give
            // "<Test> ABC-1 | <Execution> ABC-2".
            Title = _localizationService.GetTextFor(usedLocalizationKeyT) +
            ' ' + Content.TestKey +
            " | " + _localizationService.GetTextFor(usedLocalizationKeyTE) +
            ' ' + Content.TestExecKey;
            
            RunID = Content.Id.ToString();
            Description = Content?.TestSummary;
            TestType = ToLocalizedString(Content.TestType);
            // A missing status falls back to the localized unknown-type text; otherwise the status
            // is upper-cased, so "pass" becomes "PASS".
            TestStatus = Content?.Status?.ToUpper() ?? _localizationService.GetTextFor(LC.TestRun_Element_Test_Type_Unknown);
            // Version names are joined with commas and no spaces, for example "1.0,1.1"; a null
            // version list joins a single empty string, which gives an empty result.
            TestVersions = string.Join(",", Content?.FixVersions?.Select(v => v.Name) ?? new[] { string.Empty });
            var assignee = Content?.Assignee;
            // True when the user service key equals the run's assignee.
            IsCurrentUser = _userService.Key == assignee;
            IsClickable = true;
            StatusHexColor = Content.ColorHex;
        }

        /// <summary>
        /// Maps each listed test type to its localization key and returns the text for that key;
        /// Unkown uses the unknown-type key.
        /// </summary>
        private string ToLocalizedString(Core.Domain.Test.Test.TestType type)
        {
            string key = null;
            switch (type)
            {
                case Core.Domain.Test.Test.TestType.Unkown:
                    key = LC.TestRun_Element_Test_Type_Unknown;
                    break;
                case Core.Domain.Test.Test.TestType.Generic:
                    key = LC.TestRun_Element_Test_Type_Generic;
                    break;
                case Core.Domain.Test.Test.TestType.Manual:
                    key = LC.TestRun_Element_Test_Type_Manual;
                    break;
                case Core.Domain.Test.Test.TestType.Cucumber:
                    key = LC.TestRun_Element_Test_Type_Cucumber;
                    break;
            }
            return _localizationService.GetTextFor(key);
        }

		/// <summary>
		/// Equality also requires the same assignee match and the same color, so a run whose color
		/// changes no longer equals its earlier copy.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as TestRunElementViewModel;
			return other != null && other.Title == Title && other.Description == Description &&
					other.IsCurrentUser == IsCurrentUser && other.StatusHexColor == StatusHexColor;
		}

		public override int GetHashCode() => base.GetHashCode();
    }
}
