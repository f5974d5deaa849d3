using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarteRen.Tests.Controls;

namespace GarteRen.Tests.Sql
{
    /// <summary>
    /// Runs an action that may open modal message boxes (MessageService): a timer of this thread
    /// notes the text of each box and closes it, and the loop waits until until() holds.
    /// </summary>
    internal static class ModalBoxes
    {
        internal static List<string> Run(Action action, Func<List<string>, bool> until)
        {
            var texts = new List<string>();
            // The windows' awaits come back to this thread and run as it pumps (see PumpedContext).
            var context = new PumpedContext();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (sender, e) =>
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
                        {
                            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            texts.Add(field != null ? (string)field.GetValue(box) : box.Text);
                            box.Close();
                        }
                    };
                    timer.Start();
                    action();
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!until(texts) && DateTime.Now < end)
                    {
                        context.RunPosted();
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            return texts;
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }
    }
}
