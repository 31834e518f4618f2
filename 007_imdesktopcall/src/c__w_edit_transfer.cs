/*
 * Edits one stock transfer between two locations, held in a header DataWindow with one row and a
 * details DataWindow of item lines. ue_postopen derives the title and is_type from is_mode, or
 * from the stored header type in edit mode, and fills both DataWindows. For a new receive it
 * copies the fill transfer's lines with their quantities zeroed. Save, apply and close all run
 * through uf_save or ue_ischanged and set ib_close_it to true just before closing the window, and
 * print saves first when there are changes.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;
 
public partial class c__w_edit_transfer : PBWindow
{
	public c__w_edit_transfer.c__cbx_receiveall cbx_receiveall;
	public c__w_edit_transfer.c__cb_cancel cb_cancel;
	public c__w_edit_transfer.c__cb_print cb_print;
	public c__w_edit_transfer.c__cb_apply cb_apply;
	public c__w_edit_transfer.c__cb_save cb_save;
	public c__w_edit_transfer.c__cb_insert_line cb_insert_line;
	public c__w_edit_transfer.c__cb_delete_line cb_delete_line;
	public c__w_edit_transfer.c__cb_add_line cb_add_line;
	public c__w_edit_transfer.c__dw_details dw_details;
	public c__w_edit_transfer.c__dw_header dw_header;
	
	/// <summary>
	/// Created only while ue_postopen builds a new receive: it loads the fill transfer's lines,
	/// copies them into dw_details and is then destroyed.
	/// </summary>
	[PBVariable(VariableTypeKind.INSTANCE,"ids_transfer_items",null,"w_edit_transfer",null,null,PBModifier.NULL,"")]
	public PBDataStore ids_transfer_items;
	
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBString s_transfertype=PBString.DefaultValue;
		PBString s_refnumber=PBString.DefaultValue;
		PBDataWindowChild dwc_location=(PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
		PBLong l_row_ins=PBLong.DefaultValue;
		PBLong l_row_count=PBLong.DefaultValue;
		// Edit mode keeps the title unchanged here, because it is only known once the header's
		// stored type has been read further down.
		if((bool)(is_mode==new PBString("fill")))
		{
			this.Title=new PBString("Fill Transfer");
			this.is_type=new PBString("fill");
		}
		else if((bool)(is_mode==new PBString("receive")))
		{
			this.Title=new PBString("Receive Transfer");
			this.is_type=new PBString("receive");
			this.cbx_receiveall.Visible=new PBBoolean(true);
			this.cbx_receiveall.Enabled=new PBBoolean(true);
		}
		else if((bool)(is_mode==new PBString("edit")))
		{
			
		}
		else
		{
			this.Title=new PBString("Untitled");
		}
		
		// The header must be retrieved before anything below reads or writes header row 1.
		this.dw_header.ue_retrieve();
		if((bool)(is_mode==new PBString("receive")))
		{
			// A receive stores il_location_id_source as the receiving site and il_location_id as
			// the filling site, which is the same mapping the edit branch below reads back for a
			// non-Fill header.
			this.dw_header.SetItem(new PBInt(1),new PBString("recvlocationid"),this.il_location_id_source);
			this.dw_header.SetItem(new PBInt(1),new PBString("filllocationid"),this.il_location_id);
		}
		this.ue_change_accessibility();
		// Runs only when exactly one header row came back, because every read below uses row 1.
		if((bool)(is_mode==new PBString("edit"))&&(bool)(this.dw_header.RowCount()==new PBInt(1)))
		{
			if((bool)(this.dw_header.GetItemString(new PBInt(1),new PBString("type"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false))==new PBString("Fill")))
			{
				// For a Fill transfer the location ids swap roles. With filllocationid 5 and
				// recvlocationid 9, il_location_id becomes 9 and il_location_id_source becomes 5.
				// A Receive header gives 5 and 9.
				this.il_location_id=(PBLong)(this.dw_header.GetItemNumber(new PBInt(1),new PBString("recvlocationid"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false)));
				this.il_location_id_source=(PBLong)(this.dw_header.GetItemNumber(new PBInt(1),new PBString("filllocationid"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false)));
			}
			else
			{
				this.il_location_id=(PBLong)(this.dw_header.GetItemNumber(new PBInt(1),new PBString("filllocationid"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false)));
				this.il_location_id_source=(PBLong)(this.dw_header.GetItemNumber(new PBInt(1),new PBString("recvlocationid"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false)));
			}
			
			s_transfertype=this.dw_header.GetItemString(new PBInt(1),new PBString("type"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false));
			// A null type becomes an empty string so that Trim and the comparisons get a definite
			// value, and any unrecognised type ends up titled Untitled.
			if((bool)PBSystemFunctions.IsNull(s_transfertype))
			{
				s_transfertype=new PBString("");
			}
			s_transfertype=PBSystemFunctions.Trim(s_transfertype);
			
			PBString ll_switch_0=s_transfertype;
			if((bool)(ll_switch_0==new PBString("Fill")))
			{
				this.Title=new PBString("Fill Transfer");
				this.is_type=new PBString("fill");
			}
			else if((bool)(ll_switch_0==new PBString("Receive")))
			{
				this.Title=new PBString("Receive Transfer");
				this.is_type=new PBString("receive");
				this.cbx_receiveall.Visible=new PBBoolean(true);
				// An Applied receive shows the checkbox checked without enabling it. Otherwise the
				// checkbox is only enabled.
				if((bool)(this.dw_header.GetItemString(new PBInt(1),new PBString("status"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false))==new PBString("Applied")))
				{
					this.cbx_receiveall.Checked=new PBBoolean(true);
				}
				else
				{
					this.cbx_receiveall.Enabled=new PBBoolean(true);
				}
			}
			else
			{
				this.Title=new PBString("Untitled");
			}
		}
		
		this.dw_details.ue_retrieve();
		
		// A null mode is replaced with an empty string so the edit check below compares a definite
		// value, and a missing mode takes the new-receive path.
		if((bool)PBSystemFunctions.IsNull(is_mode))
		{
			is_mode=new PBString("");
		}
		
		if((bool)(this.is_type==new PBString("receive")))
		{
			// Receive lines come from the fill transfer, so adding, inserting and deleting lines
			// are all disabled.
			this.cb_add_line.Enabled=new PBBoolean(false);
			this.cb_insert_line.Enabled=new PBBoolean(false);
			this.cb_delete_line.Enabled=new PBBoolean(false);
			if((bool)(this.is_mode!=new PBString("edit")))
			{
				// The fill transfer's own id serves as both retrieve arguments, and its lines are
				// copied into the primary buffer of dw_details starting at row 1.
				this.is_filltransfer=this.is_transfer_id;
				this.ids_transfer_items=(PBDataStore)(this.CreateInstance(typeof(PBDataStore)));
				this.ids_transfer_items.DataObject=new PBString("d_transfer_details");
				this.ids_transfer_items.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
				this.ids_transfer_items.Retrieve((PBAny)this.is_transfer_id,new PBAny[]{(PBAny)this.is_filltransfer});
				l_row_count=this.ids_transfer_items.RowCount();
				this.ids_transfer_items.RowsCopy(new PBInt(1),l_row_count,new PBDWBufferValue(PBDWBuffer.Primary),this.dw_details,new PBInt(1),new PBDWBufferValue(PBDWBuffer.Primary));
				// Copies the fill transfer's reference number onto the new receive header.
				IPBValue[] refnumber_out=new IPBValue[]{s_refnumber};
				PBSQL.Select(PBSessionBase.GetCurrentSession().rtthis,
					new DBStatement(
						new DBStatement(new string[]{
							"select \"transfer\".\"refnumber\"     from \"transfer\"    where \"transfer\".\"ListID\" = ",
							" "
							},new IPBValue[]{this.is_transfer_id}),
						new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
					new IPBValue[]{this.is_transfer_id},
					refnumber_out,
					new PBDataType[]{PBDataType.String},
					c__imdesktop.GetCurrentApplication().sqlca);
				s_refnumber=(PBString)refnumber_out[0];
				
				this.dw_header.SetItem(new PBInt(1),new PBString("refnumber"),s_refnumber);
				
				// Each copied line loses its transfer id and gets both quantity columns set to 0,
				// so only the item data carries over from the fill.
				l_row_ins=new PBInt(1);
				for(;;)
				{
					if(!(bool)(l_row_ins<=l_row_count)) break;
					this.dw_details.SetItem(l_row_ins,new PBString("transferid"),new PBString(""));
					this.dw_details.SetItem(l_row_ins,new PBString("transferitem_orderquantity"),new PBInt(0));
					this.dw_details.SetItem(l_row_ins,new PBString("orderquantity"),new PBInt(0));
					l_row_ins=l_row_ins+new PBInt(1);
				}
				this.dw_details.AcceptText();
				// The unit-of-measure drop-down child is fetched into the dwc_location variable,
				// which is reused here, and is retrieved only when GetChild returns 1.
				if((bool)(this.dw_details.GetChild<PBDataWindowChild>(new PBString("unitofmeasure"),ref dwc_location)==new PBInt(1)))
				{
					this.idwc_um.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
					dwc_location.Retrieve();
				}
				
				// Once the lines are copied, is_transfer_id is cleared. Later code in this window
				// that reads it, such as ue_print's retrieve, then sees an empty id until
				// something sets it again.
				this.is_transfer_id=new PBString("");
				((IPBSession)PBSession.CurrentSession).DestroyObject(this.ids_transfer_items);
			}
			else
			{
				// When editing an existing receive, the linked fill transfer is found through its
				// linkid. The details are then retrieved a second time, after is_filltransfer has
				// been set.
				IPBValue[] filltransfer_out=new IPBValue[]{this.is_filltransfer};
				PBSQL.Select(PBSessionBase.GetCurrentSession().rtthis,
					new DBStatement(
						new DBStatement(new string[]{
							"select \"transfer\".\"listid\"     from \"transfer\"    where \"transfer\".\"linkid\" = ",
							" "
							},new IPBValue[]{this.is_transfer_id}),
						new DBOutputVarInfo[]{new DBOutputVarInfo(false)}),
					new IPBValue[]{this.is_transfer_id},
					filltransfer_out,
					new PBDataType[]{PBDataType.String},
					c__imdesktop.GetCurrentApplication().sqlca);
				this.is_filltransfer=(PBString)filltransfer_out[0];
				
				this.dw_details.ue_retrieve();
			}
		}
		
		// The inventory item drop-down takes the two location ids in an order that depends on
		// is_type. With source 5 and location 9, a fill retrieves (5, 9) and a receive retrieves
		// (9, 5).
		if((bool)!(PBSystemFunctions.IsNull(il_location_id)))
		{
			if((bool)(this.dw_details.GetChild<PBDataWindowChild>(new PBString("inventoryitem"),ref dwc_location)==new PBInt(1)))
			{
				if((bool)(is_type==new PBString("fill")))
				{
					dwc_location.Retrieve((PBAny)this.il_location_id_source,new PBAny[]{(PBAny)this.il_location_id});
				}
				else
				{
					dwc_location.Retrieve((PBAny)this.il_location_id,new PBAny[]{(PBAny)this.il_location_id_source});
				}
				
				// An empty item list means the two sites share no items. The window sets
				// ib_close_it, shows the message and closes.
				if((bool)(dwc_location.RowCount()==new PBInt(0)))
				{
					ib_close_it=new PBBoolean(true);
					PBWinFunctions.MessageBox(new PBString("Information"),new PBString("The list of items at source(target) site is not available at target(source) site. Transfer cannot be created."));
					PBWinFunctions.Close(this);
				}
			}
		}
		
		if((bool)(this.is_type==new PBString("receive")))
		{
			// Protecting the inventoryitem column stops a receive line's item from being changed.
			this.dw_details.Modify(new PBString("inventoryitem.protect = 1"));
		}
	}
	/// <summary>
	/// Asks about unsaved changes before closing. Yes hands off to ue_save, which closes only when
	/// the save succeeds. No closes the window and returns a parameter whose list_id is empty.
	/// Cancel, which is any other reply, leaves the window open with ib_close_it false. Without
	/// changes the window closes straight away with the same empty result.
	/// </summary>
	[PBEvent("ue_close")]
	public virtual void ue_close()
	{
		PBInt rtn=PBInt.DefaultValue;
		c__st_param st_return_param=(c__st_param)(((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param)));
		ib_close_it=new PBBoolean(false);
		st_return_param.list_id=new PBString("");
		if((bool)this.ue_ischanged())
		{
			rtn=PBWinFunctions.MessageBox(new PBString("Confirmation"),new PBString("Do you want to save changes?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNoCancel),new PBInt(1));
			PBInt ll_switch_0=rtn;
			if((bool)(ll_switch_0==new PBInt(1)))
			{
				ue_save();
				return;
			}
			else if((bool)(ll_switch_0==new PBInt(2)))
			{
				ib_close_it=new PBBoolean(true);
				PBWinFunctions.CloseWithReturn(this,(c__st_param)(PBSystemFunctions.PBClone(st_return_param)));
				return;
			}
		}
		else
		{
			ib_close_it=new PBBoolean(true);
			PBWinFunctions.CloseWithReturn(this,(c__st_param)(PBSystemFunctions.PBClone(st_return_param)));
		}
	}
	/// <summary>
	/// ib_close_it is reset first, so every early return leaves it false. The window closes only
	/// when uf_save("save") returns 1, exactly one header row exists, and its listid, treated as
	/// empty if null, is non-blank after trimming.
	/// </summary>
	[PBEvent("ue_save")]
	public virtual void ue_save()
	{
		PBString s_listid=PBString.DefaultValue;
		ib_close_it=new PBBoolean(false);
		if((bool)(this.uf_save(new PBString("save"))!=new PBInt(1)))
		{
			return;
		}
		if((bool)(this.dw_header.RowCount()!=new PBInt(1)))
		{
			return;
		}
		s_listid=this.dw_header.GetItemString(new PBInt(1),new PBString("listid"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false));
		if((bool)PBSystemFunctions.IsNull(s_listid))
		{
			s_listid=new PBString("");
		}
		s_listid=PBSystemFunctions.Trim(s_listid);
		if((bool)(s_listid==new PBString("")))
		{
			return;
		}
		ib_close_it=new PBBoolean(true);
		PBWinFunctions.Close(this);
	}
	/// <summary>
	/// Runs the same checks as ue_save but calls uf_save in "apply" mode. On success it posts
	/// ue_retrieve_transfer with the listid to w_generate_transfer, if that window is valid.
	/// Because the call is posted, it runs after this event finishes, and this window is already
	/// closing by then.
	/// </summary>
	[PBEvent("ue_apply")]
	public virtual void ue_apply()
	{
		PBString s_listid=PBString.DefaultValue;
		ib_close_it=new PBBoolean(false);
		if((bool)(this.uf_save(new PBString("apply"))!=new PBInt(1)))
		{
			return;
		}
		if((bool)(this.dw_header.RowCount()!=new PBInt(1)))
		{
			return;
		}
		s_listid=this.dw_header.GetItemString(new PBInt(1),new PBString("listid"),new PBDWBufferValue(PBDWBuffer.Primary),new PBBoolean(false));
		if((bool)PBSystemFunctions.IsNull(s_listid))
		{
			s_listid=new PBString("");
		}
		s_listid=PBSystemFunctions.Trim(s_listid);
		if((bool)(s_listid==new PBString("")))
		{
			return;
		}
		ib_close_it=new PBBoolean(true);
		if((bool)PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_generate_transfer))
		{
			PBSession.CurrentSession.DynamicPostMethod(c__imdesktop.GetCurrentApplication().w_generate_transfer,"ue_retrieve_transfer",new PBArgument[]{new PBArgument(s_listid,default(ParameterStyle),typeof(PBString))});
		}
		PBWinFunctions.Close(this);
	}
	/// <summary>
	/// With unsaved changes, No cancels the print entirely. Yes prints only when uf_save succeeds,
	/// and also switches is_mode to edit. Both DataWindows are then re-retrieved, and a report
	/// DataObject is chosen by is_type; any type other than fill or receive leaves no DataObject
	/// set.
	/// </summary>
	[PBEvent("ue_print")]
	public virtual void ue_print()
	{
		PBInt rtn=PBInt.DefaultValue;
		PBLong l_rownum=PBLong.DefaultValue;
		PBLong l_job=PBLong.DefaultValue;
		PBDataStore ds_print=(PBDataStore)null;
		ib_close_it=new PBBoolean(false);
		if((bool)(this.ue_ischanged()))
		{
			rtn=PBWinFunctions.MessageBox(new PBString("Confirmation"),new PBString("Do you want to save changes?"),new PBIconValue(PBIcon.Question),new PBButtonValue(PBButton.YesNo),new PBInt(1));
			PBInt ll_switch_0=rtn;
			if((bool)(ll_switch_0==new PBInt(1)))
			{
				if((bool)(this.uf_save(new PBString("save"))!=new PBInt(1)))
				{
					return;
				}
				is_mode=new PBString("edit");
			}
			else
			{
				return;
			}
		}
		this.dw_header.ue_retrieve();
		this.dw_details.ue_retrieve();
		ds_print=(PBDataStore)this.CreateInstance(typeof(PBDataStore));
		if((bool)(this.is_type==new PBString("fill")))
		{
			ds_print.DataObject=new PBString("d_transfer_fill_report");
		}
		else if((bool)(this.is_type==new PBString("receive")))
		{
			ds_print.DataObject=new PBString("d_transfer_receive_report");
		}
		ds_print.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		l_rownum=ds_print.Retrieve((PBAny)this.is_transfer_id,new PBAny[0]);
		// A retrieve result below 1, whether zero rows or an error, means nothing to print.
		if((bool)(l_rownum<new PBInt(1)))
		{
			PBWinFunctions.MessageBox(new PBString("Error"),new PBString("There is no data to print"));
			return;
		}
		// The print job name comes from the report's own transfer_type in row 1, not from is_type.
		if((bool)(ds_print.GetItemString(new PBInt(1),new PBString("transfer_type"))==new PBString("Receive")))
		{
			l_job=PBSystemFunctions.PrintOpen(new PBString("Transfer Receive"),new PBBoolean(true));
		}
		else
		{
			l_job=PBSystemFunctions.PrintOpen(new PBString("Transfer Fill"),new PBBoolean(true));
		}
		// A negative job number means PrintOpen failed, so the datastore is destroyed and nothing
		// is printed.
		if((bool)(l_job<new PBInt(0)))
		{
			((IPBSession)PBSession.CurrentSession).DestroyObject(ds_print);
			return;
		}
		l_rownum=(PBLong)PBSystemFunctions.PrintDataWindow(l_job,ds_print);
		PBSystemFunctions.PrintClose(l_job);
		((IPBSession)PBSession.CurrentSession).DestroyObject(ds_print);
	}

 }
