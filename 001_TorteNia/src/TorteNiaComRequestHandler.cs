/*
 * Turns event XML from the host application, received through IQBEventCallback.inform, into
 * actions. A menu event starts IMDesktop.exe with a view name, or shows a warning, on its own new
 * thread. A company-file Open or Close event stops IMDesktop processes or shows the warning or
 * settings, and is then forwarded to the main service over IPC remoting. Settings come from
 * TorteNia.ini next to the executable and are stored in static TorteNiaSessionManager fields,
 * which every file-name check reads. Static semaphores are shared by all instances.
 */
using System;
using System.IO;
using System.Xml;
using System.IO.Ports;
using System.Threading;
using System.Runtime.Remoting;
using System.Net.Sockets;
using System.Diagnostics;

using Galbevex;

using QBSDKEVENTLib;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace TorteNia
{
	/// <summary>
	/// Exposed to COM with a fixed GUID and ProgId so the host can create it by class;
	/// ClassInterfaceType.None exposes only the implemented interfaces, the event callback and
	/// IDisposable.
	/// </summary>
	[ComVisible(true),
	    Guid("3FB4B4BF-D3B5-4434-AC27-EE818A893A3B"),
	    ProgId("TorteNiaCOM Request Handler"),
	    ClassInterface(ClassInterfaceType.None),
	    SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
	public class TorteNiaComRequestHandler 
        : QBSDKEVENTLib.IQBEventCallback, IDisposable
	{
		/// <summary>
		/// Each constructor copies this into ownNumber before incrementing it, so the first
		/// instance gets 0 and leaves 1; Dispose decrements it again.
		/// </summary>
		public static int	cnt = 0;
		/// <summary>
		/// Initial and maximum count of one; showWarning takes it without waiting, so a second
		/// warning thread that finds it taken shows nothing.
		/// </summary>
		private static Semaphore	warningSemaphore = new Semaphore( 1, 1 );	
		/// <summary>
		/// Never awaited here; inform releases it on exit and swallows the SemaphoreFullException
		/// raised when its count is already at the maximum of one.
		/// </summary>
		private static Semaphore	workingSemaphore = new Semaphore( 1, 1 );	
		private static int          workingNumber = -1;
		private TorteNiaRemotingInterface remotingSrv;
		private int					ownNumber;
		private int					mainServicePort;
		private IEvtLogInterface    logger;
        /// <summary>
        /// Reads no INI settings and leaves logger at its default null, unlike the default
        /// constructor.
        /// </summary>
        public TorteNiaComRequestHandler(int mainSrvPort)
            : base()
        {
            this.remotingSrv = null;
            this.mainServicePort = mainSrvPort;
            this.ownNumber = TorteNiaComRequestHandler.cnt;
            Interlocked.Increment(ref TorteNiaComRequestHandler.cnt);
        }
        // This is the default constructor
		public TorteNiaComRequestHandler()
		{
			this.remotingSrv	= null;
			this.mainServicePort	= 10709;
			this.logger		= null;
			// look out for INI file and QB company file options
			StringBuilder outStr=null;
			// The same builder serves both INI reads, so after the second read it holds the QBFile
			// value that gets stored.
			outStr = new StringBuilder(1024);
			// Module1.en is set only when Initialized reads exactly "1"; a missing key or any
			// other value leaves it unchanged.
			if (0u < Module1.GetPrivateProfileString("Application", "Initialized", 
			                                         "", outStr, 1024u, Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini"))
				if (outStr.ToString() == "1")
					Module1.en = true;
			// Any positive return for QBFile sets Module1.ep and makes the value the registered
			// company file that later events are compared against, ignoring case.
			if (0u < Module1.GetPrivateProfileString("Application", "QBFile", 
			                                         "", outStr, 1024u, Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini"))
			{
				Module1.ep = true;
				TorteNiaRemotingComponents.TorteNiaSessionManager.registeredQbFile = outStr.ToString();
			}
			this.ownNumber	= TorteNiaComRequestHandler.cnt;
            Interlocked.Increment(ref TorteNiaComRequestHandler.cnt);
		}
		private void disposeManaged() {
			decrementInstanceCount();
		}
		private void decrementInstanceCount()
		{
            Interlocked.Decrement(ref TorteNiaComRequestHandler.cnt);
		}
        //inform method will be called for company file Open or Close events
        //and for menu events
		public virtual void inform(string eventXML)
		{
            string qbFileName = null; 
			Process[]				procs;
			int						pi;
			XmlNodeList				companyTags;
			XmlDocument				xmlDocument=null;
			StringBuilder			outStr			= null;
			XmlNodeList				eventTags;
			bool						warningShown=false;
			Exception					ex3,ex1;
			Exception					ex4=null;
			ex3=null;
			ex1=null;
			// Placeholder kept when the XML has no CompanyFilePath, so events without a path are
			// compared using this text.
			qbFileName = "???";
			outStr = new StringBuilder( 1024 );
			warningShown=false;
			// Runs while bit 0 of Module1.em is clear: the bit is set and Module1.el reset to
			// false; if that throws, the mask clears only bit 0 so the next call retries.
			if ((Module1.em & 1u)==0u)
			{
				Module1.em |=1u;
				try
				{
					Module1.el = false;
				}
				catch
				{
					Module1.em &= 4294967294u;
					throw;
				}
			}
			try
			{
				xmlDocument = new XmlDocument();
                try
				{
					xmlDocument.LoadXml( eventXML );
                    //CompanyFilePath is the company file this event belongs to
					companyTags = xmlDocument.GetElementsByTagName( "CompanyFilePath" );
					if( ( null != companyTags ) && ( 0 != companyTags.Count ) )
					{
						qbFileName = companyTags[0].InnerText;
						workingNumber = ownNumber;
					}
					// Until Module1.en is set, the INI file is reread on each event so settings
					// saved later take effect; both conditions must hold, and QBFile is read last
					// so outStr holds it.
					if (!Module1.en)
						if (0u < Module1.GetPrivateProfileString("Application", "Initialized", 
						                                         "", outStr, 1024u, Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini") && (outStr.ToString() == "1") && 0u < Module1.GetPrivateProfileString("Application", "QBFile", 
						                                                                                                                                                                                                    "", outStr, 1024u, Path.GetDirectoryName(Application.ExecutablePath) + "/TorteNia.ini"))
						{
							Module1.en = true;
							TorteNiaRemotingComponents.TorteNiaSessionManager.registeredQbFile = outStr.ToString();
						}
                    //Event tags mean that this is a menu command; each command
                    //launches IMDesktop on a new thread with the matching parameter.
					eventTags = xmlDocument.GetElementsByTagName( "EventTag" );
					// Menu events are handled entirely here; each action runs on a new thread so
					// inform does not wait, and the early return skips the IPC forwarding below.
					if( ( null != eventTags ) && ( 0 != eventTags.Count ) )
					{
						if( !TorteNiaRemotingComponents.TorteNiaSessionManager.registeredQbFile.Equals( qbFileName, StringComparison.InvariantCultureIgnoreCase ) )
						{
							TorteNiaRemotingComponents.TorteNiaSessionManager.wrongCompanyFileName = "" + qbFileName;
							new Thread( new ThreadStart( showWarning ) ).Start();
						}
						else	// We are clear to generate event data
							switch( eventTags[0].InnerText.Length - 1 )
							{
								case 0:	// Barcode List
									new Thread( new ThreadStart( showBarcodesList ) ).Start();
									break;
								case 1:	// Counting Sessions
									new Thread( new ThreadStart( showCountingSessions ) ).Start();
									break;
								case 2:	// Handheld User Manager
									new Thread( new ThreadStart( showHandheldUserManager ) ).Start();
									break;
								case 3:	// Device Manager
									new Thread( new ThreadStart( showDeviceManager ) ).Start();
									break;
								case 4:	// Settings
									new Thread( new ThreadStart( showSettings ) ).Start();
									break;
								case 5:	// Print Invoice
									new Thread( new ThreadStart( showViewInvoice ) ).Start();
									break;
								case 6:	// Generate PO
									new Thread( new ThreadStart( showGeneratePO ) ).Start();
									break;
								case 7:	// Reservation
									new Thread( new ThreadStart( showReservation ) ).Start();
									break;
								case 8:	// Mobile Locations Manager
									new Thread( new ThreadStart( showMobileLocationsManager ) ).Start();
									break;
								case 9:	// QOH Viewer
									new Thread( new ThreadStart( showQOHViewer ) ).Start();
									break;
								case 10: // Transfer Center
									new Thread( new ThreadStart( showTransferCenter ) ).Start();
									break;
								case 11: // Assing PO
									new Thread( new ThreadStart( showAssignPO ) ).Start();
									break;
								case 12: // Inventory Transactions
									new Thread( new ThreadStart( showInventoryTransactions ) ).Start();
									break;
								case 13: // Mobile Inventory List
									new Thread( new ThreadStart( showMobileInventoryList ) ).Start();
									break;
								case 14:  // Transfer Discrepancy
									new Thread( new ThreadStart( showTransferDiscrepancy ) ).Start();
									break;
								case 15:  // Customize Reports
									new Thread( new ThreadStart( showCustomizeReports ) ).Start();
									break;
								case 16:  // Open transactions
									new Thread( new ThreadStart( showOpenTransactions ) ).Start();
									break;
								case 17: // Handheld help access
									new Thread( new ThreadStart( showHandeheldHelpPage ) ).Start();
									break;
								case 18: // Search by Item Number
									new Thread( new ThreadStart( showSearchByItemNumber ) ).Start();
									break;
							}
						try
						{
							TorteNiaComRequestHandler.workingSemaphore.Release( 1 );
						}
						catch( SemaphoreFullException )
						{
						}
						return;
					}
                    //If it is not an event tag
                    //then it has to be a Company File Open or Close event
					else
					{
						companyTags = xmlDocument.GetElementsByTagName( "CompanyFileEventOperation" );
						if( null != companyTags )
						{
							// Reset whenever the lookup returns a list, even an empty one.
							TorteNiaComRequestHandler.workingNumber = -1;
							// String == compares by value and case-sensitively, so only an exact
							// Close or Open text is acted on.
							if( 0 != companyTags.Count )
							{					
                                //CompanyFileEventOperation is the tag for Open and Close
                                if( "Close" == companyTags[0].InnerText)
								{
                                    //If the CompanyFile is closed, 
                                    //the IMDesktop is stopped if it was running
                                    procs = Module1.getProcessesByName( "IMDesktop" );
									// CloseMainWindow returns false when a process has no main
									// window or the close request is not sent, and only then is
									// that IMDesktop process killed.
									if( ( null != procs ) && ( procs.Length > 0 ) )
										for( pi = 0; pi < procs.Length; pi++ )
											if( !procs[pi].CloseMainWindow() )
												procs[pi].Kill();
									Module1.el = false;
								}
								else if( "Open" == companyTags[0].InnerText)
								{
									// When Module1.el is already true, an Open event ends here,
									// skipping the warning, settings and forwarding.
									if( Module1.el )
									{
										try
										{
											TorteNiaComRequestHandler.workingSemaphore.Release( 1 );
										}
										catch( SemaphoreFullException )
										{
										}
										return;
									}
                                    // A mismatched file shows the warning and sets warningShown so
                                    // the event is still forwarded; a matching file opens Settings
                                    // only while Module1.en is false.
                                    if (!TorteNiaRemotingComponents.TorteNiaSessionManager.registeredQbFile.Equals(qbFileName, StringComparison.InvariantCultureIgnoreCase))
									{
										TorteNiaRemotingComponents.TorteNiaSessionManager.wrongCompanyFileName = "" + qbFileName;
										new Thread( new ThreadStart( showWarning ) ).Start();
										warningShown=true;
									}
                                    else if( !Module1.en )
										new Thread( new ThreadStart( showSettings ) ).Start();
								}
							}
						}
					}
				}
				catch(Exception exception)
				{
					// Errors fall through to the forwarding check, with qbFileName still "???" if
					// the path was never read.
					ex4 = exception;					
					Module1.jd( ex4 );
				}
				// Only non-menu events reach this point; they go to the main service when the file
				// matched or a warning was shown.
				if( ( warningShown ) || TorteNiaRemotingComponents.TorteNiaSessionManager.registeredQbFile.Equals( qbFileName, StringComparison.InvariantCultureIgnoreCase ) )
				{
					try
					{
						// Activator.GetObject builds a proxy without contacting the server, so an
						// absent main service surfaces in sendRequest; socket and remoting errors
						// are ignored, others reported and the proxy dropped.
						this.remotingSrv = Activator.GetObject( typeof( TorteNiaRemotingInterface ), "ipc://TorteNiaMain/TorteNia" ) as TorteNiaRemotingInterface;
						this.remotingSrv.sendRequest( eventXML );
					}
					catch( SocketException )
					{
					}
					catch( RemotingException )
					{
					}
					catch( Exception e )
					{
						ex3 = e;
						Module1.jd( ex3 );
						this.remotingSrv = null;
					}
				}
			}
			catch(Exception exception)
			{
				ex1 = exception;
				Module1.jd( ex1 );
			}
			try
			{
				// Final release for every path that did not return early, including after a caught
				// exception.
				TorteNiaComRequestHandler.workingSemaphore.Release( 1 );
			}
			catch( SemaphoreFullException )
			{
			}
		}
		
		private void showBarcodesList()
		{
			launchSvsDesktop( "Barcodes" );
		}
		
		private void showCountingSessions()
		{
			launchSvsDesktop( "CountingSessions" );
		}
		
		private void showHandheldUserManager()
		{
			launchSvsDesktop( "UserManager" );
		}
		
		private void showDeviceManager()
		{
			launchSvsDesktop( "DeviceManager" );
		}
		
		private void showSettings()
		{
			launchSvsDesktop( "Settings" );
		}
		
		private void showViewInvoice()
		{
			launchSvsDesktop( "PrintInvoice" );
		}
		
		private void showGeneratePO()
		{
			launchSvsDesktop( "GeneratePO" );
		}
		
		/// <summary>
		/// WaitOne(0) does not block, so while one warning box is open, further warnings are
		/// dropped rather than queued.
		/// </summary>
		private void showWarning()
		{
			Process[] procs = null;
			if( TorteNiaComRequestHandler.warningSemaphore.WaitOne( 0, false ) )
			{
				// Only the first QBW32 process is used, and no box appears when it has no main
				// window handle; that window is passed as the box's owner.
				procs = Process.GetProcessesByName("QBW32")		 ;
				if( ( null != procs ) && ( procs.Length > 0 ) )
				{
					IntPtr mainHWND	= procs[0].MainWindowHandle;
					if( IntPtr.Zero != mainHWND )
						MessageBox.Show( new WindowWrapper( procs[0].MainWindowHandle ), 
						                "Opened company file: " + TorteNiaRemotingComponents.TorteNiaSessionManager.wrongCompanyFileName + 
						                " is not configured to be used with the TorteNia system."  +
						                "\n\nPlease open " +
						                TorteNiaRemotingComponents.TorteNiaSessionManager.registeredQbFile +
						                " file to use TorteNia.",
						                "Warning", MessageBoxButtons.OK,
						                MessageBoxIcon.Warning);
				}
				// MessageBox.Show blocks until the box closes, so the release lets the next
				// mismatch warn again.
				TorteNiaComRequestHandler.warningSemaphore.Release();
			}
		}

		private void showReservation()
		{
			launchSvsDesktop( "Reservation" );
		}
		
		private void showMobileLocationsManager()
		{
			launchSvsDesktop( "MLManager" );
		}
		
		private void showQOHViewer()
		{
			launchSvsDesktop( "QOHViewer" );
		}
		
		private void showTransferCenter()
		{
			launchSvsDesktop( "TransferCenter" );
		}
		
		private void showAssignPO()
		{
			launchSvsDesktop( "AssignPO" );
		}
		
		private void showInventoryTransactions()
		{
			launchSvsDesktop( "InventoryTransactions" );
		}
		
		private void showMobileInventoryList()
		{
			launchSvsDesktop( "LocationInventoryList" );
		}
		
		private void showTransferDiscrepancy()
		{
			launchSvsDesktop( "TransferDiscrepancy" );
		}
		
		private void showCustomizeReports()
		{
			launchSvsDesktop( "CustomizeReports" );
		}
		
		private void showOpenTransactions()
		{
			launchSvsDesktop( "OpenTransactions" );
		}
		
		private void showHandeheldHelpPage()
		{
			Exception ex0 = null;
			string			cmdLine;
			try
			{
				// Starting an .htm path lets the shell open the page with the default handler for
				// that file type.
				cmdLine = Path.GetDirectoryName( Application.ExecutablePath ) + "\\Documentation\\handheld_setup\\handheld_setup.htm";
				Process.Start( cmdLine );
			}
			catch( Exception exception0113 )
			{
				ex0 = exception0113;
				Module1.jd( ex0 );
			}
		}
		
		private void showSearchByItemNumber()
		{
			launchSvsDesktop( "SearchByItemNumber" );
		}
		
		/// <summary>
		/// Starts IMDesktop.exe from the executable's folder with the view name as its only
		/// argument; a start failure is passed to Module1.jd, not rethrown.
		/// </summary>
		private void launchSvsDesktop( string param )
		{
			Exception					ex;
			ex = null;
			try
			{
				Process.Start( Path.GetDirectoryName( Application.ExecutablePath ) + "/IMDesktop.exe", param );
			}
			catch( Exception exception )
			{
				ex = exception;
				Module1.jd( ex );
			}
		}

		/// <summary>
		/// Both branches lower cnt by one, so the count drops whether or not disposing is true.
		/// </summary>
		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool disposing ) {
			if( disposing )
				disposeManaged();
			else
				decrementInstanceCount();
		}
		
		public void Dispose(){
			Dispose( true );
			GC.SuppressFinalize( this );
		}
	}

}
