/*
 * Contract for recording analytics events. Apart from RegisterUserAlias, SetJiraInstance and
 * Flush, each method records one kind of event. A search is recorded with its constraint, list
 * type and result count. Status changes, evidence creation or deletion, defect creation and
 * comment updates each come in two overloads, one for a whole TestRun and one for a single
 * RunStep. All methods except RegisterUserAlias return a Task.
 */
using System;
using System.Threading.Tasks;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using XrayCore.Core.Domain.TestRunModels;
using XrayCore.Core.Services.Interface.Business.Authentication.Environment;

namespace XrayCore.Core.Services.Interface.Tracking
{
    /// <summary>
    /// Tells apart the three defect flows reported through TrackCreateDefectEvent, named like the
    /// CreateDefect, CreateSubTask and AddSubTask repository calls.
    /// </summary>
    public enum DefectEventType
    {
        CreateDefect,
        CreateSubTask,
        AddSubTask
    }

    public interface ITrackingService
    {
        void RegisterUserAlias();

        Task SetJiraInstance(JiraEnvironment environment);

        #region SEARCH

        Task TrackSearchEvent(string searchConstraint, Type listType, int totalResults);

        #endregion

        #region TEST RUN UPDATE

        Task TrackUpdateTestStatusChangeEvent(TestRun testRun, TestStatus newStatus);

        Task TrackUpdateTestStatusChangeEvent(RunStep runStep, TestStatus newStatus);

        #endregion

        #region EVIDENCE UPDATE

        Task TrackCreateEvidenceEvent(TestRun testRun, string fileName, string contentType);

        Task TrackCreateEvidenceEvent(RunStep runStep, string fileName,
            string contentType);

        /// <summary>
        /// Deleted evidences is a params array, so one call can record several deletions at once.
        /// </summary>
        Task TrackDeleteEvidenceEvent(TestRun testRun, params RunFileAttachment[] deletedEvidences);

        Task TrackDeleteEvidenceEvent(RunStep runStep, params RunFileAttachment[] deletedEvidences);

        #endregion

        #region DEFECT CREATE

        Task TrackCreateDefectEvent(DefectEventType eventType, TestRun testRun, IssueType defectType, IssuePriority defectPriority);

        Task TrackCreateDefectEvent(DefectEventType eventType, RunStep runStep, IssueType defectType,
            IssuePriority defectPriority);

        #endregion

        #region COMMENT CREATE

        Task TrackUpdateCommentEvent(TestRun testRun, string comment);

        Task TrackUpdateCommentEvent(RunStep runStep, string comment);

        #endregion

        Task Flush();
    }
}
