namespace GarteRen.WF.Diagnostics
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Represent infomation about thread.
    /// </summary>
    internal class ThreadInfo
    {
        #region public Fields

        /// <summary>
        /// Unique thread identifier.
        /// </summary>
        public int threadId;

        /// <summary>
        /// Parent process identifier.
        /// </summary>
        public int processId;

        /// <summary>
        /// Task schedule priority.
        /// </summary>
        public int basePriority;

        /// <summary>
        /// Priority relative to BasePriority.
        /// </summary>
        public int currentPriority;

        /// <summary>
        /// Thread startup address.
        /// </summary>
        public IntPtr startAddress;

        /// <summary>
        /// Current execution state.
        /// </summary>
        public ThreadState threadState;

        /// <summary>
        /// Current waitState reason (if applicable).
        /// </summary>
        public ThreadWaitReason threadWaitReason;

        #endregion public Fields
    }
}
