/*
 * Copies data between object graphs and bytes, files or streams with the .NET serializers.
 * Serializer.MapTo turns an object into a destination type of the same shape: it serializes the
 * object, rewrites the type names and namespaces in the resulting XML, then deserializes that as
 * the destination. Its other methods build any XmlObjectSerializer subclass by reflection for
 * byte-array, file and stream round trips, and BinaryEx offers the same round trips with
 * BinaryFormatter. Every Try method calls its throwing counterpart, returns false on any exception
 * and leaves its out value at null or default.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using GarteRen.WF.Runtime.Serialization;

namespace GarteRen.WF.Controls.Runtime.Serialization
{
    class Serializer
    {
        /// <summary>
        /// Maps a given object to a given type.
        /// The object to map must have the same structure as the given type. 
        /// Example: 
        /// destination = MapTo&lt;TSource, TDestination&gt;(SerializationTypes.Xml,
        ///     source);
        /// </summary>
        public static TDestination MapTo<TSource, TDestination>(SerializationTypes serializationType, TSource source)
        {
            // Binary is rejected before any work; the default branches below throw the same for
            // values outside the handled cases.
            if (serializationType == SerializationTypes.Binary)
            {
                throw new NotSupportedException();
            }

            XmlSerializer xmlDestinationSerializer = null;
            DataContractSerializer destinationDCSerializer = null;
            DataContractJsonSerializer destinationDCJsonSerializer = null;
            NetDataContractSerializer destinationNetDSerializer = null;

            Type sourceType = typeof(TSource);
            // The simple names and namespaces of both types feed the renaming step after the
            // switch.
            string sourceTypeName = sourceType.Name;
            string sourceNamespace = sourceType.Namespace;
            Type destinationType = typeof(TDestination);
            string destinationTypeName = destinationType.Name;
            string destinationNamespace = destinationType.Namespace;

            object retValue = default(TDestination);
            XDocument retDoc = null;

            // Brackets are removed from the names, so an array type named Item[] is matched as
            // Item.
            sourceTypeName=StringEx.Replace(sourceTypeName,new string[]{"[","]"},"");
            destinationTypeName=StringEx.Replace(destinationTypeName,new string[]{"[","]"},"");

            using (var destination = new MemoryStream())
            {
                switch (serializationType)
                {
                    //implemented
                    case SerializationTypes.Xml:
                        XmlSerializer xmlSourceSerializer2 = new XmlSerializer(typeof(TSource));
                        xmlDestinationSerializer = new XmlSerializer(typeof(TDestination));
                        xmlSourceSerializer2.Serialize(destination, source);
                        // When both types are the same, the stream is read straight back as a new
                        // object and no renaming is done; a different destination falls through to
                        // the XML rewrite.
                        if (sourceType.Equals(destinationType))
                        {
                            destination.Position = 0;
                            retValue = xmlDestinationSerializer.Deserialize(destination);
                            return ((TDestination)retValue);
                        }
                        break;
                    //implemented
                    case SerializationTypes.DataContract:
                        DataContractSerializer serializer = new DataContractSerializer(typeof(TSource));
                        destinationDCSerializer = new DataContractSerializer(typeof(TDestination));
                        serializer.WriteObject(destination, source);
                        if (sourceType.Equals(destinationType))
                        {
                            destination.Position = 0;
                            retValue = destinationDCSerializer.ReadObject(destination);
                            return ((TDestination)retValue);
                        }
                        break;
                    // JSON is always read back directly as TDestination, with no renaming step, so
                    // the XDocument code below never sees JSON.
                    case SerializationTypes.DataContractJson:
                        DataContractJsonSerializer SourceDCSerializer2 = new DataContractJsonSerializer(typeof(TSource));
                        destinationDCJsonSerializer = new DataContractJsonSerializer(typeof(TDestination));
                        SourceDCSerializer2.WriteObject(destination, source);
                        destination.Position = 0;
                        retValue = destinationDCJsonSerializer.ReadObject(destination);
                        return ((TDestination)retValue);
                    case SerializationTypes.NetDataContract:
                        // NetDataContractSerializer takes no type; it writes the CLR type and
                        // assembly of the objects into the XML, which the NetDataContract case
                        // below rewrites.
                        NetDataContractSerializer serNetD1 = new NetDataContractSerializer(new StreamingContext(StreamingContextStates.All));
                        destinationNetDSerializer = new NetDataContractSerializer(new StreamingContext(StreamingContextStates.All));
                        serNetD1.WriteObject(destination, source);
                        if (sourceType.Equals(destinationType))
                        {
                            destination.Position = 0;
                            retValue = destinationNetDSerializer.ReadObject(destination);
                            return ((TDestination)retValue);
                        }
                        break;
                    default:
                        throw new NotSupportedException();

                }
                // Only XML from the Xml, DataContract and NetDataContract cases with differing
                // types reaches this point; it is rewound and parsed as a document.
                destination.Position = 0;
                retDoc = XDocument.Load(destination);
            }

            // RenameNamespace receives the root elements together with the old and new type names
            // and namespaces.
            SerializerHelper.RenameNamespace(retDoc.Elements(), sourceTypeName, sourceNamespace, destinationTypeName, destinationNamespace);

            switch (serializationType)
            {
                case SerializationTypes.Xml:
                    retValue = xmlDestinationSerializer.Deserialize(retDoc.CreateReader());
                    break;

                case SerializationTypes.DataContract:
                    retValue = destinationDCSerializer.ReadObject(retDoc.CreateReader());
                    break;

                case SerializationTypes.NetDataContract:
                    // The reader makes the type that z:Type and z:Assembly name, so they name the destination.
                    XNamespace z = "http://schemas.microsoft.com/2003/10/Serialization/";
                    // Only elements whose z:Type is exactly the full name of TSource are
                    // retargeted; any element naming another type keeps it as written.
                    foreach (XElement element in retDoc.Descendants().Where(e => (string)e.Attribute(z + "Type") == sourceType.FullName))
                    {
                        element.SetAttributeValue(z + "Type", destinationType.FullName);
                        element.SetAttributeValue(z + "Assembly", destinationType.Assembly.FullName);
                    }
                    retValue = destinationNetDSerializer.ReadObject(retDoc.CreateReader());
                    break;
                default:
                    throw new NotSupportedException();
            }

            return ((TDestination)retValue);
        }

        /// <summary>
        /// Any exception in MapTo, including NotSupportedException for Binary, gives false with
        /// destination left at its default.
        /// </summary>
        public static bool TryMapTo<TSource, TDestination>(SerializationTypes serializationType, TSource source, out TDestination destination)
        {
            destination = default(TDestination);

            try
            {
                destination = MapTo<TSource, TDestination>(serializationType, source);
                return true;
            }
            catch
            {            
            }

            return false;
        }

        /// <summary>
        /// Serializes a given object to a byte array.
        /// </summary>
        public static byte[] Serialize<TSerializer>(object obj) where TSerializer : XmlObjectSerializer
        {
            TSerializer serializer;

            // NetDataContractSerializer is built from a StreamingContext of all states. Every
            // other serializer is built with the runtime type of obj, so TSerializer needs a
            // public constructor taking one Type, and a null obj throws here.
            if (typeof(TSerializer) == typeof(NetDataContractSerializer))
            {
                serializer = (TSerializer)Activator.CreateInstance(typeof(TSerializer), new StreamingContext(StreamingContextStates.All));
            }
            else
            {
                serializer = (TSerializer)Activator.CreateInstance(typeof(TSerializer), obj.GetType());
            }

            using (MemoryStream ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                // ToArray copies the whole buffer whatever Position is.
                ms.Position = 0;
                return (ms.ToArray());
            }
        }
        public static bool TrySerialize<TSerializer>(object obj, out byte[] value) where TSerializer : XmlObjectSerializer
        {
            value = null;

            try
            {
                value = Serialize<TSerializer>(obj);                
                return true;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// Builds the serializer the same way as the byte-array overload; FileMode.Create replaces
        /// any existing file at filePath.
        /// </summary>
        public static void Serialize<TSerializer>(object obj, string filePath) where TSerializer : XmlObjectSerializer
        {
            TSerializer serializer;

            if (typeof(TSerializer) == typeof(NetDataContractSerializer))
            {
                serializer = (TSerializer)Activator.CreateInstance(typeof(TSerializer), new StreamingContext(StreamingContextStates.All));
            }
            else
            {
                serializer = (TSerializer)Activator.CreateInstance(typeof(TSerializer), obj.GetType());
            }


            using (var writer = new FileStream(filePath, FileMode.Create))
            {
                serializer.WriteObject(writer, obj);
            }
        }
        public static bool TrySerialize<TSerializer>(object obj, string filePath) where TSerializer : XmlObjectSerializer
        {
            try
            {
                Serialize<TSerializer>(obj, filePath);
                return true;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// Unlike Serialize, the serializer is built from typeof(T), not from a runtime type. The
        /// stream is rewound to 0 first, so it must be seekable and is always read from its start,
        /// whatever position the caller left it at.
        /// </summary>
        public static T Deserialize<T, TSerializer>(Stream stream) where TSerializer : XmlObjectSerializer
        {
            TSerializer serializer;

            if (typeof(TSerializer) == typeof(NetDataContractSerializer))
            {
                serializer = (TSerializer)Activator.CreateInstance(typeof(TSerializer), new StreamingContext(StreamingContextStates.All));
            }
            else
            {
                serializer = (TSerializer)Activator.CreateInstance(typeof(TSerializer), typeof(T));
            }

            stream.Position = 0;
            return ((T)serializer.ReadObject(stream));
        }
        /// <summary>
        /// After the write the stream sits at its end; the stream overload rewinds it before
        /// reading.
        /// </summary>
        public static T Deserialize<T, TSerializer>(byte[] bytes) where TSerializer : XmlObjectSerializer
        {
            using (Stream stream = new MemoryStream())
            {
                stream.Write(bytes, 0, bytes.Length);
                return Deserialize<T, TSerializer>(stream);
            }
        }
        public static bool TryDeserialize<T, TSerializer>(byte[] bytes, out T obj) where TSerializer : XmlObjectSerializer
        {
            obj = default(T);

            try
            {
                obj = Deserialize<T, TSerializer>(bytes);
                return true;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// A non-seekable stream and bad data both come back as false.
        /// </summary>
        public static bool TryDeserialize<T, TSerializer>(Stream stream, out T obj) where TSerializer : XmlObjectSerializer
        {
            obj = default(T);

            try
            {
                obj = Deserialize<T, TSerializer>(stream);
                return true;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// The file is opened read-only with read sharing and is closed when the read ends or
        /// throws.
        /// </summary>
        public static T Deserialize<T, TSerializer>(string filePath) where TSerializer : XmlObjectSerializer
        {
            using (Stream s = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return Deserialize<T, TSerializer>(s);
            }
        }
        public static bool TryDeserialize<T, TSerializer>(string filePath, out T obj) where TSerializer : XmlObjectSerializer
        {
            obj = default(T);

            try
            {
                obj = Deserialize<T, TSerializer>(filePath);
                return true;
            }
            catch
            {
            }

            return false;
        }
    }

    /// <summary>
    /// Round trips through BinaryFormatter, which needs every type in the graph to be marked
    /// serializable; the methods mirror Serializer's.
    /// </summary>
    class BinaryEx
    {
        public static byte[] Serialize<T>(T obj)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                bf.Serialize(ms, obj);
                ms.Position = 0;
                return (ms.ToArray());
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
        /// <summary>
        /// FileMode.Create overwrites an existing file.
        /// </summary>
        public static void Serialize<T>(T obj, string filePath)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (var writer = new FileStream(filePath, FileMode.Create))
            {
                bf.Serialize(writer, obj);
            }
        }
        public static bool TrySerialize<T>(T obj, string filePath)
        {
            try
            {
                Serialize(obj, filePath);
                return true;
            }
            catch
            {
            }

            return false;
        }
        /// <summary>
        /// The bytes are copied into a stream that is rewound before reading.
        /// </summary>
        public static T Deserialize<T>(byte[] bytes)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(bytes, 0, bytes.Length);
                ms.Position = 0;
                return ((T)bf.Deserialize(ms));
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
        /// No rewind here: reading starts at the stream's current position, unlike
        /// Serializer.Deserialize(Stream), which always starts at 0.
        /// </summary>
        public static T Deserialize<T>(MemoryStream ms)
        {
            BinaryFormatter bf = new BinaryFormatter();
            return ((T)bf.Deserialize(ms));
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
        /// <summary>
        /// The file is opened read-only with read sharing and is closed when deserialization ends
        /// or throws.
        /// </summary>
        public static T Deserialize<T>(string filePath)
        {
            BinaryFormatter bf = new BinaryFormatter();
            using (Stream s = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return ((T)bf.Deserialize(s));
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
    }
}
