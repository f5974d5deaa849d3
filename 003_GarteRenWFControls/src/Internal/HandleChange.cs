/*
 * Callback signature passing a handle's type, its value and the current handle count.
 */
using System;

using System.Runtime.CompilerServices;

namespace GarteRen.WF.Controls.Internal
{
    internal delegate void HandleChangeEventHandler(String handleType, IntPtr handleValue, int currentHandleCount);
}
