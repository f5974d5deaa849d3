using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace GarteRen.Tests.Controls
{
    /// <summary>
    /// The tests of the controls run one after another: they share the controls' once-per-process
    /// demo warning and the forms of this thread.
    /// </summary>
    [CollectionDefinition("Controls")]
    public class ControlsCollection
    {
    }

    /// <summary>
    /// Without a licence the first control created in a parent warns, in a modal message box, that
    /// the controls are the demo version. A test that shows controls runs behind that check as a
    /// user does: Run closes the box.
    /// </summary>
    internal static class DemoWarning
    {
        /// <summary>
        /// Runs action with a timer of this thread that closes every modal box opened meanwhile;
        /// returns how many it closed.
        /// </summary>
        internal static int Run(Action action)
        {
            int closed = 0;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                    {
                        closed++;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }
    }
}
