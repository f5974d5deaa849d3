/*
 * Extension that turns a StreamReader into the line sequence produced by
 * ReadLinesIterator.CreateIterator.
 */
using System.Collections.Generic;
using System.IO;

namespace GarteRen.WF.IO
{
    public static class StreamReaderEx
    {
        public static IEnumerable<string> ReadAllLines(this StreamReader reader)
        {
            return ReadLinesIterator.CreateIterator(reader);
        }
    }
}
