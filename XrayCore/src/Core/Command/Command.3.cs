/*
 * Runs a three-argument asynchronous action on a background task, optionally guarded by a
 * predicate, and reports each run's outcome through the base class's executed notification.
 * Execute evaluates the predicate under a lock and schedules a task. That task waits on a one-slot
 * semaphore, so only one run executes at a time. Each run creates its own cancellation source,
 * awaits the action, and translates its CompletionStatus, or any thrown exception, into a
 * ResultStatus. After cleanup and releasing the semaphore, a nested CommandResult holding all
 * three arguments is raised.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace XrayCore.Core.Command
{
    public class Command<TParameter1, TParameter2, TParameter3> : BaseCommand
    {
        /// <summary>
        /// Predicate used by CanExecute; DefaultCanExecute takes its place when null is passed, and
        /// it returns true.
        /// </summary>
        readonly Func<TParameter1, TParameter2, TParameter3, bool> CanExecuteFunc;
        /// <summary>
        /// Action that does the work; DefaultExecuteAction takes its place when null is passed and
        /// reports Completed without doing anything.
        /// </summary>
        readonly Func<TParameter1, TParameter2, TParameter3, CancellationToken, Task<CompletionStatus>> ExecuteAction;

        /// <summary>
        /// ExecutionLock serialises the check-and-schedule step among callers; ExecutionSemaphore,
        /// created with one slot, serialises the runs themselves.
        /// </summary>
        readonly object ExecutionLock = new object();
        readonly SemaphoreSlim ExecutionSemaphore = new SemaphoreSlim(1, 1);

        public Command(string Tag, Func<TParameter1, TParameter2, TParameter3, bool> canExecute, Func<TParameter1, TParameter2, TParameter3, CancellationToken, Task<CompletionStatus>> execute) : base(Tag)
        {
            CanExecuteFunc = canExecute ?? DefaultCanExecute;
            ExecuteAction = execute ?? DefaultExecuteAction;
        }

        /// <summary>
        /// Without a tag argument, the base class's parameterless constructor is used.
        /// </summary>
        public Command(Func<TParameter1, TParameter2, TParameter3, bool> canExecute, Func<TParameter1, TParameter2, TParameter3, CancellationToken, Task<CompletionStatus>> execute)
        {
            CanExecuteFunc = canExecute ?? DefaultCanExecute;
            ExecuteAction = execute ?? DefaultExecuteAction;
        }

        /// <summary>
        /// Executes the command on a new background Task preferring fairness (FIFO)
        /// </summary>
        /// <param name="parameter1">Parameter1.</param>
        /// <param name="parameter2">Parameter2.</param>
        /// <param name="parameter3">Parameter3.</param>
        public void Execute(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, bool forceExecute = false)
        {
            lock (ExecutionLock)
            {
                // With forceExecute true the predicate is not called; otherwise a false result
                // means nothing is scheduled and no notification is raised.
                if (forceExecute || CanExecute(parameter1, parameter2, parameter3))
                {
                    // PreferFairness asks the scheduler to favour tasks in the order they were
                    // queued; Execute itself returns without waiting for the run.
                    Task.Factory.StartNew(async () =>
                    {
                        // Runs already approved by the predicate queue here; the predicate is not
                        // re-evaluated when the semaphore is finally acquired.
                        await ExecutionSemaphore.WaitAsync();

                        // The token source is created per run while the semaphore is held, so the
                        // shared cancellationToken refers to this run only.
                        tokenSource = new CancellationTokenSource();
                        cancellationToken = tokenSource.Token;

                        Exception commandException = null;
                        // Remains Unknown if the action returns a CompletionStatus value outside
                        // the three cases below.
                        BaseCommandResult.ResultStatus commandStatus = BaseCommandResult.ResultStatus.Unknown;

                        IsExecuting = true;

                        try
                        {
                            // Example: an action returning Cancelled yields
                            // ResultStatus.Cancelled, while an exception thrown synchronously or
                            // from the awaited task is caught below.
                            switch (await ExecuteAction.Invoke(parameter1, parameter2, parameter3, cancellationToken))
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
                            // The exception is stored in the result instead of being rethrown, so
                            // it is only visible to handlers of the executed notification.
                            commandException = e;
                            commandStatus = BaseCommandResult.ResultStatus.Exception;
                        }
                        finally
                        {
                            // IsExecuting is cleared and the token source disposed and nulled
                            // before the semaphore is released, so the next run starts with this
                            // run's state cleared.
                            IsExecuting = false;
                            tokenSource.Dispose();
                            tokenSource = null;
                            ExecutionSemaphore.Release();
                            var result = new CommandResult(parameter1, parameter2, parameter3, CommandTag, commandStatus, commandException);
                            // The notification is raised after the semaphore is released, so
                            // another queued run may already be executing when handlers see this
                            // result.
                            TriggerOnCommandExecuted(result);
                        }
                    }, TaskCreationOptions.PreferFairness);
                }
            }
        }

        public bool CanExecute(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3)
        {
            return CanExecuteFunc(parameter1, parameter2, parameter3);
        }

        static bool DefaultCanExecute(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3)
        {
            return true;
        }

        /// <summary>
        /// Returns an already completed task, so a command built without an action reports Success
        /// for every run.
        /// </summary>
        static Task<CompletionStatus> DefaultExecuteAction(TParameter1 parameter1, TParameter2 parameter2, TParameter3 parameter3, CancellationToken token)
        {
            return Task.FromResult(CompletionStatus.Completed);
        }

        /// <summary>
        /// Carries all three arguments of the run alongside the tag, status and any exception
        /// passed to the base result.
        /// </summary>
        public class CommandResult : BaseCommandResult
        {
            public readonly TParameter1 Argument1;
            public readonly TParameter2 Argument2;
            public readonly TParameter3 Argument3;

            internal CommandResult(TParameter1 argument1, TParameter2 argument2, TParameter3 argument3, string tag, ResultStatus status, Exception e) : base(tag, status, e)
            {
                Argument1 = argument1;
                Argument2 = argument2;
                Argument3 = argument3;
            }
        }
    }
}
