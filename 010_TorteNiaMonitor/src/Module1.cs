using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TorteNiaMonitor;

namespace Main
{
	/// <summary>
	/// Start of the TorteNia System Monitor and the helpers its forms share.
	/// </summary>
	public static class Module1
	{
		// the monitor exe is written once per build, so its time stamp is the build date
		public static readonly string BUILD_DATE = File.GetLastWriteTime(typeof(Module1).Assembly.Location).ToString("yyyy-MM-dd");

		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
		public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
		public static extern bool WritePrivateProfileString(string lpAppName, string lpKeyName, string lpString, string lpFileName);

		public static void LogException(Exception ex)
		{
			new ExceptionLogger.CExceptionLogger().logException(ex);
		}

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(CEventProcessor.getInstance().logWnd);
		}
	}
}
