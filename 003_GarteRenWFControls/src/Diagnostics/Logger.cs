/*
 * Appends timestamped text lines to a log file next to the executing assembly, with the path fixed
 * once per process. Every write goes through SaveMessage(text, callback), which prefixes
 * DateTime.Now, hands the final line to the optional callback and appends it, all under one lock.
 * DebugSaveMessage formats its arguments and is compiled out of callers built without DEBUG.
 * ShowAndSaveMessage shows a message box first, then logs only the text, not the caption, and
 * returns the user's choice.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace GarteRen.WF.Controls.Diagnostics
{
    internal static class Logger
    {
        #region ::: ZMIENNE PRYWATNE :::
        /// <summary>
        /// Set only by the static constructor; readonly keeps it fixed for the life of the
        /// AppDomain.
        /// </summary>
        private static readonly String _logFilePath = null;
        /// <summary>
        /// Serializes writers within this process only; other processes writing the same file are
        /// not covered.
        /// </summary>
        private static Object _sync = new Object();
        #endregion

        #region ::: METODY PRYWATNE :::
        /// <summary>
        /// Runs once before first use. If building the path or creating the folder throws, the
        /// failure surfaces as TypeInitializationException, and every later use of Logger fails the
        /// same way.
        /// </summary>
        static Logger()
        {
            // ustawianie daty
            DateTime now = DateTime.Now;
            // informacja źródłowa
            String assemblyPath = Assembly.GetExecutingAssembly().Location;
            String assemblyDirectory = System.IO.Path.GetDirectoryName(assemblyPath);

            // The assembly's file name keeps its extension and becomes the prefix of the log name.
            String assemblyFileName = System.IO.Path.GetFileName(assemblyPath).Trim();            

            // The logs folder sits beside the assembly and is created when missing.
            String logsDirectory = System.IO.Path.Combine(assemblyDirectory, "logs");
            if (!Directory.Exists(logsDirectory)) Directory.CreateDirectory(logsDirectory);
            // The date is taken once, at initialization, so a process running past midnight keeps
            // writing to the first day's file. Month and day are not zero-padded, so month 3, day
            // 5 end the name in _3_5.txt.
            String logFileName = String.Format("{0}_{1}_{2}_{3}.txt", assemblyFileName, now.Year, now.Month, now.Day);
            // finisz
            _logFilePath = Path.Combine(logsDirectory, logFileName);
        }
        #endregion

        #region ::: METODY PUBLICZNE :::
        /// <summary>
        /// Zapisuje do pliku 'log' komunikat. Metoda zostanie użyta tylko i wyłącznie dla aplikacji uruchomionych w
        /// trybie 'Debug'.
        /// </summary>
        /// <param name="formatMessage">Format komunikatu.</param>
        /// <param name="arg">Argumenty formatu.</param>
        [System.Diagnostics.Conditional("DEBUG")]
        internal static void DebugSaveMessage(String formatMessage, params Object[] arg)
        {
            // informacja
            String s = String.Format(formatMessage, arg);
            // zapis pliku
            Logger.SaveMessage(s);
        }

        /// <summary>
        /// Zapisuje do pliku 'log' komunikat.
        /// </summary>
        /// <param name="text">Treść komunikatu.</param>
        internal static void SaveMessage(String text)
        {
            // No callback is passed, so the line is only stamped as time, space, dash, space, text
            // in the current culture's date format and then appended. File.AppendAllLines creates
            // the file when absent and ends the line with a newline.
            Logger.SaveMessage(text, null);
        }

        /// <summary>
        /// Zapisuje do pliku 'log' komunikat. Przed zapisem tekstu nastąpi wywołanie zdarzenia.
        /// </summary>
        /// <param name="text">Treść komunikatu.</param>
        /// <param name="callback">Funkcja wywoływana przed zapisem komunikatu.</param>
        internal static void SaveMessage(String text, EventHandler<LoggerEventArgs> callback)
        {
            // synchronizacja zasobu
            lock (_sync)
            {
                // uzupełnienie komunikatu
                text = String.Format("{0} - {1}", DateTime.Now, text);
                // przekazanie komunikatu do funkcji użytkownika
                if (callback != null) callback(null, new LoggerEventArgs(text));
                // dodanie komunikatu do pliku
                File.AppendAllLines(_logFilePath, new String[] { text });
            }            
        }

        /// <summary>
        /// Wyświetla informację o wyjątki dla użytkownika oraz zapisuje komunikat do pliku 'log'.
        /// </summary>
        /// <param name="text">Treść komunikatu.</param>
        /// <param name="caption">Tytuł okna komunikatu.</param>
        /// <param name="buttons">Przyciski okna komunikatu.</param>
        /// <param name="icon">Ikona okna komunikatu.</param>
        /// <returns>Wybór użytkownika.</returns>
        internal static DialogResult ShowAndSaveMessage(String text, String caption,
            MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // komunikacja dla użytkownika
            DialogResult d = MessageBox.Show(text, caption, buttons, icon);
            // komunikat w pliku logs
            Logger.SaveMessage(text);
            // informacja
            return d;
        }
        #endregion
    }
}
