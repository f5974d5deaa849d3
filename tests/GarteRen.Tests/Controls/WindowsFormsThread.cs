using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks a method that runs when the test assembly is loaded (part of .NET 5 and later; the
    /// compiler needs the declaration on .NET Framework).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace GarteRen.Tests.Controls
{
    /// <summary>
    /// Mono's WindowsFormsSynchronizationContext sends every post (a BackgroundWorker's completion,
    /// an await's continuation) to one control, made on the thread that creates the process's first
    /// control. Tests run on several threads, so that first control is made here, before any test,
    /// on a thread that pumps messages for the whole run: the posts of every test are served. It
    /// pumps with DoEvents, as a message loop (Application.Run) ends when a test's modal box does.
    /// </summary>
    internal static class WindowsFormsThread
    {
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Start()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                try
                {
                    new Control().Dispose();
                }
                catch (Exception)
                {
                    // Without a display no control can be made; the tests that need one fail.
                    return;
                }
                finally
                {
                    ready.Set();
                }

                while (true)
                {
                    Application.DoEvents();
                    // Seldom enough that its X calls rarely meet a test's drawing (a crash of the host).
                    Thread.Sleep(100);
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }
    }

    /// <summary>
    /// A test thread's own context for the posts of its windows (an await's continuation): they wait
    /// until the thread runs them as it pumps, as the program's one thread of windows does, and not on
    /// WindowsFormsThread beside this thread's drawing.
    /// </summary>
    internal sealed class PumpedContext : SynchronizationContext
    {
        private readonly ConcurrentQueue<Tuple<SendOrPostCallback, object>> _posted = new ConcurrentQueue<Tuple<SendOrPostCallback, object>>();

        public override void Post(SendOrPostCallback d, object state)
        {
            _posted.Enqueue(Tuple.Create(d, state));
        }

        internal void RunPosted()
        {
            Tuple<SendOrPostCallback, object> posted;
            while (_posted.TryDequeue(out posted))
                posted.Item1(posted.Item2);
        }
    }
}
