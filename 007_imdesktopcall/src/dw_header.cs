/*
 * Header DataWindow of the transfer editor, holding one row of d_transfer_header_qbml bound to
 * sqlca at construction. ue_set_data fills a new header with the next proposed M- number from the
 * TransactionIncrements counter, today's date, the source and receiving locations and their names,
 * type Fill and status New. ue_validate requires a number and asks the user to confirm one already
 * used by another transfer, and ue_ischanged reports edits by row status. Most methods return -1,
 * false or "" unless the DataWindow has exactly one row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("X", 32, typeof(PBInt), "Width", 3794, typeof(PBInt), "Height", 2044, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_transfer_header_qbml", typeof(PBString), "Border", false, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean))]
public class c__dw_header : PBDataWindow {

	#region ---------- Constructors and Destructors ----------

	public c__dw_header() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// Proposes the next transfer number from the counter row for prefix "M-" and
	/// TransferOnDesktop: a counter of 41 gives "M-42". This method only reads the counter,
	/// creating it at 0 when missing, and does not increment it, so two calls in a row propose the
	/// same number.
	/// </summary>
	[PB.PBEvent("ue_get_transfer_prefix")]
	public virtual PBString ue_get_transfer_prefix() {
		PBLong ll_seed = PBLong.DefaultValue;
		PBBoolean lb_null = PBBoolean.DefaultValue;
		IPBValue[] lpv_output;

		if ((PBBoolean)(this.RowCount() != 1)) {
			return "";
		}
		lb_null = false;
		lpv_output = new IPBValue[] { ll_seed };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select \"TransactionIncrements\".\"IncrementValue\"     from \"TransactionIncrements\"    Where \"TransactionIncrements\".\"Prefix\" ='M-' and \"TransactionIncrements\".\"TransactionName\" ='TransferOnDesktop' " }, null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, lpv_output, new PBDataType[] { PBDataType.PBLong }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ll_seed = (PBLong)lpv_output[0];
		// Only SQLCode -1 is an error here; SQLCode 100 (no row) falls through to the SQLNRows
		// check below.
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == -1)) {
			PBSystemFunctions.MessageBox("Error", "Failed to get Transfer No.\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			return "";
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(ll_seed)) {
			lb_null = true;
		}
		// A missing counter row is created at 0 and a null counter counts as 0, so the first number
		// issued is "M-1".
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == 0 | lb_null)) {
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == 0)) {
				PBSQL.Insert(PBSession.CurrentSession.rtthis, new DBStatement(new string[] { "insert into \"TransactionIncrements\" (\"Prefix\",\"TransactionName\",\"IncrementValue\")   values ('M-','TransferOnDesktop',0)" }, null), null, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
					PBSystemFunctions.MessageBox("Error", "Failed to get Transfer No.\r\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
					return "";
				}
			}
			ll_seed = 0;
		}
		return "M-" + PBSystemFunctions.String(ll_seed + 1);
	}

	/// <summary>
	/// Fills the new header row and stops with -1 at the first failing step; the mode must be
	/// "fill" or "receive", and the type is set to "Fill" in both. The number may be "" when
	/// ue_get_transfer_prefix fails, which ue_validate then rejects.
	/// </summary>
	[PB.PBEvent("ue_set_data")]
	public virtual PBInt ue_set_data() {
		PBString ls_transfer_prefix = PBString.DefaultValue;

		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_mode != "fill" & ((c__uo_edit_transfer_ml)this.Parent).is_mode != "receive")) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.RowCount() != 1)) {
			return new PBInt(-1);
		}
		ls_transfer_prefix = this.ue_get_transfer_prefix();
		if ((PBBoolean)(this.SetItem(1, "refnumber", ls_transfer_prefix) != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "transferdate", PBSystemFunctions.Today()) != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "locationid", ((c__uo_edit_transfer_ml)this.Parent).il_location_id_source) != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "filllocationid", ((c__uo_edit_transfer_ml)this.Parent).il_location_id_source) != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "recvlocationid", ((c__uo_edit_transfer_ml)this.Parent).il_location_id) != 1)) {
			return new PBInt(-1);
		}
		// Names are looked up for the same two location IDs just written.
		if ((PBBoolean)(this.ue_set_locations_desc(((c__uo_edit_transfer_ml)this.Parent).il_location_id_source, ((c__uo_edit_transfer_ml)this.Parent).il_location_id) != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "type", "Fill") != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "status", "New") != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.AcceptText() != 1)) {
			return new PBInt(-1);
		}
		return 1;
	}

	/// <summary>
	/// Looks up both Location names and writes them to the display columns; a missing location
	/// (SQLCode 100) or any SQL error returns -1 before anything is written.
	/// </summary>
	[PB.PBEvent("ue_set_locations_desc")]
	public virtual PBInt ue_set_locations_desc(PBLong al_fill_location_id, PBLong al_receive_location_id) {
		PBString ls_name_fill = PBString.DefaultValue;
		PBString ls_name_receive = PBString.DefaultValue;
		IPBValue[] lpv_output;

		if ((PBBoolean)(this.RowCount() != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(al_fill_location_id)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)PBSystemFunctions.IsNull(al_receive_location_id)) {
			return new PBInt(-1);
		}
		lpv_output = new IPBValue[] { ls_name_fill };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select \"Location\".\"Name\"     from \"Location\"    WHERE \"Location\".\"LocationID\" = ", " " }, new IPBValue[] { al_fill_location_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { al_fill_location_id }, lpv_output, new PBDataType[] { PBDataType.PBString }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ls_name_fill = (PBString)lpv_output[0];
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
			PBSystemFunctions.MessageBox("Error", "Can not receive Location Name. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
			return new PBInt(-1);
		}
		lpv_output = new IPBValue[] { ls_name_receive };
		PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select \"Location\".\"Name\"     from \"Location\"    WHERE \"Location\".\"LocationID\" = ", " " }, new IPBValue[] { al_receive_location_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { al_receive_location_id }, lpv_output, new PBDataType[] { PBDataType.PBString }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		ls_name_receive = (PBString)lpv_output[0];
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
			PBSystemFunctions.MessageBox("Error", "Can not receive Location Name. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "location_src_location_name", ls_name_fill) != 1)) {
			return new PBInt(-1);
		}
		if ((PBBoolean)(this.SetItem(1, "location_dst_location_name", ls_name_receive) != 1)) {
			return new PBInt(-1);
		}
		return new PBInt(1);
	}

	/// <summary>
	/// Requires a non-blank transfer number and counts other transfers with the same RefNumber,
	/// excluding this one's ListID when is_transfer_id is set. For non-receive transfers a
	/// duplicate opens w_message with a Keep Number / Cancel choice, and the header passes only
	/// when Message.DoubleParm comes back as 1. Receive transfers accept duplicates.
	/// </summary>
	[PB.PBEvent("ue_validate")]
	public virtual PBBoolean ue_validate() {
		PBString ls_refnumber = PBString.DefaultValue;
		PBLong ll_x = PBLong.DefaultValue;
		PBInt li_response = PBInt.DefaultValue;
		c__st_param l_st_param = ((PBSession.GetCurrentSession()).CreateInstance(typeof(c__st_param)) as c__st_param);
		IPBValue[] lpv_output;

		if ((PBBoolean)(this.AcceptText() != 1)) {
			return false;
		}
		if ((PBBoolean)(this.RowCount() != 1)) {
			return false;
		}
		// Reads the current value, not the original one, from the primary buffer.
		ls_refnumber = this.GetItemString(1, "refnumber", PBDWBuffer.Primary, false);
		if ((PBBoolean)PBSystemFunctions.IsNull(ls_refnumber)) {
			ls_refnumber = "";
		}
		ls_refnumber = PBSystemFunctions.Trim(ls_refnumber);
		if ((PBBoolean)(ls_refnumber == "")) {
			PBSystemFunctions.MessageBox("Error", "Transfer Number cannot be empty.", PBIcon.Information);
			return false;
		}
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_transfer_id == "")) {
			lpv_output = new IPBValue[] { ll_x };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (*)    from \"Transfer\"    WHERE \"RefNumber\" = ", " " }, new IPBValue[] { ls_refnumber }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_refnumber }, lpv_output, new PBDataType[] { PBDataType.PBLong }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ll_x = (PBLong)lpv_output[0];
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
				PBSystemFunctions.MessageBox("Error", "Can not receive Transfer Number. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
				return false;
			}
		} else {
			lpv_output = new IPBValue[] { ll_x };
			PBSQL.Select(PBSession.CurrentSession.rtthis, new DBStatement(new DBStatement(new string[] { "select count (*)    from \"Transfer\"    WHERE \"RefNumber\" = ", " and \"ListID\" <> ", " " }, new IPBValue[] { ls_refnumber, ((c__uo_edit_transfer_ml)this.Parent).is_transfer_id }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), new IPBValue[] { ls_refnumber, ((c__uo_edit_transfer_ml)this.Parent).is_transfer_id }, lpv_output, new PBDataType[] { PBDataType.PBLong }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ll_x = (PBLong)lpv_output[0];
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)) {
				PBSystemFunctions.MessageBox("Error", "Can not receive Transfer Number. SQL Error:\n\n" + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, PBIcon.Information);
				return false;
			}
		}
		if ((PBBoolean)(((c__uo_edit_transfer_ml)this.Parent).is_type != "receive" & ll_x > 0)) {
			l_st_param.list_id = new PBString("Another transfer already has number ") + ls_refnumber;
			l_st_param.unit = "Keep Number";
			l_st_param.mode = "Cancel";
			l_st_param.title = "Duplicate Transfer Number";
			PBSystemFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_message, l_st_param);
			li_response = (PBInt)c__imdesktop.GetCurrentApplication().message.DoubleParm;
			if ((PBBoolean)(li_response == 1)) {
				return true;
			} else {
				return false;
			}
		} else {
			return true;
		}
	}

	/// <summary>
	/// Returns true when any row's status (column 0 asks for the row status) is neither NotModified
	/// nor New. New means inserted and never given values, so an inserted row that has had values
	/// set (NewModified) counts as changed, as does any edit to a retrieved row.
	/// </summary>
	[PB.PBEvent("ue_ischanged")]
	public virtual PBBoolean ue_ischanged() {
		PBLong ll_idx = PBLong.DefaultValue;
		PBLong ll_rows = PBLong.DefaultValue;
		PBDWItemStatusValue ldis_status = default;

		ll_rows = this.RowCount();
		this.AcceptText();
		for (ll_idx = 1; true; ll_idx += 1){
			if ((PBBoolean)(ll_idx > ll_rows)) {
				break;
			}
			ldis_status = this.GetItemStatus(ll_idx, 0, PBDWBuffer.Primary);
			if ((PBBoolean)(ldis_status != new PBDWItemStatusValue(PBDWItemStatus.NotModified) & ldis_status != new PBDWItemStatusValue(PBDWItemStatus.New))) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Binds the header to sqlca as soon as the control is constructed, before any retrieve or
	/// update.
	/// </summary>
	[PB.PBEvent("constructor")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_constructor)]
	public override PBLong constructor() {
		this.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	private void _init() {
		this.X = 32;
		this.Width = 3794;
		this.Height = 2044;
		this.TabOrder = 10;
		this.Title = "none";
		this.DataObject = "d_transfer_header_qbml";
		this.Border = false;
		this.LiveScroll = true;
		this.ConstructorEvent += this.constructor;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
