/*
 * Reads a field by name, public or not, instance or static, declared on the object's type or on
 * any of its base types.
 */
using System;
using System.Reflection;
using GarteRen.WF.Globalization;

namespace GarteRen.WF.Reflection
{
    internal static class FieldInfoEx
    {
        private const BindingFlags AllFields = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public |
            BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

        /// <summary>
        /// The value of the field fieldName of obj; a static field is read through the instance,
        /// e.g. a private static event key of a control.
        /// </summary>
        /// <exception cref="ArgumentException">obj has no such field.</exception>
        internal static T GetValue<T>(object obj, string fieldName)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(fieldName, AllFields | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(field.IsStatic ? null : obj);
            }
            throw new ArgumentException(string.Format(ResourcesLanguage.GetString(ResourcesLanguage.ObjectNotHaveField), fieldName), "fieldName");
        }
    }
}
