/*
 * Runs a two-argument asynchronous action on a background task, optionally guarded by a predicate,
 * and reports each run's outcome through the base class's executed notification. Execute checks
 * the predicate under a lock, then schedules a task that waits on a one-slot semaphore, so runs
 * proceed one at a time in arrival order. Each run gets a fresh cancellation source, and the
 * action's CompletionStatus or exception is mapped to a ResultStatus. The outcome is packaged with
 * both arguments and the tag in a nested CommandResult.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace XrayCore.Core.Command
{
    public class Command<TParameter1, TParameter2> : BaseCommand
    {
        /// <summary>
        /// Predicate consulted by CanExecute; if none is supplied it is DefaultCanExecute, which
        /// accepts everything.
        /// </summary>
        readonly Func<TParameter1, TParameter2, bool> CanExecuteFunc;
        readonly Func<TParameter1, TParameter2, CancellationToken, Task<CompletionStatus>> ExecuteAction;

        /// <summary>
        /// The lock only covers checking the predicate and scheduling the task; the semaphore with
        /// one slot is what keeps two runs from overlapping.
        /// </summary>
        readonly object ExecutionLock = new object();
        readonly SemaphoreSlim ExecutionSemaphore = new SemaphoreSlim(1, 1);

        public Command(string Tag, Func<TParameter1, TParameter2, bool> canExecute, Func<TParameter1, TParameter2, CancellationToken, Task<CompletionStatus>> execute) : base(Tag)
        {
            // A null delegate is replaced with the default, so CanExecuteFunc and ExecuteAction
            // are never null after construction.
            CanExecuteFunc = canExecute ?? DefaultCanExecute;
            ExecuteAction = execute ?? DefaultExecuteAction;
        }

        /// <summary>
        /// Without a tag argument, the base class's parameterless constructor is used.
        /// </summary>
        public Command(Func<TParameter1, TParameter2, bool> canExecute, Func<TParameter1, TParameter2, CancellationToken, Task<CompletionStatus>> execute)
        {
            CanExecuteFunc = canExecute ?? DefaultCanExecute;
            ExecuteAction = execute ?? DefaultExecuteAction;
        }

        /// <summary>
        /// Executes the command on a new background Task preferring fairness (FIFO)
        /// </summary>
        /// <param name="parameter1">Parameter1.</param>
        /// <param name="parameter2">Parameter2.</param>
        public void Execute(TParameter1 parameter1, TParameter2 parameter2, bool forceExecute = false)
        {
            lock (ExecutionLock)
            {
                // forceExecute skips the predicate entirely; an exception thrown by the predicate
                // reaches the caller of Execute, because it happens outside the task.
                if (forceExecute || CanExecute(parameter1, parameter2))
                {
                    // Execute returns as soon as the task is scheduled and hands back nothing to
                    // await; completion is observed only through the executed notification.
                    Task.Factory.StartNew(async () =>
                    {
                        // A run queued behind a running one waits here, after the predicate has
                        // already passed, so the predicate is not checked again when the run
                        // finally starts.
                        await ExecutionSemaphore.WaitAsync();

                        // A new token source is created for every run, after the semaphore is
                        // held, so the shared tokenSource field belongs to the current run only.
                        tokenSource = new CancellationTokenSource();
                        cancellationToken = tokenSource.Token;

                        Exception commandException = null;
                        // Stays Unknown if the action returns a CompletionStatus value not matched
                        // below.
                        BaseCommandResult.ResultStatus commandStatus = BaseCommandResult.ResultStatus.Unknown;

                        IsExecuting = true;

                        try
                        {
                            // For example, an action returning Failed yields ResultStatus.Fail,
                            // and one that throws, even before returning a task, lands in the
                            // catch with ResultStatus.Exception.
                            switch (await ExecuteAction.Invoke(parameter1, parameter2, cancellationToken))
                            {
                                case CompletionStatus.Completed:
                                    commandStatus = BaseCommandResult.ResultStatus.Success;
                                    break;
                                case CompletionStatus.Failed:
                                    commandStatus = BaseCommandResult.ResultStatus.Fail;
                                    break;
                                case CompletionStatus.Cancelled:
                                    commandStatus = BaseCommandResult.ResultStatus.Cancelled;
                                    break;
                            }
                        }
                        catch (Exception e)
                        {
                            commandException = e;
                            commandStatus = BaseCommandResult.ResultStatus.Exception;
                        }
                        finally
                        {
                            // Cleanup runs whatever the outcome: the token source is disposed and
                            // cleared before the semaphore is released.
                            IsExecuting = false;
                            tokenSource.Dispose();
                            tokenSource = null;
                            // The next queued run can start once this release happens, possibly
                            // before handlers of this run's result are notified.
                            ExecutionSemaphore.Release();
                            var result = new CommandResult(parameter1, parameter2, CommandTag, commandStatus, commandException);
                            TriggerOnCommandExecuted(result);
                        }
                    }, TaskCreationOptions.PreferFairness);
                }
            }
        }

        public bool CanExecute(TParameter1 parameter1, TParameter2 parameter2)
        {
            return CanExecuteFunc(parameter1, parameter2);
        }

        static bool DefaultCanExecute(TParameter1 parameter1, TParameter2 parameter2)
        {
            return true;
        }

        static Task<CompletionStatus> DefaultExecuteAction(TParameter1 parameter1, TParameter2 parameter2, CancellationToken token)
        {
            return Task.FromResult(CompletionStatus.Completed);
        }

        /// <summary>
        /// Carries both arguments of the run alongside the tag, status and any exception passed to
        /// the base result.
        /// </summary>
        public class CommandResult : BaseCommandResult
        {
            public readonly TParameter1 Argument1;
            public readonly TParameter2 Argument2;

            internal CommandResult(TParameter1 argument1, TParameter2 argument2, string tag, ResultStatus status, Exception e) : base(tag, status, e)
            {
                Argument1 = argument1;
                Argument2 = argument2;
            }
        }
    }
}
