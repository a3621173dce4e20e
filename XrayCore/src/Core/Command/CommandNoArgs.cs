/*
 * Wraps an async delegate in a command that starts it on the task scheduler and returns at once,
 * provided CanExecute allows it. The outcome is reported later through TriggerOnCommandExecuted as
 * a CommandResult. Runs queue on a one-slot semaphore, and each run sets IsExecuting, creates a
 * fresh cancellation source, and clears both when it ends. SetObservee and Observe hook a view
 * model's PropertyChanged so that the listed property names raise CanExecuteChanged. Call
 * SetObservee before Observe, because SetObservee empties the name set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;

namespace XrayCore.Core.Command
{
    /// <summary>
    /// Runs an async action without parameters; at most one run executes at a time. It can observe
    /// properties of a view model and raise CanExecuteChanged when one of them changes.
    /// </summary>
    public class Command : BaseCommand
    {
        private readonly Func<bool> CanExecuteFunc;
        private readonly Func<CancellationToken, Task<CompletionStatus>> ExecuteAction;

        private readonly object ExecutionLock = new object();
        private readonly SemaphoreSlim ExecutionSemaphore = new SemaphoreSlim(1, 1);

        private INotifyPropertyChanged observee;
        private readonly HashSet<string> observedProperties = new HashSet<string>();

        public event EventHandler CanExecuteChanged;

        public Command(string Tag, Func<bool> canExecute, Func<CancellationToken, Task<CompletionStatus>> execute) : base(Tag)
        {
            // A null predicate is replaced by one that always returns true.
            CanExecuteFunc = canExecute ?? (() => true);
            // A null action is replaced by one that finishes at once with Completed, which Execute
            // reports as Success.
            ExecuteAction = execute ?? (token => Task.FromResult(CompletionStatus.Completed));
        }

        /// <summary>
        /// Chains to the base constructor without a tag, unlike the overload above.
        /// </summary>
        public Command(Func<bool> canExecute, Func<CancellationToken, Task<CompletionStatus>> execute)
        {
            CanExecuteFunc = canExecute ?? (() => true);
            ExecuteAction = execute ?? (token => Task.FromResult(CompletionStatus.Completed));
        }

        /// <summary>
        /// Returns as soon as the run is scheduled, not when it ends. Passing forceExecute true
        /// skips the CanExecute check.
        /// </summary>
        public void Execute(bool forceExecute = false)
        {
            // The lock covers only the check and the scheduling. Two callers can both pass the
            // check, and their runs then wait their turn on the semaphore instead of being
            // dropped.
            lock (ExecutionLock)
            {
                if (!forceExecute && !CanExecute())
                    return;

                Task.Factory.StartNew(async () =>
                {
                    // The shared token fields and IsExecuting are changed only after this wait, so
                    // a queued run never overwrites the state of the run in progress.
                    await ExecutionSemaphore.WaitAsync();
                    tokenSource = new CancellationTokenSource();
                    cancellationToken = tokenSource.Token;

                    Exception commandException = null;
                    BaseCommandResult.ResultStatus commandStatus = BaseCommandResult.ResultStatus.Unknown;

                    IsExecuting = true;
                    try
                    {
                        // Any CompletionStatus value outside these three cases leaves the status
                        // Unknown.
                        switch (await ExecuteAction.Invoke(cancellationToken))
                        {
                            case CompletionStatus.Cancelled:
                                commandStatus = BaseCommandResult.ResultStatus.Cancelled;
                                break;
                            case CompletionStatus.Completed:
                                commandStatus = BaseCommandResult.ResultStatus.Success;
                                break;
                            case CompletionStatus.Failed:
                                commandStatus = BaseCommandResult.ResultStatus.Fail;
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception from the action is captured into the result instead of
                        // escaping the task.
                        commandException = e;
                        commandStatus = BaseCommandResult.ResultStatus.Exception;
                    }
                    finally
                    {
                        // Cleared before the result is raised, so handlers see the command as idle
                        // and no longer holding a token source.
                        IsExecuting = false;
                        tokenSource.Dispose();
                        tokenSource = null;
                        try
                        {
                            TriggerOnCommandExecuted(new CommandResult(CommandTag, commandStatus, commandException));
                        }
                        finally
                        {
                            // Released in an inner finally so that a throwing result handler still
                            // lets the next queued run start.
                            ExecutionSemaphore.Release();
                        }
                    }
                }, TaskCreationOptions.PreferFairness);
            }
        }

        public bool CanExecute() => CanExecuteFunc();

        /// <summary>
        /// Listens to the observee's PropertyChanged; the properties named with Observe raise
        /// CanExecuteChanged.
        /// </summary>
        public Command SetObservee(INotifyPropertyChanged newObservee)
        {
            // Removes the old subscription and also clears the observed names. newObservee must
            // not be null, or the subscription below throws.
            ClearObservers();
            observee = newObservee;
            observee.PropertyChanged += OnObserveePropertyChanged;
            return this;
        }

        public Command Observe(string propertyName)
        {
            // Names go into a HashSet, so repeats are ignored and matching is exact and
            // case-sensitive.
            observedProperties.Add(propertyName);
            return this;
        }

        public void ClearObservers()
        {
            if (observee != null)
                observee.PropertyChanged -= OnObserveePropertyChanged;
            observee = null;
            observedProperties.Clear();
        }

        private void OnObserveePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised on whichever thread raised PropertyChanged. A null or empty property name
            // matches only if that same value was passed to Observe.
            if (observedProperties.Contains(e.PropertyName))
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public class CommandResult : BaseCommandResult
        {
            /// <summary>
            /// The constructor is internal, so only this assembly creates results.
            /// </summary>
            internal CommandResult(string tag, ResultStatus status, Exception e) : base(tag, status, e)
            {
            }
        }
    }
}
