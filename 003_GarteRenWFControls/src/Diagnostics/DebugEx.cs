/*
 * Exposes IsDebug, which always returns false, so callers testing it take the non-debug path in
 * every build.
 */
using System;
using System.Windows.Forms;

using GarteRen.WF.Controls.Globalization;

namespace GarteRen.WF.Controls.Diagnostics
{
    internal static class DebugEx
    {
        // ZMIENNA DLA PRZECHOWYWANIA STATUSU APLIKACJI DEBUG LUB RELEASE
        public static Boolean IsDebug
        {
            get { return false; }
        }
    }
}
