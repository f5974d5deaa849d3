/*
 * Tests that TaskServices creates cancelled tasks only from a cancelled token and completes a
 * TaskCompletionSource from an event-based async completion. It also tests that ThreadEx waits for
 * a fixed time or until a busy flag is false. The timing asserts use a lower bound of 45 ms for 50
 * ms waits to allow for timer resolution.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.WF.Threading;
using GarteRen.WF.Threading.Tasks;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The task and thread helpers.
    public class ThreadingTests
    {
        [Fact]
        public void TaskServices_FromCancellationNeedsACancelledToken()
        {
            // A token that is not cancelled is rejected with ArgumentOutOfRangeException. Both the
            // generic and the non-generic overloads return an already cancelled task.
            Exception error = Record.Exception(() => { TaskServices.FromCancellation(CancellationToken.None); });
            Assert.IsType<ArgumentOutOfRangeException>(error);
            var token = new CancellationToken(true);
            Assert.True(TaskServices.FromCancellation(token).IsCanceled);
            Assert.True(TaskServices.FromCancellation<int>(token).IsCanceled);
        }

        [Fact]
        public void TaskServices_HandleEapCompletion_EndsTheTaskAsTheEventSays()
        {
            int unregistered = 0;
            var done = new TaskCompletionSource<int>();
            // No error and no cancellation set the result from the factory, here 5, and the
            // unregister callback runs.
            TaskServices.HandleEapCompletion(done, false, new AsyncCompletedEventArgs(null, false, null), () => 5, () => unregistered++);
            Assert.Equal(5, done.Task.Result);

            var failed = new TaskCompletionSource<int>();
            // An error in the event args faults the task with exactly that exception.
            TaskServices.HandleEapCompletion(failed, false, new AsyncCompletedEventArgs(new InvalidOperationException(), false, null), () => 5, () => unregistered++);
            Assert.IsType<InvalidOperationException>(failed.Task.Exception.InnerException);

            var cancelled = new TaskCompletionSource<int>();
            TaskServices.HandleEapCompletion(cancelled, false, new AsyncCompletedEventArgs(null, true, null), () => 5, () => unregistered++);
            Assert.True(cancelled.Task.IsCanceled);

            // With requireMatch, an event of another operation is ignored.
            var other = new TaskCompletionSource<int>();
            // The event's user state "other" does not match the source, so the task stays open.
            // The count of 3 shows that unregister is not called for an ignored event.
            TaskServices.HandleEapCompletion(other, true, new AsyncCompletedEventArgs(null, false, "other"), () => 5, () => unregistered++);
            Assert.False(other.Task.IsCompleted);
            Assert.Equal(3, unregistered);
        }

        [Fact]
        public void ThreadEx_WaitsForTheTimeOrWhileBusy()
        {
            var watch = Stopwatch.StartNew();
            ThreadEx.Wait(50);
            Assert.True(watch.ElapsedMilliseconds >= 45);
            bool busy = false;
            watch.Restart();
            // With busy already false the call returns at once, well before its 5000 ms limit.
            ThreadEx.WaitWhileBusy(5000, ref busy);
            Assert.True(watch.ElapsedMilliseconds < 1000);
            busy = true;
            watch.Restart();
            // Nothing clears busy, so the wait runs until its 50 ms limit.
            ThreadEx.WaitWhileBusy(50, ref busy);
            Assert.True(watch.ElapsedMilliseconds >= 45);
        }
    }
}
