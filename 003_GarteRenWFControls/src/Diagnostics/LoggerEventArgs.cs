namespace GarteRen.WF.Controls.Diagnostics
{
	using System;

	/// <summary>
	/// The event args for passing log messages around.
	/// </summary>
	class LoggerEventArgs : EventArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LoggerEventArgs"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		internal LoggerEventArgs (string message)
		{
			this.Message = message;
		}

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <value>The message.</value>
		internal string Message { get; private set; }
	}
}
