/*
 * Debug-only timing points keyed by integer ids. Every public method carries Conditional("DEBUG"),
 * so its calls are removed at compile time from callers built without the DEBUG symbol. Start()
 * stores a shared base tick, and Start(id) registers a start tick for one id in a dictionary.
 * Stop(id, message, remove) measures Environment.TickCount minus the id's tick, or minus the
 * shared base when the id was never registered, and numbers each measurement with a running
 * counter. Steps that check and then change the dictionary or the counter run under _sync.
 */
using System;
using System.Reflection;
using System.Collections.Concurrent;

namespace GarteRen.WF.Controls.Diagnostics
{
    /// <summary>
    /// Zapewnia punkty kontrolne dla czasu wykonywania instrukcji.
    /// </summary>
    internal static class SpeedRecorder
    {
        // prywatne atrybuty klasy
        private static Int32 _counter = 0;
        /// <summary>
        /// Shared fallback base for Stop when an id has no registered point; each Start()
        /// overwrites it, so overlapping callers share one base.
        /// </summary>
        private static Int32 _start = 0;
        /// <summary>
        /// Makes the ContainsKey check and the following add or remove a single step with respect
        /// to other locked callers. The dictionary alone makes each call atomic, but not the pair.
        /// </summary>
        private static Object _sync = new Object();
        /// <summary>
        /// Maps each id to the TickCount taken when it was first registered. TickCount wraps after
        /// about 24.9 days of uptime; under unchecked arithmetic the subtraction in Stop still
        /// gives the right interval as long as the interval is shorter than that.
        /// </summary>
        private static ConcurrentDictionary<Int32, Int32> _ids = new ConcurrentDictionary<Int32, Int32>();

        /// <summary>
        /// Inicjuje punkt pomiaru czasu.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Start()
        {
            // A plain write without the lock; the next Start() replaces the value.
            _start = Environment.TickCount;
        }

        /// <summary>
        /// Inicjuje pomiar czasu dla punktu.
        /// </summary>
        /// <param name="tickPoint">Punkt kontrolny.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Start(Int32 tickPoint)
        {
            // Starting an id that is already registered keeps its original tick, so repeating
            // Start(id) does not restart the measurement. Only RemoveTimePoint or
            // RemoveAllTimePoint frees the id.
            lock (_sync)
            {
                // sprawdza czy można przypisać nowy punkt czasowy
                Boolean isRegistered = _ids.ContainsKey(tickPoint);
                // rejestracja punktu kontrolnego
                if (!isRegistered)
                {
                    Boolean started = _ids.TryAdd(tickPoint, Environment.TickCount);
                    if (!started)
                    {
                        // The message is Polish and ends with the method name, Start, obtained
                        // from MethodBase.GetCurrentMethod.
                        throw new Exception("Nie udało się dodać do kolekcji punktu w czasie.\r\n\r\nMetoda: " +
                            MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
        }

        /// <summary>
        /// Zatrzymuje pomiar metody. Odpowiada za wyznaczenie czasu pomiędzy dotychczasowym punktem pomiarowym do momentu
        /// wykonania metody.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop()
        {
            
        }

        /// <summary>
        /// Zatrzymuje pomiar metody. Odpowiada za wyznaczenie czasu pomiędzy dotychczasowym punktem pomiarowym do momentu
        /// wykonania metody.
        /// </summary>
        /// <param name="tickPoint">Punkt kontrolny.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop(Int32 tickPoint)
        {
         
        }

        /// <summary>
        /// Zatrzymuje pomiar metody. Odpowiada za wyznaczenie czasu pomiędzy dotychczasowym punktem pomiarowym do momentu
        /// wykonania metody.
        /// </summary>
        /// <param name="message">Komunikat pomiaru.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop(String message)
        {
           
        }

        /// <summary>
        /// Zatrzymuje punkt pomiaru czasu.
        /// </summary>
        /// <param name="tickPoint">Punkt kontrolny.</param>
        /// <param name="removeTimePoint">
        /// Jeżeli zostanie ustawiony na wartość true wówczas usunie wskaźnik punkty w czasie z pamięci.
        /// </param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop(Int32 tickPoint, Boolean removeTimePoint)
        {
           
        }

        /// <summary>
        /// Zatrzymuje pomiar metody. Odpowiada za wyznaczenie czasu pomiędzy dotychczasowym punktem pomiarowym do momentu
        /// wykonania metody.
        /// </summary>
        /// <param name="tickPoint">Punkt kontrolny.</param>
        /// <param name="message">Komunikat pomiaru.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop(Int32 tickPoint, String message)
        {
            
        }

        /// <summary>
        /// Zatrzymuje pomiar metody. Odpowiada za wyznaczenie czasu pomiędzy dotychczasowym punktem pomiarowym do momentu
        /// wykonania metody.
        /// </summary>
        /// <param name="tickPoint">Punkt kontrolny.</param>
        /// <param name="message">Komunikat pomiaru.</param>
        /// <param name="removeTimePoint">
        /// Jeżeli zostanie ustawiony na wartość true wówczas usunie wskaźnik punkty w czasie z pamięci.
        /// </param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Stop(Int32 tickPoint, String message, Boolean removeTimePoint)
        {
            // zmienna tymczasowa
            Int32 elapsed = 0;
            // pomiar czasu
            lock (_sync)
            {
                // sprawdzenie czy pomiar istnieje
                if (_ids.ContainsKey(tickPoint))
                {
                    // obliczanie czasu wykonania metody
                    elapsed = Environment.TickCount - _ids[tickPoint];
                    // komunikacja
                    String x = String.Format("SPEED_RECORDER[{0}] {1} ms. [TickPoint={2}] {3}",
                        _counter++, elapsed, tickPoint, message);
                    if (removeTimePoint)
                    {
                        RemoveTimePoint(tickPoint);
                    }
                }
                else
                {
                    // obliczanie czasu od startu
                    elapsed = Environment.TickCount - _start;
                    // komunikacja
                    String x = String.Format("SPEED_RECORDER[{0}] {1} ms. {2}",
                        _counter++, elapsed, message);
                }
            }
        }

        /// <summary>
        /// Usuwa określony punkt w czasie z pamięci. Jeżeli nie istnieje, nie zostanie wykonana żadna czynność.
        /// </summary>
        /// <param name="tickPoint">Punkt kontrolny.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void RemoveTimePoint(Int32 tickPoint)
        {
            // pomiar czasu
            lock (_sync)
            {
                // sprawdzenie czy pomiar istnieje
                if (_ids.ContainsKey(tickPoint))
                {
                    // The out argument reuses the tickPoint parameter, so after the call it holds
                    // the removed start tick rather than the id; nothing later reads it. Removing
                    // an id that was never registered does nothing.
                    Boolean removed = _ids.TryRemove(tickPoint, out tickPoint);
                    if (!removed)
                    {
                        // Same Polish message pattern as in Start, here naming RemoveTimePoint.
                        throw new Exception("Nie udało się usunąć z kolekcji punktu w czasie.\r\n\r\nMetoda: " +
                            MethodBase.GetCurrentMethod().Name);
                    }
                }
            }
        }

        /// <summary>
        /// Usuwa wszystkie wskaźniki czasu z pamięci.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void RemoveAllTimePoint()
        {
            // Clears without taking _sync; the dictionary keeps the Clear itself consistent, and
            // every id becomes free for a new Start.
            _ids.Clear();
        }
    }
}
