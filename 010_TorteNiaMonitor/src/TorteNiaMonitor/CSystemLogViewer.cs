/*
 * Shows monitor messages in a read-only text box and reflects the current status through the tray
 * icon, its tooltip and the window caption. Outside callers push lines through showMessage, status
 * through setState and menu labels through setQbServiceControlText and setMlServerControlText.
 * showMessage raises one-shot flags that trayIcon_BalloonClicked later consumes, either to open
 * the default mail client or to ask a remote visual component to launch a desktop screen. Starting
 * and stopping services, licensing and log collection are passed to the CEventProcessor singleton.
 * The window only hides until closeWnd clears cancelClosing, and the detail checkbox is saved
 * through CMonitorSettings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataEntities;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using Galbevex.Auth.Properties;
using System.Management;
using System.Resources;
using System.Drawing;
using Galbevex.Visual;
using System.Runtime.Remoting;

namespace TorteNiaMonitor
{
	/// <summary>
	/// Has the same signature as showMessage, so it can wrap that method.
	/// </summary>
	internal delegate void ShowMessage( string message );

	/// <summary>
	/// Has the same signature as setState.
	/// </summary>
	internal delegate void SetState( string st, bool isForced );

	internal delegate void SetQbServiceControlText(string text);

	internal delegate void SetMlServiceControlText( string text );

	delegate void CloseWnd();
	
	
	public partial class CSystemLogViewer : Form
	{
		#region Construction / Destruction

		/// <summary>
		/// Creates and initializes a new instance of the CSystemLogViewer class.
		/// </summary>
		public CSystemLogViewer()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Set the initial status of the monitor process. It initially starts to be offline until the initialization
			// is successfully completed.
			setState("Offline", false);

			// Set the application cancel flag not to be done. The closing (exiting) procedure is processed through tray
			// menu or external signal. (top right close flag is ignored)
			cancelClosing = true;

			// Replaces the designer default of checked with the saved setting. If the value
			// changes, CheckedChanged fires and saves the settings again.
			detailedCheckBtn.Checked = sett.ShowAllEvents;
		}

		#endregion

		private void InitializeComponent()
		{
			this.closeBtn = new System.Windows.Forms.Button();
			this.clearErrorsBtn = new System.Windows.Forms.Button();
			this.logText = new System.Windows.Forms.TextBox();
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSystemLogViewer));
			this.trayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.mlServerControl = new System.Windows.Forms.ToolStripMenuItem();
			this.qbServiceControl = new System.Windows.Forms.ToolStripMenuItem();
			this.logControl = new System.Windows.Forms.ToolStripMenuItem();
			this.registerControl = new System.Windows.Forms.ToolStripMenuItem();
			this.helpControl = new System.Windows.Forms.ToolStripMenuItem();
			this.helpHandheldControl = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutControl = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.trayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.clearLogBtn = new System.Windows.Forms.Button();
			this.collectLogsBtn = new System.Windows.Forms.Button();
			this.detailedCheckBtn = new System.Windows.Forms.CheckBox();
			this.trayMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// closeBtn
			// 
			this.closeBtn.Location = new System.Drawing.Point(450, 301);
			this.closeBtn.Name = "closeBtn";
			this.closeBtn.Size = new System.Drawing.Size(75, 23);
			this.closeBtn.TabIndex = 0;
			this.closeBtn.Text = "Close";
			this.closeBtn.UseVisualStyleBackColor = true;
			this.closeBtn.Click += new System.EventHandler(this.closeBtn_Click);
			// 
			// clearErrorsBtn
			// 
			this.clearErrorsBtn.Location = new System.Drawing.Point(370, 301);
			this.clearErrorsBtn.Name = "clearErrorsBtn";
			this.clearErrorsBtn.Size = new System.Drawing.Size(75, 23);
			this.clearErrorsBtn.TabIndex = 2;
			this.clearErrorsBtn.Text = "Clear errors";
			this.clearErrorsBtn.UseVisualStyleBackColor = true;
			this.clearErrorsBtn.Click += new System.EventHandler(this.clearErrorsBtn_Click);
			// 
			// logText
			// 
			this.logText.AcceptsReturn = true;
			this.logText.Location = new System.Drawing.Point(12, 12);
			this.logText.Multiline = true;
			this.logText.Name = "logText";
			this.logText.ReadOnly = true;
			this.logText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.logText.Size = new System.Drawing.Size(513, 283);
			this.logText.TabIndex = 3;
			this.logText.TabStop = false;
			this.logText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.keyPressed);
			// 
			// trayMenu
			// 
			this.trayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mlServerControl,
            this.qbServiceControl,
            this.logControl,
            this.registerControl,
            this.helpControl,
            this.helpHandheldControl,
            this.aboutControl,
            this.exitToolStripMenuItem});
			this.trayMenu.Name = "trayMenu";
			this.trayMenu.Size = new System.Drawing.Size(245, 136);
			// 
			// mlServerControl
			// 
			this.mlServerControl.Name = "mlServerControl";
			this.mlServerControl.Size = new System.Drawing.Size(244, 22);
			this.mlServerControl.Text = "Start handheld connection";
			this.mlServerControl.Click += new System.EventHandler(this.mlServerControl_Click);
			// 
			// qbServiceControl
			// 
			this.qbServiceControl.Name = "qbServiceControl";
			this.qbServiceControl.Size = new System.Drawing.Size(244, 22);
			this.qbServiceControl.Text = "Start QuickBooks connection";
			this.qbServiceControl.Click += new System.EventHandler(this.qbServiceControl_Click);
			// 
			// logControl
			// 
			this.logControl.Name = "logControl";
			this.logControl.Size = new System.Drawing.Size(244, 22);
			this.logControl.Text = "View log";
			this.logControl.Click += new System.EventHandler(this.logControl_Click);
			// 
			// registerControl
			// 
			this.registerControl.Name = "registerControl";
			this.registerControl.Size = new System.Drawing.Size(244, 22);
			this.registerControl.Text = "Register...";
			this.registerControl.Click += new System.EventHandler(this.registerControl_Click);
			// 
			// helpControl
			// 
			this.helpControl.Name = "helpControl";
			this.helpControl.Size = new System.Drawing.Size(244, 22);
			this.helpControl.Text = "Help";
			this.helpControl.Click += new System.EventHandler(this.helpControl_Click);
			// 
			// helpHandheldControl
			// 
			this.helpHandheldControl.Name = "helpForHandheld";
			this.helpHandheldControl.Size = new System.Drawing.Size(244, 22);
			this.helpHandheldControl.Text = "Directions to install on a mobile device";
			this.helpHandheldControl.Click += new System.EventHandler(this.helpHandheldControl_Click);
			// 
			// aboutControl
			// 
			this.aboutControl.Name = "aboutControl";
			this.aboutControl.Size = new System.Drawing.Size(244, 22);
			this.aboutControl.Text = "About";
			this.aboutControl.Click += new System.EventHandler(this.aboutControl_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(244, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// trayIcon
			// 
			this.trayIcon.ContextMenuStrip = this.trayMenu;
			this.trayIcon.Icon = ((System.Drawing.Icon)(resourceManager.GetObject("Offline.icon")));
			this.trayIcon.Text = "System Monitor (Offline)";
			this.trayIcon.Visible = true;
			this.trayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.trayIcon_MouseDoubleClick);
			this.trayIcon.BalloonTipClicked += new System.EventHandler(this.trayIcon_BalloonClicked);
			// 
			// clearLogBtn
			// 
			this.clearLogBtn.Location = new System.Drawing.Point(290, 301);
			this.clearLogBtn.Name = "clearLogBtn";
			this.clearLogBtn.Size = new System.Drawing.Size(75, 23);
			this.clearLogBtn.TabIndex = 4;
			this.clearLogBtn.Text = "Clear log";
			this.clearLogBtn.UseVisualStyleBackColor = true;
			this.clearLogBtn.Click += new System.EventHandler(this.clearLogBtn_Click);
			// 
			// collectLogsBtn
			// 
			this.collectLogsBtn.Location = new System.Drawing.Point(210, 301);
			this.collectLogsBtn.Name = "collectLogsBtn";
			this.collectLogsBtn.Size = new System.Drawing.Size(75, 23);
			this.collectLogsBtn.TabIndex = 5;
			this.collectLogsBtn.Text = "Collect logs";
			this.collectLogsBtn.UseVisualStyleBackColor = true;
			this.collectLogsBtn.Click += new System.EventHandler(this.collectLogsBtn_Click);
			// 
			// detailedCheckBtn
			// 
			this.detailedCheckBtn.AutoSize = true;
			this.detailedCheckBtn.Checked = true;
			this.detailedCheckBtn.CheckState = System.Windows.Forms.CheckState.Checked;
			this.detailedCheckBtn.Location = new System.Drawing.Point(12, 307);
			this.detailedCheckBtn.Name = "detailedCheckBtn";
			this.detailedCheckBtn.Size = new System.Drawing.Size(99, 17);
			this.detailedCheckBtn.TabIndex = 6;
			this.detailedCheckBtn.Text = "Show all details";
			this.detailedCheckBtn.UseVisualStyleBackColor = true;
			this.detailedCheckBtn.CheckedChanged += new System.EventHandler(this.detailedCheckBtn_CheckedChanged);
			// 
			// CSystemLogViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(537, 336);
			this.ControlBox = true;
			this.Controls.Add(this.detailedCheckBtn);
			this.Controls.Add(this.clearLogBtn);
			this.Controls.Add(this.collectLogsBtn);
			this.Controls.Add(this.clearErrorsBtn);
			this.Controls.Add(this.logText);
			this.Controls.Add(this.closeBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resourceManager.GetObject("app.icon")));
			this.ShowIcon = true;
			this.Location = new System.Drawing.Point(200, 301);
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.MaximizeBox = false;
			this.MinimizeBox = true;
			this.Name = "CSystemLogViewer";
			this.Text = "System Monitor (Offline)";
			this.Shown += new System.EventHandler(this.closeBtn_Click);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CSystemLogViewer_FormClosing);
			this.Resize += new System.EventHandler(this.CSystemLogViewer_Resize);
			this.trayMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region Page Events

		/// <summary>
		/// Clicking the balloon acts on every flag the last showMessage calls left set. Each flag
		/// is reset before its action runs, so a second click on the same balloon does nothing.
		/// </summary>
		private void trayIcon_BalloonClicked( object sender, EventArgs e )
		{
			Exception exc;

			if( contactGalbevexOnClick )
			{
				contactGalbevexOnClick = false;
				try
				{
					// Hands a mailto URI to the shell, which opens whatever mail client is
					// registered as the default.
					Process.Start( "mailto:support@vendor.example" );
				}
				catch( Exception ucExc )
				{
					exc = ucExc;
					CEventLogger.log( exc );
					System.Windows.Forms.MessageBox.Show( "Either there is no default mail client or the current mail client cannot fulfill the message request.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop );
				}
			}

			if( openTransferDiscrepancy )
			{
				openTransferDiscrepancy = false;
				try
				{
					CVisualComponents vis = null;
					// Activator.GetObject only builds a remoting proxy for the IPC URL. An
					// unreachable server therefore fails at the runDesktopApplication call, and
					// the catch below logs it and shows it.
					vis = Activator.GetObject( typeof( CVisualComponents ), "ipc://TorteNiaAdapter/TorteNiaVisual" ) as CVisualComponents;
					if( vis != null )
					{
						vis.runDesktopApplication( "TransferDiscrepancy" );
					}
				}
				catch( Exception ucExc )
				{
					exc = ucExc;
					CEventLogger.log( exc );
					System.Windows.Forms.MessageBox.Show( exc.Message + exc.StackTrace + exc.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop );
				}
			}

			if( openCountingSession )
			{
				openCountingSession = false;
				try
				{
					CVisualComponents vis = null;
					vis = Activator.GetObject( typeof( CVisualComponents ), "ipc://TorteNiaAdapter/TorteNiaVisual" ) as CVisualComponents;
					if( vis != null )
					{
						vis.runDesktopApplication( "CountingSessions" );
					}
				}
				catch( Exception ucExc )
				{
					exc = ucExc;
					CEventLogger.log( exc );
					System.Windows.Forms.MessageBox.Show( exc.Message + exc.StackTrace + exc.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop );
				}
			}

			if( openSettings )
			{
				openSettings = false;
				try
				{
					CVisualComponents vis = null;
					vis = Activator.GetObject( typeof( CVisualComponents ), "ipc://TorteNiaAdapter/TorteNiaVisual" ) as CVisualComponents;
					if( vis != null )
					{
						vis.runDesktopApplication( "SettingsAdvanced" );
					}
				}
				catch( Exception ucExc )
				{
					exc = ucExc;
					CEventLogger.log( exc );
					System.Windows.Forms.MessageBox.Show( exc.Message + exc.StackTrace + exc.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop );
				}
			}
			
			if( openLocationInventoryList )
			{
				openLocationInventoryList = false;
				try
				{
					CVisualComponents vis = null;
					vis = Activator.GetObject( typeof( CVisualComponents ), "ipc://TorteNiaAdapter/TorteNiaVisual" ) as CVisualComponents;
					if( vis != null )
					{
						//Open the LocationInventoryList
						vis.runDesktopApplication( "LocationInventoryList" );
					}
				}
				catch( Exception ucExc )
				{
					exc = ucExc;
					CEventLogger.log( exc );
					System.Windows.Forms.MessageBox.Show( exc.Message + exc.StackTrace + exc.Source, "Failed", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
		}




		/// <summary>
		/// Also wired to the form's Shown event, so the window hides as soon as it is first shown
		/// and the app starts with only the tray icon.
		/// </summary>
		void closeBtn_Click( object sender, EventArgs e )
		{
			// Hide the main window into the system tray.
			this.Hide();
		}

		/// <summary>
		/// Only closes started by the user or an owner form are intercepted; other close reasons
		/// pass through unchanged.
		/// </summary>
		void CSystemLogViewer_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Show the exiting option through the right click menu
			if( (e.CloseReason == CloseReason.FormOwnerClosing)
				||
				(e.CloseReason == CloseReason.UserClosing) )
			{
				// While cancelClosing is true the close becomes a hide. Once closeWnd has cleared
				// it, the close goes ahead, settings are saved and the tray icon is removed so it
				// does not linger after exit.
				e.Cancel = cancelClosing;	// In client version, client prefers not to be exited.
				if( !cancelClosing )
				{
					this.sett.Save();
				}
				this.trayIcon.Visible = cancelClosing;
				this.Hide();
			}
		}

		void trayIcon_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			if( this.Visible )
			{
				this.Hide();
			}
			else
			{
				this.Show();
				this.WindowState = FormWindowState.Normal;
				this.BringToFront();
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Lines starting with "I." are dropped unless "Show all details" is checked. Lines
		/// starting with "W." or "E." pop a balloon showing the text after the first ": ", and "E."
		/// also switches the state to Error.
		/// </summary>
		public void showMessage( string message )
		{
			if( this.logText.IsDisposed )
				return;

			if( detailedCheckBtn.Checked == false )
			{
				if( message.StartsWith( "I." ) == true )
					return;
			}

			this.logText.AppendText( message + "\r\n" );

			// Detect if the message includes special commands.
			// 1) "Click here to contact Galbevex Group" follwed by email handling
			if( message.Contains( "Click here to contact Galbevex Group to extend the license" ) == true )
			{
				this.contactGalbevexOnClick = true;
			}
			else
			{
				this.contactGalbevexOnClick = false;
			}

			// 2) "Click here to see the Transfers Discrepancy Report" followed by show the the transfer discrepancy list.
			if( message.Contains( "Click here to see the Transfers Discrepancy Report" ) == true )
			{
				this.openTransferDiscrepancy = true;
			}
			else
			{
				this.openTransferDiscrepancy = false;
			}

			// 2-2) "There are counting sessions waiting for your approval." followed by show the the counting session list.
			if( message.Contains( "There are counting sessions waiting for your approval." ) == true )
			{
				this.openCountingSession = true;
			}
			else
			{
				this.openCountingSession = false;
			}

			// 3) "The transaction recovery period is not set" followed by show the the SettingsAdvanced.
			if( message.Contains( "The transaction recovery period is not set" ) == true )
			{
				this.openSettings = true;
			}
			else
			{
				this.openSettings = false;
			}

			// Detect if the message is error.
			if( message.StartsWith( "W." ) )
			{
				this.trayIcon.ShowBalloonTip( 1000, "Warning", message.Substring( message.IndexOf( ": " ) + 2 ), ToolTipIcon.Warning );
			}

			if( message.StartsWith( "E." ) )
			{
                setState("Error", false);
                this.trayIcon.ShowBalloonTip(1000, "Error", message.Substring(message.IndexOf(": ") + 2), ToolTipIcon.Error);
			}

			// Detect if the message is about new items to be place in a location
			if( message.Contains("The new item") == true )
			{
				// Unlike the other flags, this one is never cleared by a later message. It stays
				// set until a balloon click consumes it.
				this.openLocationInventoryList = true;
				this.trayIcon.ShowBalloonTip(1000, "Warning", message.Substring(message.IndexOf(": ") + 2), ToolTipIcon.Warning);
			}
		}

		/// <summary>
		/// Error is sticky. onOffState tracks the last non-Error state, and while the current state
		/// is Error only a forced call changes it. For example, Online, then Error, then
		/// setState("Offline", false) leaves currentState at Error with onOffState Offline;
		/// clearErrorsBtn then forces the state back to Offline.
		/// </summary>
		public void setState( string st, bool isForced )
		{

			if( st != "Error" )
			{
				this.onOffState = st;
			}

			if( this.currentState != "Error" || isForced == true )
			{
				this.previousState = this.currentState;
				this.currentState = st;
			}
			else
			{
				this.previousState = st;
			}


			// The icon resource name is the state plus ".icon". If no such resource exists, the
			// icons are left unchanged, but the captions below still update.
			Icon icon = (Icon)resourceManager.GetObject( this.currentState + ".icon" );
			if( icon != null )
			{
				this.trayIcon.Icon = icon;
				if( this.currentState == "Online" )
				{
					this.Icon = (Icon)resourceManager.GetObject( "app.icon" );
				}
				else
				{
					this.Icon = icon;
				}
			}

			this.trayIcon.Text = "TorteNia" + " System Monitor (" + this.currentState + ")";
			this.Text = "TorteNia" + " System Monitor (" + this.currentState + ")";
		}

		#endregion

		#region Other Page Events
		/// <summary>
		/// Leaves Error by forcing a return to the last non-Error state recorded in onOffState.
		/// </summary>
		private void clearErrorsBtn_Click( object sender, EventArgs e )
		{
			if( this.currentState == "Error" )
			{
				this.setState( this.onOffState, true );
			}
		}

		private void qbServiceControl_Click( object sender, EventArgs e )
		{
			// The direction comes from the menu label. A successful request disables the item
			// until setQbServiceControlText re-enables it or gives it a new label.
			if( this.qbServiceControl.Text.StartsWith( "Start" ) )
			{
				if( CEventProcessor.getInstance().setMainServiceState( ServiceControllerStatus.Running ) )
				{
					this.qbServiceControl.Enabled = false;
				}
			}
			else
			{
				if( CEventProcessor.getInstance().setMainServiceState( ServiceControllerStatus.Stopped ) )
				{
					this.qbServiceControl.Enabled = false;
				}
			}
		}

		private void mlServerControl_Click( object sender, EventArgs e )
		{
			// Same pattern as qbServiceControl_Click, applied to the handheld connection.
			if( this.mlServerControl.Text.StartsWith( "Start" ) )
			{
				if( CEventProcessor.getInstance().setMLServerState( ServiceControllerStatus.Running ) )
				{
					this.mlServerControl.Enabled = false;
				}
			}
			else
			{
				if( CEventProcessor.getInstance().setMLServerState( ServiceControllerStatus.Stopped ) )
				{
					this.mlServerControl.Enabled = false;
				}
			}
		}

		private void clearLogBtn_Click( object sender, EventArgs e )
		{
			if( !this.logText.IsDisposed )
			{
				this.logText.Clear();
				if( this.currentState == "Error" )
				{
					this.setState( this.onOffState, true );
				}
			}
		}

		#endregion

		/// <summary>
		/// Text starting with "Disable" or "Enable" only toggles the item and keeps its label. Any
		/// other text becomes the new label and enables the item.
		/// </summary>
		public void setQbServiceControlText( string text )
		{
			if( text.StartsWith( "Disable" ) )
			{
				this.qbServiceControl.Enabled = false;
			}
			else if( text.StartsWith( "Enable" ) )
			{
				this.qbServiceControl.Enabled = true;
			}
			else
			{
				this.qbServiceControl.Enabled = true;
				this.qbServiceControl.Text = text;
			}
		}

		public void setMlServerControlText( string text )
		{
			if( text.StartsWith( "Disable" ) )
			{
				this.mlServerControl.Enabled = false;
			}
			else if( text.StartsWith( "Enable" ) )
			{
				this.mlServerControl.Enabled = true;
			}
			else
			{
				this.mlServerControl.Enabled = true;
				this.mlServerControl.Text = text;
			}
		}

		private void logControl_Click( object sender, EventArgs e )
		{
			this.Show();
			this.WindowState = FormWindowState.Normal;
			this.BringToFront();
		}

		private void aboutControl_Click( object sender, EventArgs e )
		{
			if( this.aboutWnd == null )
			{
				this.aboutWnd = new CAboutWnd();
				// ShowDialog blocks until the dialog closes, and the field is cleared afterwards
				// so the next click creates a fresh window.
				this.aboutWnd.ShowDialog( this );
				this.aboutWnd = null;
			}
			else
			{
				this.aboutWnd.BringToFront();
			}
		}

		private void registerControl_Click( object sender, EventArgs e )
		{
			CEventProcessor.getInstance().setLicense();
		}

		private void helpControl_Click( object sender, EventArgs e )
		{
			Exception exc = null;
			try
			{
                // Documentation is located under the install folder recorded in the uninstall
                // registry key. If that key is missing, OpenSubKey returns null and the resulting
                // exception is caught and logged.
                string baseDir = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\TorteNia").GetValue("InstallLocation") as string;
                string helpDir = baseDir + "\\Documentation";
				Process.Start( helpDir );
			}
			catch( Exception ucExc )
			{
				exc = ucExc;
				CEventLogger.log( exc );
			}
		}

		private void helpHandheldControl_Click( object sender, EventArgs e )
		{
			Exception exc = null;

			string directory = null;

			try
			{
				// Unlike helpControl_Click, this path is built from the running executable's
				// folder rather than from the registry.
				directory = Path.GetDirectoryName( Application.ExecutablePath ) + "\\Documentation\\handheld_setup\\handheld_setup.htm";
				Process.Start( directory );
			}
			catch( Exception ucExc )
			{
				exc = ucExc;
				CEventLogger.log( exc );
			}
		}

		private void exitToolStripMenuItem_Click( object sender, EventArgs e )
		{
			this.closeWnd();
		}

		private void CSystemLogViewer_Resize( object sender, EventArgs e )
		{
			Form formObj = null;

			formObj = sender as Form;

			if( (formObj != null)
				&&
				(formObj.WindowState == FormWindowState.Minimized) )
			{
				this.WindowState = FormWindowState.Minimized;
			}
		}

		/// <summary>
		/// Clearing cancelClosing first is what lets FormClosing allow the close instead of turning
		/// it into a hide.
		/// </summary>
		public void closeWnd()
		{
			this.cancelClosing = false;
			this.Close();
		}

		public void keyPressed( object sender, KeyEventArgs e )
		{
			if( e.Control && (e.KeyCode == Keys.A) )
			{
				logText.SelectAll();
				// SuppressKeyPress also stops the keystroke from reaching the text box.
				e.SuppressKeyPress = true;
				e.Handled = true; // Set this to true so we don't get that annoying bing! sound!
			}
		}

		public void detailedCheckBtn_CheckedChanged( object sender, EventArgs e )
		{
			// Saves on every toggle, so the choice survives a restart even if the app is not
			// exited through closeWnd.
			this.sett.ShowAllEvents = detailedCheckBtn.Checked;
			this.sett.Save();
		}

		private void collectLogsBtn_Click( object sender, EventArgs e )
		{
			CEventProcessor.getInstance().collectLogs(false);
		}
	}
}
