/*
 * Helpers for any object: a null test that also treats DBNull as null, a null-to-empty string
 * conversion and a deep copy through binary serialization.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GarteRen.WF
{
    public static class ObjectEx
    {
        /// <summary>
        /// True for null and for DBNull.Value, the value of an empty database cell.
        /// </summary>
        public static bool IsNull(this object value)
        {
            return value == null || value == DBNull.Value;
        }

        /// <summary>
        /// The text itself, or an empty string for null, so that null and "" compare equal.
        /// </summary>
        public static string NullToEmpty(string value)
        {
            return value ?? string.Empty;
        }

        /// <summary>
        /// A copy of the whole object graph; the type and every object it reaches must be
        /// serializable.
        /// </summary>
        public static T DeepCopy<T>(T value)
        {
            if (ReferenceEquals(value, null))
                return default(T);
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, value);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }
    }
}
