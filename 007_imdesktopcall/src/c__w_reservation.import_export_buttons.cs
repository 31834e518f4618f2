/*
 * Two command buttons on the reservation window drive import and export of the lists checked in
 * dw_list. Each click handler confirms that a row is checked and asks for a folder, storing it in
 * a field on the parent window. It then shows the status display and calls the parent's
 * per-category import or export methods in one fixed order. After the first method that returns
 * false, the later ones are skipped. Import then commits or rolls back the application's shared
 * sqlca transaction; export only reports success.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_reservation : c__uo_window
{
	/// <summary>
	/// Design-time values that mirror the assignments in _init; Default is true, so this button is
	/// the window's default button.
	/// </summary>
	[PBFieldInfoCollection("X", 905, typeof(PBInt), "Y", 844, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Import", typeof(PBString), "Default", true, typeof(PBBoolean))]
	public class c__cb_import : PBCommandButton
	{
		/// <summary>
		/// Runs the selected imports as one transaction; it always returns 0, so callers learn
		/// nothing from the result.
		/// </summary>
		[PBEventToken(PBEventTokens.clicked_token_mask), PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBString methodresult = PBString.DefaultValue;
			// Used only in the rollback branch, where it receives the highest remaining
			// LocationID.
			PBLong ll_batch_id = PBLong.DefaultValue;
			// Starts true so the first checked category always runs; every later category is gated
			// on it.
			PBBoolean lb_import_ok = new PBBoolean(true);
			// Find scans rows 1 to RowCount for checked = 1 and returns the first matching row, 0
			// when none matches, or a negative value on error. With 5 rows and only row 3 checked
			// it returns 3 and the import continues.
			if (((c__w_reservation)this.Parent).dw_list.Find(new PBString("checked = 1"), new PBInt(1), ((c__w_reservation)this.Parent).dw_list.RowCount()) <= new PBInt(0))
			{
				PBSystemFunctions.MessageBox(new PBString("Import"), new PBString("Please select a list to import."));
				return new PBLong(0);
			}
			// A YesNo box returns 1 for Yes, so any other result cancels before the database is
			// touched.
			if (PBSystemFunctions.MessageBox(new PBString("Import"), new PBString("Are you sure you want to import selected lists? Information will be taken from imported file."), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo)) != new PBInt(1))
			{
				return new PBLong(0);
			}
			// GetFolder writes the chosen path into the parent's is_path_for_import by ref; a
			// result below 1 means the dialog was cancelled or failed.
			if (PBSystemFunctions.GetFolder(new PBString("Select reservation folder to import"), ref ((c__w_reservation)this.Parent).is_path_for_import) < new PBInt(1))
			{
				return new PBLong(0);
			}
			// Guards against a successful dialog that still produced an empty path.
			if (((c__w_reservation)this.Parent).is_path_for_import == new PBString(""))
			{
				return new PBLong(0);
			}
			((c__w_reservation)this.Parent).uf_show_status(new PBBoolean(true));
			// The categories run in this fixed order, and the uncommitted changes from earlier
			// steps stay in the same transaction as later ones.
			if (((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_barcodes))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_barcodes();
			}
			// The & operator evaluates both sides, so uf_ischecked is still called after a
			// failure, but the import body is skipped. For example, if uf_import_devices returns
			// false, users through desired_qoh are not imported.
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_bin_barcodes))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_bin_barcodes();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_devices))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_devices();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_users))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_users();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_qoh))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_qoh();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_device_user))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_device_user();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_signatures_on_invoices))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_signatures();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_transfers))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_transfers();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_counting_sessions))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_counting_sessions();
			}
			if (lb_import_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_desired_qoh))
			{
				lb_import_ok = ((c__w_reservation)this.Parent).uf_import_desired_qoh();
			}
			// Commits only when every attempted import succeeded and ib_onlyclosed is false. If
			// ib_onlyclosed is true, the else branch rolls back even a fully successful import.
			if (lb_import_ok & !((c__w_reservation)this.Parent).ib_onlyclosed)
			{
				// The success message appears only when uf_commit returns true; nothing else is
				// shown here when it returns false.
				if (c__imdesktop.GetCurrentApplication().sqlca.uf_commit())
				{
					PBSystemFunctions.MessageBox(new PBString("Import"), new PBString("Data was successfully imported."), new PBIconValue(PBIcon.Information));
				}
			}
			else
			{
				// Discards every change made by the import methods in this click.
				c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
				// The identity reset depends only on the devices category being checked, even when
				// an earlier failure stopped the devices import from running.
				if (((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_devices))
				{
					IPBValue[] lv_outputs = new IPBValue[] { ll_batch_id };
					// Embedded SELECT on sqlca that places max(LocationID) into lv_outputs[0],
					// which is then copied back to ll_batch_id.
					PBSQL.Select(((PBSessionBase)((PBSession)PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] { "select max (LocationID) from Location " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), (IPBValue[])null, lv_outputs, new PBDataType[] { PBDataType.Long }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					ll_batch_id = (PBLong)lv_outputs[0];
					// Builds a call such as CALL sa_reset_identity('Location', 'dba', 42) when the
					// highest remaining LocationID is 42. New Location identities then continue
					// after the rolled-back rows rather than after values consumed by the failed
					// import.
					methodresult = new PBString("CALL sa_reset_identity('Location', 'dba', ") + Sybase.PowerBuilder.PBSystemFunctions.String(ll_batch_id) + new PBString(")");
					// Runs the built statement as dynamic SQL on the same transaction, after the
					// rollback.
					PBSQL.ExecuteDynamically1(((PBSessionBase)((PBSession)PBSession.CurrentSession)).rtthis, methodresult.Value, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				}
			}
			((c__w_reservation)this.Parent).uf_show_status(new PBBoolean(false));
			return new PBLong(0);
		}

		/// <summary>
		/// Applies the same layout as the attribute plus font charset, pitch and family. It
		/// attaches clicked to ClickedEvent before OnInitialUpdate runs.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(905);
			this.Y = new PBInt(844);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Import");
			this.Default = new PBBoolean(true);
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}

		/// <summary>
		/// All setup happens in _init.
		/// </summary>
		public c__cb_import()
		{
			_init();
		}
	}

	/// <summary>
	/// Same size and font as the import button but without Default, placed to its left.
	/// </summary>
	[PBFieldInfoCollection("X", 379, typeof(PBInt), "Y", 844, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Export", typeof(PBString))]
	public class c__cb_export : PBCommandButton
	{
		/// <summary>
		/// Writes the checked lists to a folder; it does no commit or rollback and always returns
		/// 0.
		/// </summary>
		[PBEventToken(PBEventTokens.clicked_token_mask), PBEvent("clicked")]
		public override PBLong clicked()
		{
			// li_button_clicked keeps the overwrite-warning answer so that only an explicit No
			// cancels.
			PBBoolean lb_export_ok = new PBBoolean(true);
			PBInt li_button_clicked = PBInt.DefaultValue;
			if (((c__w_reservation)this.Parent).dw_list.Find(new PBString("checked = 1"), new PBInt(1), ((c__w_reservation)this.Parent).dw_list.RowCount()) <= new PBInt(0))
			{
				PBSystemFunctions.MessageBox(new PBString("Export"), new PBString("Please select a list to export."));
				return new PBLong(0);
			}
			// The chosen path is stored in the parent's is_path_to_export; a result below 1 means
			// cancel or error.
			if (PBSystemFunctions.GetFolder(new PBString("Select reservation folder"), ref ((c__w_reservation)this.Parent).is_path_to_export) < new PBInt(1))
			{
				return new PBLong(0);
			}
			// The folder is rejected when uf_keyboard_lang returns true, and the user must choose
			// or rename a folder.
			if (((c__w_reservation)this.Parent).uf_keyboard_lang(((c__w_reservation)this.Parent).is_path_to_export))
			{
				PBSystemFunctions.MessageBox(new PBString("Incorrect folder name"), new PBString("Rename the chosen folder or choose another folder to export list"));
				return new PBLong(0);
			}
			if (((c__w_reservation)this.Parent).is_path_to_export == new PBString(""))
			{
				return new PBLong(0);
			}
			// YesNo returns 1 for Yes and 2 for No; only 2 stops the export.
			li_button_clicked = PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("All files in this folder will be overwritten. Do you want to continue?"), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo));
			if (li_button_clicked == new PBInt(2))
			{
				return new PBLong(0);
			}
			((c__w_reservation)this.Parent).uf_show_status(new PBBoolean(true));
			// ANDing with lb_export_ok here has no effect, because it is still true; the order of
			// categories matches the import button.
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_barcodes))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_barcodes();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_bin_barcodes))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_bin_barcodes();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_devices))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_devices();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_users))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_users();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_qoh))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_qoh();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_device_user))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_device_user();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_signatures_on_invoices))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_signatures();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_transfers))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_transfers();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_counting_sessions))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_counting_sessions();
			}
			if (lb_export_ok & ((c__w_reservation)this.Parent).uf_ischecked(((c__w_reservation)this.Parent).is_desired_qoh))
			{
				lb_export_ok = ((c__w_reservation)this.Parent).uf_export_desired_qoh();
			}
			// Success is reported only when every attempted export returned true; a failure
			// produces no message at this level.
			if (lb_export_ok)
			{
				PBSystemFunctions.MessageBox(new PBString("Export"), new PBString("Data was successfully exported."), new PBIconValue(PBIcon.Information));
			}
			((c__w_reservation)this.Parent).uf_show_status(new PBBoolean(false));
			return new PBLong(0);
		}

		/// <summary>
		/// Mirrors the attribute values, leaves Default unset, then wires the clicked handler
		/// before OnInitialUpdate.
		/// </summary>
		private void _init()
		{
			this.X = new PBInt(379);
			this.Y = new PBInt(844);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Export");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			OnInitialUpdate();
		}

		/// <summary>
		/// All setup happens in _init.
		/// </summary>
		public c__cb_export()
		{
			_init();
		}
	}
}
