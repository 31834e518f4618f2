using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using Galbevex.Licensing;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

/// <summary>
/// The application object imdesktop. It holds the global variables the windows read (the
/// transaction sqlca, the message object, the settings and file names, one variable per window),
/// the Windows functions it declares, and the start: IMDesktop.exe &lt;command&gt; connects sqlca
/// to the DSN of TorteNia.ini and opens the window the command names. Only one copy runs: a
/// second start hands its command to the running copy, whose window receives it as the user
/// message 1024 (uo_custom1 of uo_window), and ends.
/// </summary>
[PBGroup("imdesktop", PBGroupType.Application, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__imdesktop : PBApplication
{
	// The commands of IMDesktop.exe; a command's index is the number uf_open_window takes (the
	// same numbers as the host's menu events, 17 being the help page that IMDesktop does not show).
	public static readonly string[] is_commands = new string[] {
		"Barcodes", "CountingSessions", "UserManager", "DeviceManager", "Settings", "PrintInvoice",
		"GeneratePO", "Reservation", "MLManager", "QOHViewer", "TransferCenter", "AssignPO",
		"InventoryTransactions", "LocationInventoryList", "TransferDiscrepancy", "CustomizeReports",
		"OpenTransactions", "", "SearchByItemNumber", "SettingsAdvanced" };

	public c__uo_trans_database sqlca;

	public PBString cappname = new PBString("TorteNia");
	public PBString cappid = new PBString("");
	public PBString gs_ini_file = new PBString(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "TorteNia.ini"));
	// Read from the Config table at the start: INV, SAL or VER, and ML or SL.
	public PBString gs_functionality = new PBString("");
	public PBString gs_torteniaversion = new PBString("");
	// The licensed handheld count.
	public PBLong gl_device_number = new PBLong(0);

	// Window titles; gf_findwindow finds a window by them.
	public PBString gs_barcodewindowname = new PBString("Barcodes List");
	public PBString gs_countingwindowname = new PBString("Counting Sessions");
	public PBString gs_usrmanwindowname = new PBString("Handheld User Manager");
	public PBString gs_devmanwindowname = new PBString("Handheld Device Manager");
	public PBString gs_settingswindowname = new PBString("Settings");
	public PBString gs_mlmanagerwindowname = new PBString("Inventory Site Manager");
	public PBString gs_qohviewerwindowname = new PBString("QOH Viewer");
	public PBString gs_transfercenterwindowname = new PBString("Transfer Center");
	public PBString gs_inventorytransactionwindowname = new PBString("Inventory Transactions by Site");
	public PBString gs_transferdiscrepancywindowname = new PBString("Transfer Discrepancy Report");
	public PBString gs_customizereportswindowname = new PBString("Customize Reports");
	public PBString gs_opentransactionswindowname = new PBString("Open Transactions to Pick/Pack");

	// Files of the Export/Import window (in the folder the user picks).
	public PBString gs_barcodexml = new PBString("barcodes.xml");
	public PBString gs_binbarcodexml = new PBString("binbarcodes.xml");
	public PBString gs_devicexml = new PBString("devices.xml");
	public PBString gs_locationxml = new PBString("locations.xml");
	public PBString gs_transprefixxml = new PBString("transprefix.xml");
	public PBString gs_tran_numbering_xml = new PBString("transactionnumbering.xml");
	public PBString gs_userxml = new PBString("users.xml");
	public PBString gs_user_sett_xml = new PBString("usersettings.xml");
	public PBString gs_qoh_xml = new PBString("qoh.xml");
	public PBString gs_qoh_desiredqoh_xml = new PBString("desiredqoh.xml");
	// Files of the label printing (in the label template folder): data files and the label
	// software's templates, whose names are <name><label software version><gs_ida>.
	public PBString gs_barcodescsv = new PBString("barcodes.csv");
	public PBString gs_binsbarcodescsv = new PBString("binsbarcodes.csv");
	public PBString gs_barcodesxls = new PBString("barcodes.xls");
	public PBString gs_binsbarcodesxls = new PBString("binsbarcodes.xls");
	public PBString gs_barcodesida = new PBString("barcodes_csv");
	public PBString gs_binsbarcodesida = new PBString("binsbarcodes_csv");
	public PBString gs_barcodesxlsida = new PBString("barcodes_xls");
	public PBString gs_binsbarcodesxlsida = new PBString("binsbarcodes_xls");
	public PBString gs_ida = new PBString(".ida");

	// Global window variables.
	public c__w_message w_message;
	public c__w_barcode_list w_barcode_list;
	public c__w_label_selection w_label_selection;
	public c__w_import_barcodes w_import_barcodes;
	public c__w_import_bin_barcodes w_import_bin_barcodes;
	public c__w_counting_sessions w_counting_sessions;
	public c__w_counting_application_preview w_counting_application_preview;
	public c__w_inventory_counting w_inventory_counting;
	public c__w_user_manager w_user_manager;
	public c__w_edit_user_manager w_edit_user_manager;
	public c__w_device_manager w_device_manager;
	public c__w_system_settings w_system_settings;
	public c__w_additional_serial_lot_settings w_additional_serial_lot_settings;
	public c__w_hh_invoices w_hh_invoices;
	public c__w_generate_po w_generate_po;
	public c__w_generate_po_select_location w_generate_po_select_location;
	public c__w_reservation w_reservation;
	public c__w_locations_manager w_locations_manager;
	public c__w_qohviewer w_qohviewer;
	public c__w_item_details w_item_details;
	public c__w_desired_qoh_level w_desired_qoh_level;
	public c__w_import_desired_qoh w_import_desired_qoh;
	public c__w_generate_transfer w_generate_transfer;
	public c__w_transfer_location w_transfer_location;
	public c__w_edit_fill_transfer_ml w_edit_fill_transfer_ml;
	public c__w_edit_fill_transfer_qbml w_edit_fill_transfer_qbml;
	public c__w_edit_receive_transfer_ml w_edit_receive_transfer_ml;
	public c__w_edit_receive_transfer_qbml w_edit_receive_transfer_qbml;
	public c__w_current_availability w_current_availability;
	public c__w_assign_po w_assign_po;
	public c__w_inventory_transactions w_inventory_transactions;
	public c__w_transfer_discrepancy w_transfer_discrepancy;
	public c__w_transfer_discrepancy_qbml w_transfer_discrepancy_qbml;
	public c__w_customize_reports w_customize_reports;
	public c__w_customization w_customization;
	public c__w_basic_customization w_basic_customization;
	public c__w_format w_format;
	public c__w_open_transactions w_open_transactions;
	public imdesktop_call.c__w_search_by_itemnumber w_search_by_itemnumber;

	/// <summary>The application object by its PowerBuilder name.</summary>
	public c__imdesktop imdesktop { get { return this; } }

	// The windows opened by a command; the application ends when the last of them has closed.
	System.Collections.Generic.List<PBWindow> iw_opened = new System.Collections.Generic.List<PBWindow>();
	SynchronizationContext i_context;
	IpcServerChannel i_channel;
	bool ib_closing;
	bool ib_handed_on;

	public static new c__imdesktop GetCurrentApplication()
	{
		return (c__imdesktop)PBApplication.GetCurrentApplication();
	}

	#region External functions (user32)
	[DllImport("user32.dll", EntryPoint = "FindWindowW", CharSet = CharSet.Unicode)]
	static extern IntPtr FindWindowW(IntPtr classname, string windowname);
	[DllImport("user32.dll", EntryPoint = "IsIconic")]
	static extern bool IsIconic(IntPtr hwnd);
	[DllImport("user32.dll", EntryPoint = "ShowWindow")]
	static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
	[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
	static extern bool SetForegroundWindow(IntPtr hwnd);

	public static PBLong findwindow(PBLong classname, PBString windowname)
	{
		return new PBLong(FindWindowW(new IntPtr((long)classname), windowname.Value).ToInt32());
	}
	public static PBBoolean isiconic(PBLong hwnd)
	{
		return new PBBoolean(IsIconic(new IntPtr((long)hwnd)));
	}
	public static PBBoolean showwindow(PBLong hwnd, PBInt ncmdshow)
	{
		return new PBBoolean(ShowWindow(new IntPtr((long)hwnd), (int)ncmdshow));
	}
	public static PBBoolean setforegroundwindow(PBULong hwnd)
	{
		return new PBBoolean(SetForegroundWindow(new IntPtr((long)hwnd)));
	}
	public static PBBoolean setforegroundwindow(PBLong hwnd)
	{
		return new PBBoolean(SetForegroundWindow(new IntPtr((long)hwnd)));
	}
	#endregion

	/// <summary>IMDesktop.exe &lt;command&gt;: runs until the window of the command has closed.</summary>
	[STAThread]
	public static int Main(string[] args)
	{
		c__imdesktop app = new c__imdesktop();
		if (!app.open(new PBString(string.Join(" ", args))))
		{
			return app.ib_handed_on ? 0 : 1;
		}
		// The message loop runs while a command's window is open (an Open that itself waited for
		// the window to close leaves nothing to wait for).
		if (!app.ib_closing && app.iw_opened.Count > 0)
		{
			Application.Run();
		}
		return 0;
	}

	/// <summary>
	/// The application's open event. Hands the command to a running copy if there is one,
	/// otherwise connects sqlca, reads the settings and opens the command's window. Returns false
	/// when the command is unknown, was handed on, or the database cannot be reached.
	/// </summary>
	[PBEvent("open")]
	public virtual PBBoolean open(PBString commandline)
	{
		PBLong ll_window = uf_window_number(commandline);
		if (ll_window < new PBLong(0))
		{
			PBSystemFunctions.MessageBox(cappname, new PBString("Unknown command: ") + commandline, new PBIconValue(PBIcon.StopSign));
			return false;
		}
		if (uf_send_to_running(ll_window))
		{
			ib_handed_on = true;
			return false;
		}
		if (!(SynchronizationContext.Current is WindowsFormsSynchronizationContext))
		{
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
		}
		i_context = SynchronizationContext.Current;
		uf_listen();

		sqlca = (c__uo_trans_database)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__uo_trans_database));
		if (!sqlca.uf_connect(PBSystemFunctions.ProfileString(gs_ini_file, new PBString("Database"), new PBString("DSN"), new PBString("TorteNia"))))
		{
			uf_stop_listening();
			return false;
		}
		gs_functionality = PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Functionality"))));
		gs_torteniaversion = PBSystemFunctions.Upper(PBSystemFunctions.Trim(c__gf_getconfigvalue.gf_getconfigvalue(new PBString("TorteNiaVersion"))));
		gl_device_number = uf_device_number();

		uf_open_window(ll_window);
		if (iw_opened.Count == 0)
		{
			uf_close_application();
		}
		return true;
	}

	/// <summary>The number of a command (its index in is_commands, case ignored), -1 if unknown.</summary>
	public static PBLong uf_window_number(PBString as_command)
	{
		string ls_command = (as_command.Value ?? "").Trim();
		for (int li_i = 0; li_i < is_commands.Length; li_i++)
		{
			if (is_commands[li_i] != "" && string.Equals(is_commands[li_i], ls_command, StringComparison.OrdinalIgnoreCase))
			{
				return new PBLong(li_i);
			}
		}
		return new PBLong(-1);
	}

	/// <summary>
	/// The licensed handheld count: DevNum of the licence file, or without one the evaluation
	/// count of the edition (ML 2, SL 1), as the device authentication counts it.
	/// </summary>
	public virtual PBLong uf_device_number()
	{
		CLicense lnv_license = new CLicense();
		int li_count;
		if (lnv_license.openLicenseFile() == 1 && int.TryParse((lnv_license.getParam("DevNum") ?? "").Trim(), out li_count))
		{
			lnv_license.closeLicenseFile();
			return new PBLong(li_count);
		}
		if (gs_torteniaversion == new PBString("ML"))
		{
			return new PBLong(2);
		}
		if (gs_torteniaversion == new PBString("SL"))
		{
			return new PBLong(1);
		}
		return new PBLong(0);
	}

	/// <summary>Opens the window of a command number (see is_commands).</summary>
	[PBFunction("uf_open_window", new string[] { "long" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_open_window(PBLong al_window)
	{
		PBWindow lw_window = null;
		switch ((int)al_window)
		{
			case 0:
				PBSystemFunctions.Open<c__w_barcode_list>(ref w_barcode_list);
				lw_window = w_barcode_list;
				break;
			case 1:
				PBSystemFunctions.Open<c__w_counting_sessions>(ref w_counting_sessions);
				lw_window = w_counting_sessions;
				break;
			case 2:
				PBSystemFunctions.Open<c__w_user_manager>(ref w_user_manager);
				lw_window = w_user_manager;
				break;
			case 3:
				PBSystemFunctions.Open<c__w_device_manager>(ref w_device_manager);
				lw_window = w_device_manager;
				break;
			case 4:
				PBSystemFunctions.Open<c__w_system_settings>(ref w_system_settings);
				lw_window = w_system_settings;
				break;
			case 5:
				PBSystemFunctions.Open<c__w_hh_invoices>(ref w_hh_invoices);
				lw_window = w_hh_invoices;
				break;
			case 6:
				PBSystemFunctions.Open<c__w_generate_po>(ref w_generate_po);
				lw_window = w_generate_po;
				break;
			case 7:
				PBSystemFunctions.Open<c__w_reservation>(ref w_reservation);
				lw_window = w_reservation;
				break;
			case 8:
				PBSystemFunctions.Open<c__w_locations_manager>(ref w_locations_manager);
				lw_window = w_locations_manager;
				break;
			case 9:
			case 13:
				PBSystemFunctions.Open<c__w_qohviewer>(ref w_qohviewer);
				lw_window = w_qohviewer;
				break;
			case 10:
				PBSystemFunctions.Open<c__w_generate_transfer>(ref w_generate_transfer);
				lw_window = w_generate_transfer;
				break;
			case 11:
				PBSystemFunctions.Open<c__w_assign_po>(ref w_assign_po);
				lw_window = w_assign_po;
				break;
			case 12:
				PBSystemFunctions.Open<c__w_inventory_transactions>(ref w_inventory_transactions);
				lw_window = w_inventory_transactions;
				break;
			case 14:
				// QuickBooks sites with bins have their own discrepancy report, as they have their
				// own transfer editors.
				if (c__gf_getqbmultilocationmode.gf_getqbmultilocationmode() & c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation())
				{
					PBSystemFunctions.Open<c__w_transfer_discrepancy_qbml>(ref w_transfer_discrepancy_qbml);
					lw_window = w_transfer_discrepancy_qbml;
				}
				else
				{
					PBSystemFunctions.Open<c__w_transfer_discrepancy>(ref w_transfer_discrepancy);
					lw_window = w_transfer_discrepancy;
				}
				break;
			case 15:
				PBSystemFunctions.Open<c__w_customize_reports>(ref w_customize_reports);
				lw_window = w_customize_reports;
				break;
			case 16:
				PBSystemFunctions.Open<c__w_open_transactions>(ref w_open_transactions);
				lw_window = w_open_transactions;
				break;
			case 18:
				PBSystemFunctions.Open<imdesktop_call.c__w_search_by_itemnumber>(ref w_search_by_itemnumber);
				lw_window = w_search_by_itemnumber;
				break;
			case 19:
				PBSystemFunctions.OpenWithParm<c__w_system_settings>(ref w_system_settings, new PBString("AdvancedTab"));
				lw_window = w_system_settings;
				break;
		}
		if (lw_window != null && PBSystemFunctions.IsValid(lw_window) && !iw_opened.Contains(lw_window))
		{
			iw_opened.Add(lw_window);
			lw_window.Disposed += (sender, e) => uf_window_closed((PBWindow)sender);
		}
	}

	/// <summary>A command's window has closed: the application ends with the last of them.</summary>
	void uf_window_closed(PBWindow aw_window)
	{
		iw_opened.Remove(aw_window);
		if (iw_opened.Count == 0)
		{
			PBSession.CurrentSession.PostMethod(this, "uf_close_application", new PBArgument[0]);
		}
	}

	/// <summary>Closes every window a command opened, disconnects and ends the application.</summary>
	[PBFunction("uf_close_application", new string[] { }, PBModifier.Public, PBFunctionType.Function)]
	public virtual void uf_close_application()
	{
		if (ib_closing)
		{
			return;
		}
		ib_closing = true;
		foreach (PBWindow lw_window in iw_opened.ToArray())
		{
			if (PBSystemFunctions.IsValid(lw_window))
			{
				PBSystemFunctions.Close(lw_window);
			}
		}
		if (sqlca != null && PBSystemFunctions.IsValid(sqlca))
		{
			sqlca.uf_disconnect();
		}
		uf_stop_listening();
		Application.ExitThread();
	}

	#region One running copy
	string uf_port_name()
	{
		return cappname + Environment.UserName + "Desktop";
	}

	/// <summary>Sends the command number to a running copy; false when none runs.</summary>
	bool uf_send_to_running(PBLong al_window)
	{
		try
		{
			if (ChannelServices.GetChannel("ipc client") == null)
			{
				ChannelServices.RegisterChannel(new IpcClientChannel(), false);
			}
			uo_handoff lnv_running = (uo_handoff)Activator.GetObject(typeof(uo_handoff), "ipc://" + uf_port_name() + "/IMDesktop");
			lnv_running.uf_open_window((long)al_window);
			return true;
		}
		catch (RemotingException)
		{
			return false;
		}
		catch (IOException)
		{
			return false;
		}
		catch (System.Net.Sockets.SocketException)
		{
			return false;
		}
	}

	void uf_listen()
	{
		i_channel = new IpcServerChannel("ipc server", uf_port_name());
		ChannelServices.RegisterChannel(i_channel, false);
		RemotingServices.Marshal(new uo_handoff(), "IMDesktop", typeof(uo_handoff));
	}

	void uf_stop_listening()
	{
		if (i_channel != null)
		{
			ChannelServices.UnregisterChannel(i_channel);
			i_channel = null;
		}
	}

	/// <summary>
	/// A command from a second start: the newest open window of the uo_window kind gets it as the
	/// user message 1024 (uo_custom1 opens the window); without one it is opened here.
	/// </summary>
	void uf_receive(long al_window)
	{
		for (int li_i = iw_opened.Count - 1; li_i >= 0; li_i--)
		{
			c__uo_window lw_window = iw_opened[li_i] as c__uo_window;
			if (lw_window != null && PBSystemFunctions.IsValid(lw_window))
			{
				lw_window.uo_custom1(new PBULong(1024), new PBLong(al_window));
				return;
			}
		}
		uf_open_window(new PBLong(al_window));
	}

	/// <summary>The object a second start calls over ipc://TorteNia&lt;user&gt;Desktop/IMDesktop.</summary>
	public class uo_handoff : MarshalByRefObject
	{
		public void uf_open_window(long al_window)
		{
			c__imdesktop app = c__imdesktop.GetCurrentApplication();
			app.i_context.Post(_ => app.uf_receive(al_window), null);
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
	#endregion
}

/// <summary>The application object under its PowerBuilder name, as some windows call it.</summary>
public class imdesktop
{
	public static c__imdesktop GetCurrentApplication()
	{
		return c__imdesktop.GetCurrentApplication();
	}
}

// Imported by some windows; its remoting interface is in the global namespace.
namespace RmtComp { }
