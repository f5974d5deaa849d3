/*
 * Exercises AppLog, a process-wide log that Instance creates and Reset or Dispose clears, and
 * SpeedRecorder, which writes elapsed times to Trace. Because the log is shared static state, the
 * AppLog tests call Reset first and dispose in finally so later tests start with no instance. The
 * timing test captures Trace output through the nested Listener, which keeps only lines beginning
 * with SPEED_RECORDER.
 */
using System.Collections.Generic;
using System.Diagnostics;
using GarteRen.WF.Diagnostics;
using GarteRen.WF.Text;
using Xunit;

namespace GarteRen.Tests.WF
{
    // The event log with its listener veto, and the timing points.
    public class DiagnosticsTests
    {
        [Fact]
        public void AppLog_ListenerSeesEachEntry_DiagnosticOnesOnlyWhenWanted()
        {
            var seen = new List<string>();
            AppLog.Reset();
            // Entries with event ID 7 count as diagnostic and are dropped until WriteDiagnostic is
            // set.
            var options = new WriterOptions { DiagnosticEventID = 7 };
            // The listener vetoes every entry (SaveWindowsEvent stays false), so nothing reaches
            // the event log.
            AppLog log = AppLog.Instance(typeof(AppLog).Assembly, options, (s, e) => seen.Add(e.Message));
            try
            {
                Assert.True(log.CanInteractiveLog);
                // Later calls return the same log and keep the first listener.
                Assert.Same(log, AppLog.Instance(null, new WriterOptions(), (s, e) => seen.Add("second")));
                log.WriteEntry("plain");
                log.WriteEntry("diagnostic", EventLogEntryType.Information, 7);
                var messages = new ContainerMessages();
                messages.Add("one");
                messages.Add("two");
                // A container gives one listener call per message, here "one" and "two".
                log.WriteEntry(messages, EventLogEntryType.Warning);
                options.WriteDiagnostic = true;
                // Setting WriteDiagnostic on the same options object lets this second diagnostic
                // entry through, so the log reads the options when writing.
                log.WriteEntry("diagnostic", EventLogEntryType.Information, 7);
                Assert.Equal(new[] { "plain", "one", "two", "diagnostic" }, seen);
            }
            finally
            {
                log.Dispose();
            }
            // Dispose clears the shared instance, so the next Instance builds a new log.
            Assert.False(AppLog.IsInitialize);
            Assert.NotSame(log, AppLog.Instance(typeof(AppLog).Assembly, new WriterOptions()));
            AppLog.Reset();
        }

        [Fact]
        public void AppLog_DisposingAnOldLogKeepsTheNewOne()
        {
            AppLog.Reset();
            AppLog old = AppLog.Instance(typeof(AppLog).Assembly, new WriterOptions());
            // Reset drops the shared reference without disposing the old log.
            AppLog.Reset();
            AppLog current = AppLog.Instance(typeof(AppLog).Assembly, new WriterOptions());
            try
            {
                // Disposing a log that is no longer the current one leaves the current one in
                // place.
                old.Dispose();
                Assert.True(AppLog.IsInitialize);
                Assert.Same(current, AppLog.Instance());
            }
            finally
            {
                current.Dispose();
            }
        }

        [Fact]
        public void SpeedRecorder_StopWritesTheTimeOfItsPoint()
        {
            var lines = new List<string>();
            var listener = new Listener(lines);
            Trace.Listeners.Add(listener);
            try
            {
                SpeedRecorder.Start(41);
                // The line for a known point carries its TickPoint tag and the message.
                SpeedRecorder.Stop(41, "load", true);
                // Removed: the point is unknown now and the time runs from the shared start.
                SpeedRecorder.Stop(41, "again");
                SpeedRecorder.Start();
                SpeedRecorder.Stop("all");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            // Exactly the three Stop calls produce SPEED_RECORDER lines.
            Assert.Equal(3, lines.Count);
            Assert.Matches(@"^SPEED_RECORDER\[\d+\] \d+ ms\. \[TickPoint=41\] load$", lines[0]);
            // The time may be negative here, so the pattern allows a minus sign.
            Assert.Matches(@"^SPEED_RECORDER\[\d+\] -?\d+ ms\. again$", lines[1]);
            Assert.Matches(@"^SPEED_RECORDER\[\d+\] \d+ ms\. all$", lines[2]);
        }

        /// <summary>
        /// Collects only whole lines from WriteLine and ignores Write.
        /// </summary>
        private class Listener : TraceListener
        {
            private readonly List<string> _lines;
            public Listener(List<string> lines) { _lines = lines; }
            public override void Write(string message) { }
            public override void WriteLine(string message)
            {
                if (message.StartsWith("SPEED_RECORDER"))
                    _lines.Add(message);
            }
        }
    }
}
