/*
 * Exercises the command classes through their OnCommandExecuted event. Each test subscribes a
 * one-shot listener with NextResult before calling Execute, then awaits the result that the event
 * reports. The tests cover how completion statuses and thrown exceptions become result statuses,
 * the CanExecute guard and its force override, cancelling a running execution, and that a listener
 * which throws does not stop later runs from reporting.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using XrayCore.Core.Command;
using Xunit;
using static XrayCore.Core.Command.BaseCommand;

namespace XrayCore.Tests
{
    public class CommandTests
    {
        /// <summary>
        /// Returns a task that the next OnCommandExecuted event completes. The handler removes
        /// itself, so repeated calls on one command never stack listeners. Call this before
        /// Execute, or a quick result could be raised before anyone listens. The handler starts as
        /// null so the lambda can refer to itself.
        /// </summary>
        static Task<BaseCommandResult> NextResult(BaseCommand command)
        {
            var tcs = new TaskCompletionSource<BaseCommandResult>();
            EventHandler<BaseCommandResult> handler = null;
            handler = (s, r) => { command.OnCommandExecuted -= handler; tcs.TrySetResult(r); };
            command.OnCommandExecuted += handler;
            return tcs.Task;
        }

        [Fact]
        public async Task CompletionStatusesMapToResultStatuses()
        {
            var status = CompletionStatus.Completed;
            // The lambda captures the local status, so changing it below changes what the next
            // Execute reports without building a new command.
            var command = new Command("tag", null, ct => Task.FromResult(status));

            var result = NextResult(command);
            command.Execute();
            Assert.Equal(BaseCommandResult.ResultStatus.Success, (await result).Status);

            status = CompletionStatus.Failed;
            result = NextResult(command);
            command.Execute();
            Assert.Equal(BaseCommandResult.ResultStatus.Fail, (await result).Status);

            // A delegate that throws is expected to produce an Exception result that carries the
            // thrown error in Error, rather than letting the throw escape Execute.
            var failing = new Command<int>("int", null, (i, ct) => throw new InvalidOperationException());
            result = NextResult(failing);
            failing.Execute(1);
            var exception = await result;
            Assert.Equal(BaseCommandResult.ResultStatus.Exception, exception.Status);
            Assert.IsType<InvalidOperationException>(exception.Error);
        }

        [Fact]
        public async Task CanExecuteGuardsExecuteUnlessForced()
        {
            var runs = 0;
            var command = new Command("tag", () => false, ct => { runs++; return Task.FromResult(CompletionStatus.Completed); });

            // When CanExecute returns false no result is raised, so there is nothing to await. The
            // test waits a fixed 100 ms, then checks that the delegate never ran.
            command.Execute();
            await Task.Delay(100);
            Assert.Equal(0, runs);

            var result = NextResult(command);
            command.Execute(forceExecute: true);
            await result;
            Assert.Equal(1, runs);
        }

        [Fact]
        public async Task CancelEndsTheRunningExecution()
        {
            var started = new TaskCompletionSource<bool>();
            var command = new Command("tag", null, async ct =>
            {
                started.SetResult(true);
                // ContinueWith absorbs the cancellation of the delay, so the delegate returns a
                // status instead of throwing. The Cancelled result therefore comes from the status
                // returned on the next line.
                await Task.Delay(Timeout.Infinite, ct).ContinueWith(t => { });
                return ct.IsCancellationRequested ? CompletionStatus.Cancelled : CompletionStatus.Completed;
            });

            var result = NextResult(command);
            command.Execute();
            await started.Task;
            // Awaiting started ensures the delegate is already running when Cancel is called, so
            // IsExecuting must be true here and false once the result arrives.
            Assert.True(command.IsExecuting);
            command.Cancel();
            Assert.Equal(BaseCommandResult.ResultStatus.Cancelled, (await result).Status);
            Assert.False(command.IsExecuting);
        }

        [Fact]
        public async Task AThrowingListenerDoesNotBlockTheNextRun()
        {
            var single = new Command<int>("int", null, (i, ct) => Task.FromResult(CompletionStatus.Completed));
            var plain = new Command("tag", null, ct => Task.FromResult(CompletionStatus.Completed));
            foreach (var command in new BaseCommand[] { single, plain })
            {
                EventHandler<BaseCommandResult> throwing = (s, r) => throw new InvalidOperationException();
                var first = NextResult(command);
                command.OnCommandExecuted += throwing;
                if (command == single) single.Execute(1); else plain.Execute();
                await first;
                command.OnCommandExecuted -= throwing;

                var second = NextResult(command);
                if (command == single) single.Execute(2); else plain.Execute();
                // Racing against a 5000 ms delay turns a run that never reports into a failed
                // assertion instead of a hung test.
                Assert.Same(second, await Task.WhenAny(second, Task.Delay(5000)));
            }
        }
    }
}
