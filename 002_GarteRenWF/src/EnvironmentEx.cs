/*
 * Facts about the running process that the library and its callers need: its bitness, the
 * shell's special folders and the runtime's own message texts.
 */
using System;
using System.Reflection;

namespace GarteRen.WF
{
    public static class EnvironmentEx
    {
        /// <summary>
        /// Shell special folders, by their CSIDL values.
        /// </summary>
        public enum SpecialFolder
        {
            Desktop = 0x0000,
            RecycleBinFolder = 0x000a,
            MyComputer = 0x0011,
            NetworkFolder = 0x0012
        }

        /// <summary>
        /// True when the process runs as a 64-bit process.
        /// </summary>
        public static bool Is64BitProcess
        {
            get { return IntPtr.Size == 8; }
        }

        /// <summary>
        /// The bitness of the process: 32 or 64.
        /// </summary>
        public static int BitProcess
        {
            // Pointer size in bytes times eight: 4 gives 32 and 8 gives 64.
            get { return IntPtr.Size * 8; }
        }

        /// <summary>
        /// Returns the runtime's text for one of its own resource keys, such as
        /// "NotSupported_UnknownTypeCode"; the key itself when the runtime has no such text.
        /// </summary>
        public static string GetResourceString(string key)
        {
            MethodInfo method = typeof(Environment).GetMethod("GetResourceString", BindingFlags.NonPublic | BindingFlags.Static,
                null, new Type[] { typeof(string) }, null);
            string text = null;
            try
            {
                if (method != null)
                    text = method.Invoke(null, new object[] { key }) as string;
            }
            catch (TargetInvocationException)
            {
            }
            return string.IsNullOrEmpty(text) ? key : text;
        }
    }
}
