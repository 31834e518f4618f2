using System;

namespace TorteNiaMonitor
{
	/// <summary>
	/// Reports an exception of the monitor to the event logger, which writes it to TorteNia.log.
	/// </summary>
	public static class ExceptionReporter
	{
		public static void ReportException(Exception ex)
		{
			Main.Module1.LogException(ex);
		}
	}
}
