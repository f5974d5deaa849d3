using System;
using System.Reflection;

namespace GarteRen.WF.Controls.Reflection
{
    internal static class ConstructorInfoEx
    {
        /// <summary>
        /// The instance constructor of type, public or not, whose parameters take the given
        /// types (a parameter may take a derived type); null when there is none.
        /// </summary>
        internal static ConstructorInfo GetConstructor(Type type, Type[] types)
        {
            return type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
        }
    }
}
