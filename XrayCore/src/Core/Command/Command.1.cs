/*
 * Runs a caller-supplied async action for one parameter, one run at a time, and reports every run
 * through OnCommandExecuted. Execute checks CanExecute under a lock, then starts a task that waits
 * for a one-slot semaphore, so extra runs wait until the active one finishes. Each run creates its
 * own CancellationTokenSource in the shared base fields, so Cancel reaches only the active run.
 * The action's CompletionStatus becomes a ResultStatus, and a thrown exception becomes Exception.
 * The event is raised before the slot is freed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace XrayCore.Core.Command
{
    public class Command<TParameter1> : BaseCommand
    {
        private readonly Func<TParameter1, bool> CanExecuteFunc;
        private readonly Func<TParameter1, CancellationToken, Task<CompletionStatus>> ExecuteAction;

        /// <summary>
        /// The lock keeps the CanExecute check and the task start together; the semaphore, not the
        /// lock, keeps runs from overlapping.
        /// </summary>
        private readonly object ExecutionLock = new object();
        private readonly SemaphoreSlim ExecutionSemaphore = new SemaphoreSlim(1, 1);

        public Command(string Tag, Func<TParameter1, bool> canExecute, Func<TParameter1, CancellationToken, Task<CompletionStatus>> execute) : base(Tag)
        {
            // A null delegate falls back to the defaults: always allowed, and completes at once as
            // Completed.
            CanExecuteFunc = canExecute ?? DefaultCanExecute;

            ExecuteAction = execute ?? DefaultExecuteAction;
        }

        public Command(Func<TParameter1, bool> canExecute, Func<TParameter1, CancellationToken, Task<CompletionStatus>> execute)
        {
            CanExecuteFunc = canExecute ?? DefaultCanExecute;

            ExecuteAction = execute ?? DefaultExecuteAction;
        }

        public void Execute(TParameter1 parameter1, bool forceExecute = false)
        {
            lock (ExecutionLock)
            {
                // forceExecute skips CanExecute entirely; when neither allows it, the call does
                // nothing and raises no event.
                var canProceed = forceExecute || CanExecute(parameter1);
                if (canProceed)
                {
                    // Use task ask it allows passing the task as soon as the first await is reached
                    Task.Factory.StartNew(async () =>
                    {
                        await ExecutionSemaphore.WaitAsync();
                        // A fresh source is needed for each run because the previous run disposed
                        // its own in the finally block.
                        tokenSource = new CancellationTokenSource();
                        cancellationToken = tokenSource.Token;

                        Exception commandException = null;
                        BaseCommandResult.ResultStatus commandStatus = BaseCommandResult.ResultStatus.Unknown;

                        IsExecuting = true;
                        try
                        {
                            var result =
                                await ExecuteAction.Invoke(parameter1, cancellationToken);

                            // A CompletionStatus value outside these three cases leaves the status
                            // as Unknown.
                            switch (result)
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

                            return;
                        }
                        catch (Exception e)
                        {
                            commandException = e;
                            commandStatus = BaseCommandResult.ResultStatus.Exception;
                            return;
                        }
                        finally
                        {
                            IsExecuting = false;

                            // Clearing the field after disposing makes a later Cancel a no-op
                            // until the next run starts.
                            tokenSource.Dispose();
                            tokenSource = null;

                            // The release sits in an inner finally so that a throwing event
                            // handler still frees the slot; otherwise every queued run would wait
                            // forever.
                            try
                            {
                                TriggerOnCommandExecuted(new CommandResult(parameter1, CommandTag, commandStatus,
                                    commandException));
                            }
                            finally
                            {
                                ExecutionSemaphore.Release();
                            }
                        }
                    }, TaskCreationOptions.PreferFairness);
                }
            }
        }

        public bool CanExecute(TParameter1 parameter1) => CanExecuteFunc(parameter1);

        private static bool DefaultCanExecute(TParameter1 parameter1) => true;

        private static Task<CompletionStatus> DefaultExecuteAction(TParameter1 parameter1, CancellationToken token) => Task.FromResult(CompletionStatus.Completed);

        public class CommandResult : BaseCommandResult
        {
            public readonly TParameter1 Argument1;

            internal CommandResult(TParameter1 argument1, string tag, ResultStatus status, Exception e) : base(tag,
                status, e)
            {
                Argument1 = argument1;
            }
        }
    }
}
