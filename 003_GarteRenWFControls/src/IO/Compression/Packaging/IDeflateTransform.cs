/*
 * Declares a pair of stream operations, each reading data from a source stream and writing the
 * transformed result into a separate sink stream, returning nothing.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.IO.Packaging;
using GarteRen.WF.Controls.IO;
using System.IO.Compression;

namespace GarteRen.WF.Controls.IO.Compression.Packaging
{
    interface IDeflateTransform
    {
        void Decompress(Stream source, Stream sink);
        void Compress(Stream source, Stream sink);
    }
}
