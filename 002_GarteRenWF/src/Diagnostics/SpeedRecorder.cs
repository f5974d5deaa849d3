/*
 * Measures elapsed milliseconds between start and stop calls in debug builds, using
 * Environment.TickCount. The parameterless Start stamps one shared start time, while Start(int)
 * records a separate start per integer key in a concurrent dictionary. Stop(int, string, bool)
 * looks the key up and measures from it, or from the shared start when the key is absent; the other
 * Stop overloads end in it or, without a key, measure from the shared start. Each Stop writes one
 * line "SPEED_RECORDER[n] ms ..." to the debug output, and can remove its key afterwards. Every
 * member carries Conditional("DEBUG"), so calls to them are dropped from builds compiled without
 * that symbol.
 */
namespace GarteRen.WF.Diagnostics
{
    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics;
    using System.Reflection;

    public static class SpeedRecorder
    {
        #region Private Fields

        /// <summary>
        /// Sequence number placed in each formatted result; it is incremented only while _sync is
        /// held.
        /// </summary>
        private static int _counter = 0;

        private static int _start = 0;

        private static object _sync = new object();

        /// <summary>
        /// Maps each key passed to Start(int) to the TickCount taken at that moment.
        /// </summary>
        private static ConcurrentDictionary<int, int> _ids = new ConcurrentDictionary<int, int>();

        #endregion Private Fields

        #region Public Methods

        [Conditional("DEBUG")]
        public static void Start()
        {
            // This shared stamp is what Stop measures from when the key it gets has no entry in
            // _ids.
            _start = Environment.TickCount;
        }

        [Conditional("DEBUG")]
        public static void Start(int tickPoint)
        {
            lock (_sync)
            {
                // An existing key is left unchanged, so a second Start with the same key keeps the
                // first time; to restart a point, call RemoveTimePoint first.
                if (!_ids.ContainsKey(tickPoint))
                {
                    if (!_ids.TryAdd(tickPoint, Environment.TickCount))
                    {
                        throw new Exception($"Nie udało się dodać do kolekcji punktu w czasie.\r\n\r\nMetoda: {MethodInfo.GetCurrentMethod().Name}");
                    }
                }
            }
        }

        [Conditional("DEBUG")]
        public static void Stop()
        {
            Stop(string.Empty);
        }

        [Conditional("DEBUG")]
        public static void Stop(int tickPoint)
        {
            Stop(tickPoint, string.Empty, false);
        }

        [Conditional("DEBUG")]
        public static void Stop(string message)
        {
            lock (_sync)
            {
                // Without a time point, the interval runs from the last parameterless Start.
                Debug.WriteLine(string.Format("SPEED_RECORDER[{0}] {1} ms. {2}", _counter++, Environment.TickCount - _start, message));
            }
        }

        [Conditional("DEBUG")]
        public static void Stop(int tickPoint, bool removeTimePoint)
        {
            Stop(tickPoint, string.Empty, removeTimePoint);
        }

        [Conditional("DEBUG")]
        public static void Stop(int tickPoint, string message)
        {
            Stop(tickPoint, message, false);
        }

        [Conditional("DEBUG")]
        public static void Stop(int tickPoint, string message, bool removeTimePoint)
        {
            int interval = 0;
            lock (_sync)
            {
                if (_ids.ContainsKey(tickPoint))
                {
                    // In the default unchecked arithmetic, the subtraction still gives the right
                    // interval after TickCount wraps to negative: a start of 2147483000 and a stop
                    // of -2147483296 give 1000.
                    interval = Environment.TickCount - _ids[tickPoint];
                    string output = string.Format("SPEED_RECORDER[{0}] {1} ms. [TickPoint={2}] {3}", _counter++, interval, tickPoint, message);
                    Debug.WriteLine(output);
                }
                else
                {
                    // For an unknown key, the interval runs from the last parameterless Start.
                    interval = Environment.TickCount - _start;
                    string output = string.Format("SPEED_RECORDER[{0}] {1} ms. {2}", _counter++, interval, message);
                    Debug.WriteLine(output);
                }
            }
            if (removeTimePoint)
            {
                RemoveTimePoint(tickPoint);
            }
        }

        [Conditional("DEBUG")]
        public static void RemoveTimePoint(int tickPoint)
        {
            lock (_sync)
            {
                if (_ids.ContainsKey(tickPoint))
                {
                    // The removed tick value is written back into tickPoint, which is not read
                    // afterwards.
                    if (!_ids.TryRemove(tickPoint, out tickPoint))
                    {
                        throw new Exception($"Nie udało się usunąć z kolekcji punktu w czasie.\r\n\r\nMetoda: {MethodInfo.GetCurrentMethod().Name}");
                    }
                }
            }
        }

        [Conditional("DEBUG")]
        public static void RemoveAllTimePoint()
        {
            _ids.Clear();
        }

        #endregion Public Methods
    }
}
