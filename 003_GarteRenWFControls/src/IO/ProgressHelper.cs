/*
 * Tracks the progress of one or more stream operations and reports it through a callback. The
 * owner of a ProgressHelper updates its counters with UpdateCounts and UpdateProcessedData, then
 * calls SendArgs to invoke the callback. The callback always receives the same
 * ProgressStreamChangedEventArgs object, built once in the constructor, which reads each value
 * live from the helper instead of copying it. Cancel is the one value a handler can write back,
 * and it lands on the helper where the code that sent the args can read it afterwards.
 */
using System;

namespace GarteRen.WF.Controls.IO
{
#region ProgressHelper
    internal class ProgressHelper : IProgressHelper
    {
        /// <summary>
        /// Created once and passed on every SendArgs call, so a handler that keeps a reference will
        /// see later updates rather than a snapshot.
        /// </summary>
        private ProgressStreamChangedEventArgs args;

        /// <summary>
        /// Returns null when there is no callback, so callers must check for null before using the
        /// result. Otherwise it describes a single operation: number 1 of 1, none executed, and
        /// DataSize 0, so percentages fall back to operation counts until DataSize is set.
        /// </summary>
        internal static ProgressHelper GetDefaultProgressHelper(ProgressStreamChangedEventHandler progress, object userState, StreamOperations operationType)
        {
            if (progress != null)
                return new ProgressHelper(progress, 1, 1, 0, 0, userState, operationType);
            else
                return null;
        }

        /// <summary>
        /// The shorter constructors chain down to the full one, defaulting to zero counts, zero
        /// data size, a null user state and StreamOperations.None.
        /// </summary>
        internal ProgressHelper(ProgressStreamChangedEventHandler progressCallback) : this(progressCallback, 0, 0, 0) { }
        internal ProgressHelper(ProgressStreamChangedEventHandler progressCallback, int currentOperation, int opertationsCount, int executedOperations) : this(progressCallback, currentOperation, opertationsCount, executedOperations, 0) { }
        internal ProgressHelper(ProgressStreamChangedEventHandler progressCallback, int currentOperation, int opertationsCount, int executedOperations, long dataSize) : this(progressCallback, currentOperation, opertationsCount, executedOperations, dataSize, null) { }
        internal ProgressHelper(ProgressStreamChangedEventHandler progressCallback, int currentOperation, int opertationsCount, int executedOperations, long dataSize, object userState) : this(progressCallback, currentOperation, opertationsCount, executedOperations, dataSize, userState, StreamOperations.None) { }

        internal ProgressHelper(ProgressStreamChangedEventHandler progressCallback, int currentOperation, int opertationsCount, int executedOperations, long dataSize, object userState, StreamOperations operationType)
        {
            // SendArgs invokes the callback without a null check, so a null callback is rejected
            // here instead.
            if (progressCallback == null)
                throw new ArgumentNullException("progressCallback");

            ProgressCallback = progressCallback;
            DataSize = dataSize;
            UserState = userState;
            OperationType = operationType;
            UpdateCounts(currentOperation, opertationsCount, executedOperations);
            // The args wrap this helper, so they must be created after the helper's own state is
            // assigned.
            args = new ProgressStreamChangedEventArgs(this);
        }


        private ProgressStreamChangedEventHandler ProgressCallback
        {
            get;
            set;
        }

        public int OperationNumber
        {
            get;
            private set;
        }
        public int OpertationsCount
        {
            get;
            private set;
        }
        public int ExecutedOperations
        {
            get;
            private set;
        }
        public long DataSize
        {
            get;
            set;
        }
        public long ProcessedData
        {
            get;
            private set;
        }
        public long AllProcessedData
        {
            get;
            private set;
        }
        public int Increment
        {
            get;
            private set;
        }
        public bool IsFinish
        {
            get
            {
                // With the default (0, 0, 0) counts this is already true; with
                // GetDefaultProgressHelper (1 of 1, 0 executed) it stays false until UpdateCounts
                // raises ExecutedOperations to 1.
                return OpertationsCount == ExecutedOperations;
            }
        }
        public double Percentage
        {
            get
            {
                if (!CanReadPercentage)
                    return 0;

                // CanReadPercentage ensures DataSize is above zero, so this cannot divide by zero.
                // With 150 processed out of 100 the result would be 150, which is clamped to 100
                // below.
                var per = (100.0 * ProcessedData) / DataSize;
                if (per > 100.0)
                    return 100;
                else
                    return per;
            }
        }
        public double PercentageOperations
        {
            get
            {
                // Guards the divisions below when no operation count has been set.
                if (OpertationsCount == 0)
                    return 0;

                double per = 0;
                if (CanReadPercentage)
                    per = (((OperationNumber - 1.0) * 100.0 + Percentage) / OpertationsCount);
                else
                    per = (ExecutedOperations * 100.0) / OpertationsCount;

                if (per > 100.0)
                    return 100;
                else
                    return per;
            }
        }
        public bool CanReadPercentage
        {
            get
            {
                // DataSize has a public setter, so this can change from false to true after
                // construction.
                return (DataSize > 0);
            }
        }
        public bool Cancel { get; set; }
        public object UserState { get; private set; }
        public StreamOperations OperationType { get; private set; }

