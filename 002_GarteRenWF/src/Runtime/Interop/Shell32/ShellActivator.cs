/*
 * Creates one Shell.Application COM object when the class is first used and returns that same
 * instance from every GetShell call.
 */
using System;

namespace GarteRen.WF.Runtime.Interop.Shell32
{
	public class ShellActivator
	{
        static Shell shell;

        static ShellActivator()
        {
            shell = (Shell)Activator.CreateInstance(Type.GetTypeFromProgID("Shell.Application"));
        }

        public static Shell GetShell()
        {
            return shell;
        }
    }
}
