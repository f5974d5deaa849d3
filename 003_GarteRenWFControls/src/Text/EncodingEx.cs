using System.Text;

namespace GarteRen.WF.Controls.Text
{
    internal static class EncodingEx
    {
        /// <summary>
        /// The encoding named by the byte order mark at the start of buffer (count bytes read):
        /// UTF-32, UTF-8 or UTF-16 in either byte order; Encoding.Default without a mark.
        /// </summary>
        internal static void DetectEncoding(int count, byte[] buffer, out Encoding encoding)
        {
            if (count >= 4 && buffer[0] == 0xFF && buffer[1] == 0xFE && buffer[2] == 0 && buffer[3] == 0)
                encoding = Encoding.UTF32;
            else if (count >= 4 && buffer[0] == 0 && buffer[1] == 0 && buffer[2] == 0xFE && buffer[3] == 0xFF)
                encoding = new UTF32Encoding(true, true);
            else if (count >= 3 && buffer[0] == 0xEF && buffer[1] == 0xBB && buffer[2] == 0xBF)
                encoding = Encoding.UTF8;
            else if (count >= 2 && buffer[0] == 0xFF && buffer[1] == 0xFE)
                encoding = Encoding.Unicode;
            else if (count >= 2 && buffer[0] == 0xFE && buffer[1] == 0xFF)
                encoding = Encoding.BigEndianUnicode;
            else
                encoding = Encoding.Default;
        }
    }
}
