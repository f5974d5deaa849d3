/*
 * Creates one WScript.Shell COM object in the static constructor, so every GetWshShell call
 * returns that same shared instance.
 */
using System;

namespace GarteRen.WF.Runtime.Interop.WshShell
{
	public class WshShellActivator
	{
        static IWshShell wshShell;

        static WshShellActivator()
        {
            wshShell = (IWshShell)Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
        }

        public static IWshShell GetWshShell()
        {
            return wshShell;
        }
    }
}
