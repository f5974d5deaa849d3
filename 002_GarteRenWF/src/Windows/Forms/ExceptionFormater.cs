/*
 * Formats an exception message together with the method in which it was caught.
 */
using System;
using System.Reflection;

namespace GarteRen.WF.Windows.Forms
{
    internal static class ExceptionFormater
    {
        /// <summary>
        /// The message followed by the declaring type and name of the method, e.g.
        /// "Access denied.\r\n\r\nGarteRen.WF.Win32.RegistryEx.GetRegistryValue".
        /// </summary>
        internal static string AppendMethod(Exception ex, MethodBase method)
        {
            if (method == null)
                return ex.Message;
            string methodName = method.DeclaringType == null ? method.Name : method.DeclaringType.FullName + "." + method.Name;
            return string.Format("{0}{1}{1}{2}", ex.Message, Environment.NewLine, methodName);
        }
    }
}
