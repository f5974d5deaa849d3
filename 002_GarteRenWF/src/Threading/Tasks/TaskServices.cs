/*
 * Helpers for building tasks: canceled tasks from an already canceled token, and completion of a
 * TaskCompletionSource from the completed event of an event-based asynchronous operation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel;

namespace GarteRen.WF.Threading.Tasks
{
    public class TaskServices
    {
        public TaskServices()
        {
        }

        public static Task FromCancellation(CancellationToken cancellationToken)
        {
            if (!cancellationToken.IsCancellationRequested)
            {
                throw new ArgumentOutOfRangeException("cancellationToken");
            }

            // A Task constructed with a token that is already canceled starts in the Canceled
            // state, so the empty action never runs.
            return new Task(() => { }, cancellationToken);
        }

        public static Task<TResult> FromCancellation<TResult>(CancellationToken cancellationToken)
        {
            if (!cancellationToken.IsCancellationRequested)
            {
                throw new ArgumentOutOfRangeException("cancellationToken");
            }

            return new Task<TResult>(() => default(TResult), cancellationToken);
        }

        public static void HandleEapCompletion<T>(TaskCompletionSource<T> tcs,
        bool requireMatch, AsyncCompletedEventArgs e, Func<T> getResult, Action unregisterHandler)
        {
            // With requireMatch set, events whose UserState is not this tcs belong to other
            // operations and are ignored.
            if (!requireMatch || e.UserState == tcs)
            {
                try
                {
                    unregisterHandler();
                }
                finally
                {
                    // The finally completes tcs even if unregistering throws. Cancellation takes
                    // precedence over an error, and getResult runs only on success; the TrySet
                    // calls tolerate a tcs that is already completed.
                    if (e.Cancelled)
                    {
                        tcs.TrySetCanceled();
                    }
                    else if (e.Error != null)
                    {
                        tcs.TrySetException(e.Error);
                    }
                    else
                    {
                        tcs.TrySetResult(getResult());
                    }
                }
            }
        }
    }
}
