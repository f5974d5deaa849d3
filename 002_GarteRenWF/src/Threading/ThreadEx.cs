using System;
using System.Threading;
using System.Windows.Forms;

namespace GarteRen.WF.Threading
{
    /// <summary>
    /// Provides a function to wait while application is busy.
    /// </summary>
    public class ThreadEx
    {
        /// <summary>
        /// Forces Application.DoEvents() to furhter Application to process.
        /// </summary>
        /// <remarks>Threading.Thread.Sleep(1) is used by providing resource to furhter Process.</remarks>
        public static void Wait()
        {
            System.Threading.Thread.Sleep(1);

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// While the boolean condition is true, it forces other process within system using Application.DoEvents().
        /// </summary>
        /// <param name="loopWait">Provides a boolean condition check to let other processes be executed. Condition must be true.</param>
        public static void Wait(ref bool loopWait)
        {
            while (loopWait)
            {
                System.Threading.Thread.Sleep(1);
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// For a maximum number of milliseconds it forces other process with system to be executed.
        /// </summary>
        /// <param name="maxMilliseconds">Provides a maximum number of Thread.Sleep() loop will wait.</param>
        public static void Wait(int maxMilliseconds)
        {
            DateTime waitStart = DateTime.Now.AddMilliseconds(maxMilliseconds);

            while (DateTime.Now < waitStart)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// For a maxMilliseconds if loopWait condition is true it forces other process with system to be executed.
        /// </summary>
        /// <param name="maxMilliseconds">Provides a maximum number of Milliseconds the loop will wait.</param>
        /// <param name="loopWait">Provides a boolean condition check to let other processes be executed. Condition must be true.</param>
        public static void WaitWhileBusy(int maxMilliseconds, ref bool loopWait)
        {
            DateTime waitStart = DateTime.Now.AddMilliseconds(maxMilliseconds);

            while (loopWait)
            {
                ThreadEx.Wait();

                if (DateTime.Now >= waitStart) break;
            }
        }
    }
}
