/*
 * Writes application messages to the Windows event log through one shared instance that is created
 * on first use. The first Instance call takes the source name from an assembly's product
 * attribute, registers that source when running as administrator, and stores the writer options.
 * Every WriteEntry overload ends in the six-argument version, which filters diagnostic entries and
 * lets an attached listener veto each write. Reset or Dispose clears the shared instance, so the
 * next Instance call builds a fresh one.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security;
using GarteRen.WF.Text;
using System.Security.Principal;

namespace GarteRen.WF.Diagnostics
{
	public class AppLog : IDisposable
	{
		private static readonly String LOG_NAME = "GarteRen Software";
		/// <summary>
		/// Static and set by CreateEventSource. Without a product attribute it keeps its previous
		/// value, or takes the assembly name on the first run.
		/// </summary>
		private static String SOURCE_NAME = null;
		private static AppLog _instance = null;
		private WriterOptions _writerOptions = new WriterOptions();
		/// <summary>
		/// Set at most once per instance by the three-argument Instance. While it is set, it
		/// decides whether each unfiltered entry is saved.
		/// </summary>
		private EventHandler<LogEventArgs> _interactiveLog = null;

		public bool IsDisposed { get; private set; }

		public static bool IsInitialize => _instance != null;

		public bool CanInteractiveLog => _interactiveLog != null;

		~AppLog()
		{
			Dispose(false);
		}

		private AppLog()
		{
		}

		private void Cleaner()
		{
			_interactiveLog = null;
			if (_instance == this)
			{
				_instance = null;
			}

			CleanerUnmanagedCode();
		}

		private void CleanerUnmanagedCode()
		{
		}

		private static void CreateEventSource(Assembly assembly)
		{
			// A null assembly falls back to the entry assembly. If that is also null, the throw
			// comes before the instance is stored, so a later Instance call tries again.
			if (assembly == null)
			{
				assembly = Assembly.GetEntryAssembly();
			}

			if (assembly == null)
			{
				throw new ArgumentNullException(nameof(assembly));
			}

			Object[] att = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
			if (att.Length > 0)
			{
				SOURCE_NAME = ((AssemblyProductAttribute)att[0]).Product;
			}
			else if (SOURCE_NAME == null)
			{
				SOURCE_NAME = assembly.GetName().Name;
			}

			// The source is registered only for administrators; otherwise the method returns
			// without registering it.
			if (!String.IsNullOrEmpty(SOURCE_NAME))
			{
				WindowsIdentity user = WindowsIdentity.GetCurrent();
				WindowsPrincipal prin = new WindowsPrincipal(user);

				if (prin.IsInRole(WindowsBuiltInRole.Administrator))
				{
					if (!EventLog.SourceExists(SOURCE_NAME))
					{
						EventLog.CreateEventSource(SOURCE_NAME, LOG_NAME);
					}
				}
				else
				{
					// Not Running as Admin.
				}
			}
		}

		private LogEventArgs InteractiveLog(String message)
		{
			LogEventArgs arg = new LogEventArgs(message);
			if (_interactiveLog != null)
			{
				_interactiveLog.Invoke(this, arg);
			}

			return arg;
		}

		public static AppLog Instance()
		{
			return Instance(null, new WriterOptions());
		}

		public static AppLog Instance(Assembly assembly, WriterOptions writerOptions)
		{
			// Only the first call after startup or Reset uses the assembly and the options. Later
			// calls ignore both and return the existing instance.
			if (_instance == null)
			{
				// Create an Event source named after the assembly's product
				CreateEventSource(assembly);

				// Instance the Logger
				_instance = new AppLog();
				_instance._writerOptions = writerOptions;
			}

			return _instance;
		}

		public static AppLog Instance(Assembly assembly, WriterOptions writerOptions, EventHandler<LogEventArgs> interactive)
		{
			Instance(assembly, writerOptions);

			// The first listener wins, and it stays until Reset or Dispose clears it.
			if (_instance._interactiveLog == null)
			{
				_instance._interactiveLog = interactive;
			}

			return _instance;
		}

		/// <summary>
		/// Clears the listener and the shared reference, so the next Instance call re-creates the
		/// source and takes new options. An object already handed out stays usable, but it has no
		/// listener.
		/// </summary>
		public static void Reset()
		{
			if (_instance != null)
			{
				_instance.Cleaner();
			}
		}

		/// <summary>
		/// These overloads use the resolved product name and default the event ID, category and raw
		/// data to 0, 0 and null. So if DiagnosticEventID is 0, these plain writes count as
		/// diagnostic.
		/// </summary>
		public void WriteEntry(String message)
		{
			WriteEntry(SOURCE_NAME, message, EventLogEntryType.Information, 0, 0, null);
		}

		public void WriteEntry(String message, EventLogEntryType type)
		{
			WriteEntry(SOURCE_NAME, message, type, 0, 0, null);
		}

		public void WriteEntry(String message, EventLogEntryType type, Int16 eventID)
		{
			WriteEntry(SOURCE_NAME, message, type, eventID, 0, null);
		}

		public void WriteEntry(String message, EventLogEntryType type, Int16 eventID, Int16 category)
		{
			WriteEntry(SOURCE_NAME, message, type, eventID, category, null);
		}

		public void WriteEntry(String message, EventLogEntryType type, Int16 eventID, Int16 category, Byte[] rawData)
		{
			WriteEntry(SOURCE_NAME, message, type, eventID, category, rawData);
		}


		public void WriteEntry(String source, String message)
		{
			WriteEntry(source, message, EventLogEntryType.Information, 0, 0, null);
		}

		public void WriteEntry(String source, String message, EventLogEntryType type)
		{
			WriteEntry(source, message, type, 0, 0, null);
		}

		public void WriteEntry(String source, String message, EventLogEntryType type, Int16 eventID)
		{
			WriteEntry(source, message, type, eventID, 0, null);
		}

		public void WriteEntry(String source, String message, EventLogEntryType type, Int16 eventID, Int16 category)
		{
			WriteEntry(source, message, type, eventID, category, null);
		}


		/// <summary>
		/// Each Content becomes its own entry, so the filter and the listener run once per item.
		/// </summary>
		public void WriteEntry(ContainerMessages messages)
		{
			foreach (Content content in messages.GetLogContents())
			{
				WriteEntry(SOURCE_NAME, content.Text, EventLogEntryType.Information, 0, 0, null);
			}
		}

		public void WriteEntry(ContainerMessages messages, EventLogEntryType type)
		{
			foreach (Content content in messages.GetLogContents())
			{
				WriteEntry(SOURCE_NAME, content.Text, type, 0, 0, null);
			}
		}

		public void WriteEntry(ContainerMessages messages, EventLogEntryType type, Int16 eventID)
		{
			foreach (Content content in messages.GetLogContents())
			{
				WriteEntry(SOURCE_NAME, content.Text, type, eventID, 0, null);
			}
		}

		public void WriteEntry(ContainerMessages messages, EventLogEntryType type, Int16 eventID, Int16 category)
		{
			foreach (Content content in messages.GetLogContents())
			{
				WriteEntry(SOURCE_NAME, content.Text, type, eventID, category, null);
			}
		}

		public void WriteEntry(ContainerMessages messages, EventLogEntryType type, Int16 eventID, Int16 category, Byte[] rawData)
		{
			foreach (Content content in messages.GetLogContents())
			{
				WriteEntry(SOURCE_NAME, content.Text, type, eventID, category, rawData);
			}
		}


		/// <summary>
		/// An entry whose ID equals DiagnosticEventID is written only when WriteDiagnostic is set,
		/// and a suppressed entry never reaches the listener. A listener sees the message first,
		/// and the entry is saved only if the listener sets SaveWindowsEvent, which starts false. An
		/// entry for a source that is not registered is saved only when running as administrator.
		/// </summary>
		public void WriteEntry(String source, String message, EventLogEntryType type, Int16 eventID, Int16 category, Byte[] rawData)
		{
			try
			{
				if (CanInteractiveLog)
				{
					if (eventID == _writerOptions.DiagnosticEventID)
					{
						if (_writerOptions.WriteDiagnostic)
						{
							if (InteractiveLog(message).SaveWindowsEvent)
							{
								EventLog.WriteEntry(source, message, type, eventID, category, rawData);
							}
						}
					}
					else
					{
						if (InteractiveLog(message).SaveWindowsEvent)
						{
							EventLog.WriteEntry(source, message, type, eventID, category, rawData);
						}
					}
				}
				else 
				{
					if (eventID == _writerOptions.DiagnosticEventID)
					{
						if (_writerOptions.WriteDiagnostic)
						{
							EventLog.WriteEntry(source, message, type, eventID, category, rawData);
						}
					}
					else
					{
						EventLog.WriteEntry(source, message, type, eventID, category, rawData);
					}
				}
			}
			catch (SecurityException)
			{
				// Writing to a source that was never registered tries to register it, which needs an
				// administrator; for anyone else the entry is not saved, and the caller goes on.
			}
		}

		#region IDisposable Implementation

		/// <summary>
		/// An explicit Dispose runs Cleaner once and also clears the shared instance while it is this
		/// object; the finalizer path runs only CleanerUnmanagedCode.
		/// </summary>
		private void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				if (!IsDisposed)
				{
					Cleaner();
					IsDisposed = true;
				}
			}
			else
			{
				CleanerUnmanagedCode();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