        /// <summary>
        /// Only to copy directory
        /// </summary>
        public Exception CopyDirectoryException { get; internal set; }

        internal void UpdateCounts(int currentOperation, int opertationsCount, int executedOperations)
        {
            OperationNumber = currentOperation;
            OpertationsCount = opertationsCount;
            ExecutedOperations = executedOperations;
        }
        /// <summary>
        /// ProcessedData is the position within the current operation, while AllProcessedData sums
        /// every increment across all operations and is never reset here.
        /// </summary>
        internal void UpdateProcessedData(long processedData, int increment)
        {
            ProcessedData = processedData;
            Increment = increment;
            AllProcessedData += increment;
        }
        internal void SendArgs()
        {
            // Runs the callback synchronously on the calling thread.
            ProgressCallback(args);
        }
    }
#endregion

#region ProgressStreamChangedEventArgs
    /// <summary>
    /// A view that forwards to the helper; all properties are read-only except Cancel.
    /// </summary>
    internal class ProgressStreamChangedEventArgs : EventArgs
    {
        private IProgressHelper _iprogressHelper;
        internal ProgressStreamChangedEventArgs(IProgressHelper iprogressHelper)
        {
            _iprogressHelper = iprogressHelper;
        }

        /// <summary>
        /// Number of the current operation
        /// </summary>
        public int OperationNumber
        {
            get
            {
                return _iprogressHelper.OperationNumber;
            }
        }

        /// <summary>
        /// All operations in helper
        /// </summary>
        public int OpertationsCount
        {
            get
            {
                return _iprogressHelper.OpertationsCount;
            }
        }

        /// <summary>
        /// Finished operations
        /// </summary>
        public int ExecutedOperations
        {
            get
            {
                return _iprogressHelper.ExecutedOperations;
            }
        }

        /// <summary>
        /// File size
        /// </summary>
        public long DataSize
        {
            get
            {
                return _iprogressHelper.DataSize;
            }
        }

        /// <summary>
        /// How much data is passed into stream
        /// </summary>
        public long ProcessedData
        {
            get
            {
                return _iprogressHelper.ProcessedData;
            }
        }

        /// <summary>
        /// Sum of all ProcessedData
        /// </summary>
        public long AllProcessedData
        {
            get
            {
                return _iprogressHelper.AllProcessedData;
            }
        }

        /// <summary>
        /// How much data is added to stream
        /// </summary>
        public int Increment
        {
            get
            {
                return _iprogressHelper.Increment;
            }
        }

        /// <summary>
        /// Is finish all operations
        /// </summary>
        public bool IsFinish
        {
            get
            {
                return _iprogressHelper.IsFinish;
            }
        }

        /// <summary>
        /// Precentage of percessed data
        /// </summary>
        public double Percentage
        {
            get
            {
                return _iprogressHelper.Percentage;
            }
        }

        /// <summary>
        /// Precentage of all operations
        /// </summary>
        public double PercentageOperations
        {
            get
            {
                return _iprogressHelper.PercentageOperations;
            }
        }

        /// <summary>
        /// If DataSize=0 then can't get information about data from Percentage and PercentageOperations
        /// </summary>
        public bool CanReadPercentage
        {
            get
            {
                return _iprogressHelper.CanReadPercentage;
            }
        }

        /// <summary>
        /// If User want to cancel operations from this progress helper
        /// </summary>
        public bool Cancel
        {
            get
            {
                return _iprogressHelper.Cancel;
            }
            // Writes through to the helper, letting a handler request cancellation.
            set
            {
                _iprogressHelper.Cancel = value;
            }
        }

        public object UserState
        {
            get
            {
                return _iprogressHelper.UserState;
            }
        }

        public StreamOperations OperationType
        {
            get
            {
                return _iprogressHelper.OperationType;
            }
        }

        /// <summary>
        /// Null unless the helper's internal setter has assigned an exception.
        /// </summary>
        public Exception CopyDirectoryException
        {
            get
            {
                return _iprogressHelper.CopyDirectoryException;
            }
        }
    }
#endregion
}
