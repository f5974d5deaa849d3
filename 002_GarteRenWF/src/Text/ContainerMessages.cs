/*
 * Collects messages so that a log writer (AppLog.WriteEntry(ContainerMessages ...)) writes them
 * one entry each, in the order they were added.
 */
using System;
using System.Collections.Generic;

namespace GarteRen.WF.Text
{
    /// <summary>
    /// Messages to log, in order.
    /// </summary>
    public class ContainerMessages
    {
        private readonly List<Content> _contents = new List<Content>();

        /// <summary>
        /// Adds a message.
        /// </summary>
        public void Add(String text)
        {
            _contents.Add(new Content(text));
        }

        /// <summary>
        /// The messages, in the order they were added.
        /// </summary>
        public IEnumerable<Content> GetLogContents()
        {
            return _contents.AsReadOnly();
        }
    }
}
