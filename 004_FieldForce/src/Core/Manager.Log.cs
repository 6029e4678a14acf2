using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace FieldForce.Core
{
	public partial class Manager
	{
		#region Log

		static readonly object LogLock = new object();

		/// <summary>
		/// Appends a line to today's file, Log\yyyy-MM-dd.log; with no message it records the
		/// caller as a trace point.
		/// </summary>
		public void Log(string message = null, [CallerMemberName] string caller = null)
		{
			var line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{caller}] {message}{Environment.NewLine}";
			try
			{
				lock (LogLock)
				{
					var path = MapPath($@"Log\{DateTime.Now:yyyy-MM-dd}.log");
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.AppendAllText(path, line, Encoding.UTF8);
				}
			}
			catch (Exception)
			{
				// Logging must never stop the app.
			}
		}

		public void Log(Exception exception, string message = null, [CallerMemberName] string caller = null)
		{
			Log($"{message}{(message == null ? "" : ": ")}{exception}", caller);
		}

		#endregion
	}
}
