/*
 * Carries a logged message to listeners, who set SaveWindowsEvent to keep it.
 */
using System;

namespace GarteRen.WF.Diagnostics
{
	public class LogEventArgs : EventArgs
	{
		public String Message { get; private set; }

		public Boolean SaveWindowsEvent { get; set; }

		public LogEventArgs(String msg)
		{
			Message = msg;
		}
	}
}
