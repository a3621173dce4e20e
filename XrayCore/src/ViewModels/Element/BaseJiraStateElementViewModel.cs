/*
 * Provides a shared base for element view models backed by a Jira issue. They show the issue's
 * key, summary, upper-cased status and fix versions, and can load a per-status breakdown.
 * Subclasses supply the breakdown through AcquireStatusMap. UpdateStatusMapCommand runs
 * UpdateStatusMap, which guards with IsBusy, calls AcquireStatusMap and stores the result in
 * statusMap; OnUpdateMapCompleted then raises a StatusMap change or passes the error to
 * ErrorEvent. A loaded map is kept between runs and fetched again only when the command argument
 * forces a refresh. WeakHandler lets an element subscribe to a long-lived event source without
 * that source keeping it alive.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Runtime.CompilerServices;
using XrayCore.Core.Command;
using XrayCore.Core.Error;
using XrayCore.Core.Domain;
using XrayCore.Core.Domain.Jira;
using static XrayCore.Core.Command.BaseCommand;

#endregion

namespace XrayCore.ViewModels.Element
{
    /// <summary>
    /// Base View Model for all element that need to display their status
    /// </summary>
    public abstract class BaseJiraStateElementViewModel<TJiraContent> : BaseElementViewModel<TJiraContent>
    where TJiraContent : JiraIssue
    {

        #region Command Tags

        /// <summary>
        /// Tag given to the status map Command; both constructors use this same value.
        /// </summary>
        private const string UPDATE_STATUS_MAP_COMMAND_TAG = "UPDATE_STATUS_MAP_COMMAND_TAG";

        #endregion

        #region Public Properties

        /// <summary>
        /// Check if the assignee of the execution/plan is the current user
        /// </summary>
        public bool IsCurrentUser => Content?.AssigneeKey?.Equals(_userService.Key) ?? true;

        #endregion

        #region Interface Properties (Bindable)

        public string VersionHeader => "Version:";
        public string StatusHeader => "Status:";
        /// <summary>
        /// Holds the fix version names joined by commas, as set by UpdateAttributes; a change
        /// notification fires only when the text actually differs.
        /// </summary>
        public string VersionText
        {
            get => versionText;
            internal set { if (!string.Equals(versionText, value)) { versionText = value; RaisePropertyChanged(); } }
        }
        /// <summary>
        /// Holds the upper-cased status name, so a status named In Progress shows as IN PROGRESS;
        /// it is null when there is no content.
        /// </summary>
        public string StatusText
        {
            get => statusText;
            internal set { if (!string.Equals(statusText, value)) { statusText = value; RaisePropertyChanged(); } }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Read-only view over statusMap, null until the first load that returns data.
        /// UpdateStatusMap refills the same list on later loads, so a view taken earlier also shows
        /// the new entries.
        /// </summary>
        public IReadOnlyList<StatusInfo> StatusMap => statusMap?.AsReadOnly();

        #endregion

        #region Internal Methods

        /// <summary>
        /// Subclasses fetch the per-status breakdown for the given content here. UpdateStatusMap
        /// checks the token before and after this call and discards a result that arrives after
        /// cancellation; a null result leaves the stored map unchanged.
        /// </summary>
        protected abstract Task<StatusInfo[]> AcquireStatusMap(TJiraContent content, CancellationToken ct = default(CancellationToken));

        #endregion

        #region Commands

        /// <summary>
        /// Command whose bool argument is forceRefresh; each constructor creates and registers it,
        /// with CanUpdateStatusMap as its guard and OnUpdateMapCompleted as its completion
        /// callback.
        /// </summary>
        public Command<bool> UpdateStatusMapCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// Both constructors wire up the same command. Under the title/description form there is no
        /// content, so UpdateStatusMap reports Completed without fetching anything.
        /// </summary>
        public BaseJiraStateElementViewModel(TJiraContent content)
            : base(content)
        {
            UpdateStatusMapCommand = new Command<bool>(UPDATE_STATUS_MAP_COMMAND_TAG, CanUpdateStatusMap, UpdateStatusMap);
            RegisterCommand(UpdateStatusMapCommand, OnUpdateMapCompleted, true);
        }

        public BaseJiraStateElementViewModel(string title, string description)
            : base(title, description)
        {
            UpdateStatusMapCommand = new Command<bool>(UPDATE_STATUS_MAP_COMMAND_TAG, CanUpdateStatusMap, UpdateStatusMap);
            RegisterCommand(UpdateStatusMapCommand, OnUpdateMapCompleted, true);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Derives the bindable texts from the issue. The key becomes the title and the summary the
        /// description. Fix versions 1.0 and 1.1 give "1.0,1.1", and an issue with no fix versions
        /// gives an empty string. The element is also marked clickable.
        /// </summary>
        protected override void UpdateAttributes()
        {
            Title = Content?.Key;
            Description = Content?.Summary;
            StatusText = ((JiraIssue)Content)?.Status.Name.ToUpper();
            VersionText = string.Join(",",((JiraIssue) Content)?.FixVersions?.Select((fv) => fv.Name)?.ToArray() ?? new string[0]);
            IsClickable = true;
        }

        /// <summary>
        /// Refuses a new update while IsBusy is set; UpdateStatusMap sets it on entry, so
        /// overlapping loads are turned away at this check.
        /// </summary>
        protected virtual bool CanUpdateStatusMap(bool forceRefresh) => !IsBusy;

        /// <summary>
        /// Execution of update the status map
        /// </summary>
        /// <param name="forceRefresh">If set to <c>true</c> force refresh the map even if a localMap is loaded</param>
        /// <param name="ct">Cancelation Token.</param>
        private async Task<CompletionStatus> UpdateStatusMap(bool forceRefresh, CancellationToken ct = default(CancellationToken))
        {
            // Set before any check so a second run is refused while this one is in flight; every
            // exit path below clears it again.
            IsBusy = true;
            // Nothing to do without content, or when a map is already loaded and no refresh is
            // forced; both cases report Completed without calling AcquireStatusMap.
            if ((JiraIssue)Content == default(JiraIssue) || (StatusMap != default(IReadOnlyList<StatusInfo>) && !forceRefresh))
            {
                IsBusy = false;
                return CompletionStatus.Completed;
            }

            // Starts as Failed so that, if AcquireStatusMap throws or a cancelled return leaves
            // the try block, the finally block sees a status that is not Completed and keeps the
            // previous map.
            var completionStatus = CompletionStatus.Failed;
            StatusInfo[] acquiredData = null;

            try
            {
                //Check for Early Exit
                if (ct.IsCancellationRequested)
                {
                    return CompletionStatus.Cancelled;
                }

                acquiredData = await AcquireStatusMap(Content, ct);

                //Don't complete if the Task was cancelled
                if (ct.IsCancellationRequested)
                {
                    return CompletionStatus.Cancelled;
                }

                completionStatus = CompletionStatus.Completed;
            }
            finally
            {
                // Runs on every exit, including exceptions and the cancelled returns above, so
                // IsBusy does not stay set after a run.
                IsBusy = false;
                // The map is replaced only on a completed run that returned data; a null result
                // from AcquireStatusMap keeps the old entries.
                if (completionStatus == CompletionStatus.Completed && acquiredData != null)
                {
                    if (statusMap == default(List<StatusInfo>))
                    {
                        statusMap = acquiredData.ToList();
                    }
                    else
                    {
                        // Refills the existing list instead of assigning a new one, so read-only
                        // views already handed out by StatusMap show the current data.
                        statusMap.Clear();
                        statusMap.AddRange(acquiredData);
                    }
                }
            }

            return completionStatus;
        }

        /// <summary>
        /// On success, raises a change for StatusMap so bindings read the map again. A cancelled
        /// result is ignored. Any other failure is turned into an Error and raised on ErrorEvent
        /// through RunUI.
        /// </summary>
        protected virtual void OnUpdateMapCompleted(object sender, BaseCommandResult commandResult)
        {
            IsBusy = false;
            if (commandResult.Success)
            {
                RaisePropertyChanged("StatusMap");
            }
            else if (commandResult.Status != BaseCommand.BaseCommandResult.ResultStatus.Cancelled)
            {
                var error = Core.Error.Error.FromCommandResult(commandResult);
                RunUI<Core.Error.Error>(ErrorEvent, error);
            }
        }

        /// <summary>
        /// A handler that reaches the element only through a weak reference, so a long-lived
        /// event source does not keep it alive; once the element is collected, the handler removes
        /// itself with unsubscribe. Neither callback may capture the element.
        /// </summary>
        protected static EventHandler WeakHandler<TElement>(TElement element, Action<TElement> onEvent,
            Action<EventHandler> unsubscribe) where TElement : class
        {
            // Only a weak reference is kept, so the closure below adds no strong reference to the
            // element.
            var weakElement = new WeakReference<TElement>(element);
            // Declared before it is assigned so the lambda can pass itself to unsubscribe once the
            // target has been collected.
            EventHandler handler = null;
            handler = (sender, args) =>
            {
                if (weakElement.TryGetTarget(out var alive))
                    onEvent(alive);
                else
                    unsubscribe(handler);
            };
            return handler;
        }

        #endregion

        #region Local Properties

        /// <summary>
        /// Backing list for StatusMap; it stays null until the first load that returns data and is
        /// then reused across refreshes.
        /// </summary>
        protected List<StatusInfo> statusMap;

        #endregion

        #region Private Properties

        private string versionText;
        private string statusText;

        #endregion

        #region Internal Classes

        /// <summary>
        /// Immutable entry of the status map: a status's name, color, rank and finality, together
        /// with how many tests have it and what share that is.
        /// </summary>
        public class StatusInfo
        {
            public readonly string HexColor;
            public readonly string StatusName;
            public readonly bool IsFinal;
            public readonly int Amount;
            public readonly float Percentage;
            public readonly int Rank;
            public int Weight
            {
                get
                {
                    var weight = 0;
                    if ("PASS" == StatusName)
                    {
                        weight = 0;
                    }
                    else if ("TODO" == StatusName)
                    {
                        weight = 10000;
                    }
                    else if (IsFinal)
                    {
                        weight = Rank;
                    }
                    else
                    {
                        weight = 5000 + Rank;
                    }
                    return weight;
                }
            }

            /// <summary>
            /// Arguments come in the order name, color, rank, amount, percentage, isFinal. Rank and
            /// amount are both ints, so swapping them still compiles.
            /// </summary>
            public StatusInfo(string name, string colorHexCode, int rank, int amount, float percentage, bool isFinal)
            {
                this.StatusName = name;
                this.IsFinal = isFinal;
                this.HexColor = colorHexCode;
                this.Amount = amount;
                this.Percentage = percentage;
                this.Rank = rank;
            }
        }

        #endregion
    }
}
