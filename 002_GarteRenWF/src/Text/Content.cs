/*
 * One message of a ContainerMessages, written as one log entry.
 */
using System;

namespace GarteRen.WF.Text
{
    /// <summary>
    /// One message to log.
    /// </summary>
    public class Content
    {
        /// <summary>
        /// The message text.
        /// </summary>
        public String Text { get; private set; }

        public Content(String text)
        {
            Text = text;
        }
    }
}
