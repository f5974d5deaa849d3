/*
 * Thin static wrappers around XmlSerializer that serialize an object of type T to bytes, a file or
 * an XML string, and deserialize it back from bytes, a MemoryStream, a file or a string. Each
 * operation has a Try variant that catches every exception, returns false and leaves the out value
 * at null or default(T). Each call creates a new XmlSerializer for typeof(T).
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace GarteRen.WF.Controls.Xml.Serialization
{
    internal class XmlSerializerEx
    {
        #region Public Methods

        /// <summary>
        /// ToArray returns the whole written buffer regardless of the stream position.
        /// </summary>
        public static byte[] Serialize<T>(T obj)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, obj);
                stream.Position = 0;

                return stream.ToArray();
            }
        }

        public static bool TrySerialize<T>(T obj, out byte[] value)
        {
            value = null;

            try
            {
                value = Serialize<T>(obj);
                return true;
            }
            catch
            {
            }

            return false;
        }

        public static void Serialize<T>(T obj, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            // FileMode.Create overwrites an existing file, so a failure during serialization can
            // leave the file truncated or partially written.
            using (var stream = new FileStream(filePath, FileMode.Create))
            {
                serializer.Serialize(stream, obj);
            }
        }

        /// <summary>
        /// Returns false on any failure, including I/O errors, without saying which one occurred.
        /// </summary>
        public static bool TrySerialize<T>(T obj, string filePath)
        {
            try
            {
                Serialize<T>(obj, filePath);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Copies the bytes into a new stream and rewinds it so the serializer reads from the
        /// start.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(bytes, 0, bytes.Length);
                ms.Position = 0;

                return (T)serializer.Deserialize(ms);
            }
        }

        public static bool TryDeserialize<T>(byte[] bytes, out T obj)
        {
            obj = default(T);

            try
            {
                obj = Deserialize<T>(bytes);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Reads from the stream's current position and neither rewinds nor disposes it; the caller
        /// keeps ownership.
        /// </summary>
        public static T Deserialize<T>(System.IO.MemoryStream ms)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            return (T)serializer.Deserialize(ms);
        }

        public static bool TryDeserialize<T>(MemoryStream ms, out T obj)
        {
            obj = default(T);

            try
            {
                obj = Deserialize<T>(ms);
                return true;
            }
            catch
            {
            }

            return false;
        }

        public static T Deserialize<T>(string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            // Opens the file read-only, letting other readers share it while it is being read.
            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public static bool TryDeserialize<T>(string filePath, out T obj)
        {
            obj = default(T);

            try
            {
                obj = Deserialize<T>(filePath);
                return true;
            }
            catch
            {
            }

            return false;
        }

        public static void SerializeToXml<T>(T obj, out string xml)
        {
            xml = null;
            SerializeToXml<T>(obj, null, out xml);
        }

        public static bool TrySerializeToXml<T>(T obj, out string xml)
        {
            xml = null;

            try
            {
                SerializeToXml<T>(obj, null, out xml);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// A null settings uses XmlWriter's defaults; because the writer targets a StringBuilder,
        /// the XML declaration reports UTF-16.
        /// </summary>
        public static void SerializeToXml<T>(T obj, XmlWriterSettings settings, out string xml)
        {
            xml = null;

            StringBuilder sb = new StringBuilder();
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (XmlWriter writer = XmlWriter.Create(sb, settings))
            {
                serializer.Serialize(writer, obj);
            }

            // Read only after the using block has disposed the writer, which flushes its buffered
            // output into the StringBuilder.
            xml = sb.ToString();
        }

        public static bool TrySerializeToXml<T>(T obj, XmlWriterSettings settings, out string xml)
        {
            xml = null;

            try
            {
                SerializeToXml<T>(obj, settings, out xml);
                return true;
            }
            catch
            {
            }

            return false;
        }

        public static T DeserializeFromXml<T>(string xml)
        {
            return XmlSerializerEx.DeserializeFromXml<T>(xml, null);
        }

        public static bool TryDeserializeFromXml<T>(string xml, out T obj)
        {
            obj = default(T);

            try
            {
                obj = XmlSerializerEx.DeserializeFromXml<T>(xml, null);
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// A null settings gives XmlReader's default settings; disposing the StringReader ends the
        /// underlying input once deserialization returns.
        /// </summary>
        public static T DeserializeFromXml<T>(string xml, XmlReaderSettings settings)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(xml))
            {
                XmlReader reader = XmlReader.Create(sr, settings);
                return (T)serializer.Deserialize(reader);
            }
        }

        public static bool TryDeserializeFromXml<T>(string xml, XmlReaderSettings settings, out T obj)
        {
            obj = default(T);

            try
            {
                obj = DeserializeFromXml<T>(xml, settings);
                return true;
            }
            catch
            {
            }

            return false;
        }

        #endregion
    }
}
