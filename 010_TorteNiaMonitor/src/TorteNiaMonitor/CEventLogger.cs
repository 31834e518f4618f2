using System;

namespace TorteNiaMonitor
{
	/// <summary>
	/// Logs an exception of the log window to the event logger, which writes it to TorteNia.log.
	/// </summary>
	public static class CEventLogger
	{
		public static void log(Exception ex)
		{
			Main.Module1.LogException(ex);
		}
	}
}
