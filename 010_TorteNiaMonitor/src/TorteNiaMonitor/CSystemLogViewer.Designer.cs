using DataEntities;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Data.SqlClient;
using Galbevex.Auth;
using System.Management;
using Microsoft.Win32;

namespace TorteNiaMonitor
{
	partial class CSystemLogViewer
	{
		#region Private Fields

		private Button closeBtn;
		private Button clearErrorsBtn;
		private TextBox logText;

		private bool cancelClosing;
		private string currentState = "Offline";
		private string previousState = "Offline";
		private string onOffState = "Offline";
		private System.ComponentModel.IContainer components;
		private NotifyIcon trayIcon;
		private ContextMenuStrip trayMenu;
		private ToolStripMenuItem mlServerControl;
		private ToolStripMenuItem qbServiceControl;
		private ToolStripMenuItem logControl;
		private ToolStripMenuItem registerControl;
		private ToolStripMenuItem helpControl;
		private ToolStripMenuItem helpHandheldControl;
		private ToolStripMenuItem aboutControl;
		private Button clearLogBtn;
		private ResourceManager resourceManager = new ResourceManager( "Monitor.Monitor", Assembly.GetAssembly( typeof( CSystemLogViewer ) ) );
		private bool contactGalbevexOnClick;
		private bool openTransferDiscrepancy;
		private bool openCountingSession;
		private bool openSettings;
		private bool openLocationInventoryList;
		private CAboutWnd aboutWnd;
		private System.Threading.WaitCallback waitCallback;
		private CMonitorSettings sett = new CMonitorSettings();
		private CheckBox detailedCheckBtn;
		private Button collectLogsBtn;
		private ToolStripMenuItem exitToolStripMenuItem;

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	}
}
