/*
 * Loads the transfer's header and builds its next transfer number. In edit mode, ue_retrieve
 * fetches the existing header using the parent's transfer id and fill-transfer flag; otherwise it
 * appends one blank row and fills it through ue_set_data. ue_get_transfer_prefix needs exactly one
 * header row. It reads the counter stored under prefix M- and name TransferOnDesktop, creates that
 * counter at 0 if it is absent, and returns M- followed by the counter plus one. The stored
 * counter is left unchanged here.
 */
using System;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder;

public partial class c__w_edit_transfer
{
	[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute((object) "X", (object) 18, typeof(Sybase.PowerBuilder.PBInt), (object) "Y", (object) 12, typeof(Sybase.PowerBuilder.PBInt), (object) "Width", (object) 3621, typeof(Sybase.PowerBuilder.PBInt), (object) "Height", (object) 2044, typeof(Sybase.PowerBuilder.PBInt), (object) "TabOrder", (object) 10, typeof(Sybase.PowerBuilder.PBInt), (object) "Title", (object) "none", typeof(Sybase.PowerBuilder.PBString), (object) "DataObject", (object) "d_transfer_header", typeof(Sybase.PowerBuilder.PBString), (object) "Border", (object) false, typeof(Sybase.PowerBuilder.PBBoolean), (object) "LiveScroll", (object) true, typeof(Sybase.PowerBuilder.PBBoolean))]
	public partial class
	c__dw_header : PBDataWindow
	{
		[Sybase.PowerBuilder.PBEventAttribute("ue_retrieve")]
		public virtual PBLong ue_retrieve()
		{
			PBLong retrieve = PBLong.DefaultValue;
			c__w_edit_transfer lw_parent = (c__w_edit_transfer)(object)this.Parent;
			
			if ((bool)(lw_parent.is_mode == new PBString("edit")))
			{
				// Retrieve returns the number of rows fetched, or -1 on error, and that value is
				// passed on to the caller.
				retrieve = this.Retrieve((PBAny)lw_parent.is_transfer_id, new PBAny[] { (PBAny)lw_parent.is_filltransfer });
			}
			else
			{
				// InsertRow(0) appends the row at the end and returns its row number, which
				// becomes the return value.
				retrieve = this.InsertRow(new PBLong(0));
				this.ue_set_data();
			}
			
			return retrieve;
		}
		
		[Sybase.PowerBuilder.PBEventAttribute("ue_get_transfer_prefix")]
		public virtual PBString ue_get_transfer_prefix()
		{
			PBLong ll_id = PBLong.DefaultValue;
			PBBoolean lb_new = PBBoolean.DefaultValue;
			
			// An empty string is returned unless there is exactly one header row.
			if ((bool)(this.RowCount() != new PBLong(1))) return new PBString("");
			
			lb_new = new PBBoolean(false);
			IPBValue[] lv_outputs = new IPBValue[] { (IPBValue)ll_id };
			IntPtr lp_session = ((PBSessionBase)PBSession.CurrentSession).rtthis;
			DBStatement lst_select = new DBStatement(
				new string[] { "select \"TransactionIncrements\".\"IncrementValue\"     from \"TransactionIncrements\"    Where \"TransactionIncrements\".\"Prefix\" ='M-' and \"TransactionIncrements\".\"TransactionName\" ='TransferOnDesktop' " },
				(IPBValue[])null);
			DBStatement lst_select_into = new DBStatement(lst_select, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
			// The select-into writes IncrementValue into the output array. The value is copied
			// back into ll_id on the next line.
			PBSQL.Select(lp_session, lst_select_into, (IPBValue[])null, lv_outputs, new PBDataType[] { (PBDataType)8 }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			ll_id = (PBLong)lv_outputs[0];
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to get Transfer No.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				return new PBString("");
			}
			
			if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull((PBAny)ll_id)) lb_new = new PBBoolean(true);
			// A missing counter row and a null IncrementValue are both treated as a new sequence.
			if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == new PBLong(0) | lb_new))
			{
				// The counter row is inserted only when none exists. A null value skips the insert
				// and just restarts numbering at 0.
				if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == new PBLong(0)))
				{
				IntPtr lp_insert_session = ((PBSessionBase)PBSession.CurrentSession).rtthis;
				PBSQL.Insert(lp_insert_session,
					new DBStatement(new string[] { "insert into \"TransactionIncrements\" (\"Prefix\",\"TransactionName\",\"IncrementValue\")   values ('M-','TransferOnDesktop',0)" }, (IPBValue[])null),
					(IPBValue[])null,
					(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBLong(0)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to get Transfer No.\r\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
					return new PBString("");
				}
				}
				// With the counter at 0, the first number produced is M-1. A stored value of 41
				// instead yields M-42.
				ll_id = new PBLong(0);
			}
			
			return new PBString("M-") + Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)(ll_id + new PBLong(1)));
		}
	}
}
