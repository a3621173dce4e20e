using System;
using System.Threading;

namespace XrayCore.Core.Command
{
    /// <summary>
    /// Shared state of every command: its tag, the running flag, the active run's cancellation and
    /// the event that reports each run's result.
    /// </summary>
    public abstract class BaseCommand
    {
        public enum CompletionStatus
        {
            Completed,
            Failed,
            Cancelled
        }

        protected CancellationTokenSource tokenSource;
        protected CancellationToken cancellationToken;

        public string CommandTag { get; }

        public bool IsExecuting { get; protected set; }

        public event EventHandler<BaseCommandResult> OnCommandExecuted;

        protected BaseCommand() : this(Guid.NewGuid().ToString())
        {
        }

        protected BaseCommand(string tag)
        {
            CommandTag = tag;
        }

        /// <summary>
        /// Cancels the active run, if any; queued runs still start.
        /// </summary>
        public void Cancel()
        {
            try
            {
                tokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        protected void TriggerOnCommandExecuted(BaseCommandResult result)
        {
            OnCommandExecuted?.Invoke(this, result);
        }

        public class BaseCommandResult : EventArgs
        {
            public enum ResultStatus
            {
                Unknown,
                Success,
                Fail,
                Cancelled,
                Exception,
                // A run that threw is a faulted run.
                Faulted = Exception,
                Signaled
            }

            public readonly string Tag;
            public readonly ResultStatus Status;
            public readonly Exception Error;

            public bool Success => Status == ResultStatus.Success;

            protected BaseCommandResult(string tag, ResultStatus status, Exception e)
            {
                Tag = tag;
                Status = status;
                Error = e;
            }
        }
    }
}
