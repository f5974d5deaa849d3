/*
 * Reads a StreamReader line by line, lazily: each line is read when the sequence is enumerated
 * that far. The reader stays open; it belongs to the caller.
 */
using System.Collections.Generic;
using System.IO;

namespace GarteRen.WF.IO
{
    internal static class ReadLinesIterator
    {
        /// <summary>
        /// The lines of the reader, from its current position to its end.
        /// </summary>
        internal static IEnumerable<string> CreateIterator(StreamReader reader)
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                yield return line;
            }
        }
    }
}
