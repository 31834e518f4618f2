/*
 * Generates purchase orders from the rows checked in dw_list, and lays out dw_list's columns to
 * fit the window. ue_generate copies the checked rows into ids_dw_list and stops if any has no
 * vendor. It then opens a transaction, calls uf_po_list, and saves ids_po, then ids_po_item, then
 * inventory through uf_updateinventory. Each save runs only if the previous one returned a
 * positive count, and the commit happens only after all three succeed. After the commit it asks a
 * local IPC remoting server to upload the orders. uf_visible_f_n shows or hides columns from the
 * window's options, then sets each column's x and width so the visible ones sit side by side.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

public partial class c__w_generate_po : c__uo_window
{
    #region events
    [PBEvent("ue_generate")]
    public virtual PBInt ue_generate()
    {
        PBString ls_po_list=PBString.DefaultValue;
        // Returned as -1 by the early exits for "nothing selected" and "missing vendor". The
        // transaction and list failures return 0 instead.
        PBInt ll_row=-1;
        PBLong ll_find=PBLong.DefaultValue;
        TorteNiaRemotingInterface server=null;

        // The three datastores are held in fields rather than locals, so other methods of the
        // class can use the same rows during this run.
        this.ids_po=(c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
        this.ids_po.DataObject=new PBString("d_po_list");
        this.ids_po.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
      
        this.ids_po_item=(PBDataStore)this.CreateInstance(typeof(PBDataStore));
        if(this.ib_qbtrackbinlocation)
        {
            this.ids_po_item.DataObject=new PBString("d_po_item_list_bin");
        }
        else
        {
            this.ids_po_item.DataObject=new PBString("d_po_item_list");
        }

        this.ids_po_item.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);

        this.ids_dw_list=(PBDataStore)this.CreateInstance(typeof(PBDataStore));
        if(this.ib_qbtrackbinlocation)
        {
            this.ids_dw_list.DataObject=new PBString("d_generate_po_bin");
        }
        else
        {
            this.ids_dw_list.DataObject=new PBString("d_generate_po");
        }
        this.ids_dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);

        // Copies every row of dw_list's primary buffer, checked or not, so the filter below can
        // select from them without changing what the user sees.
        this.dw_list.RowsCopy(1,dw_list.RowCount(),new PBDWBufferValue(PBDWBuffer.Primary),ids_dw_list,1,new PBDWBufferValue(PBDWBuffer.Primary));

        // Keeps only rows whose checkbox column equals 1; unchecked rows drop into the filter
        // buffer.
        this.ids_dw_list.SetFilter(new PBString("cbx = 1"));
        this.ids_dw_list.Filter();

        if(this.ids_dw_list.RowCount()==0)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString("Please select items to generate Purchase Orders for"));
            return ll_row;
        }

        // initialize status control
        this.uo_progressctl.hpb_progress.SetRange(0,2);
        this.uo_progressctl.hpb_progress.OffsetPos(0);
        this.uo_progressctl.st_status.Text=new PBString("Uploading generated Purchase Orders...");
        // Centers the progress control horizontally in the window; for example, a window width of
        // 3000 and a control width of 1000 give X = 1000.
        this.uo_progressctl.X=(PBInt)((PBDouble)c__imdesktop.GetCurrentApplication().w_generate_po.Width/(PBDouble)2-(PBDouble)this.uo_progressctl.Width/(PBDouble)2);
        this.uo_progressctl.Y=(PBInt)((PBDouble)c__imdesktop.GetCurrentApplication().w_generate_po.Height/(PBDouble)2-(PBDouble)this.uo_progressctl.Height/(PBDouble)2);
        this.uo_progressctl.Visible=true;


        // check if any vendor is not selected
        this.ids_dw_list.SetSort(new PBString("vendor A, name A"));
       // The sort is ascending by vendor, so rows with an empty vendor come first. Find then
       // searches every row from 1 to RowCount for one.
       this.ids_dw_list.Sort();
       ll_find=this.ids_dw_list.Find(new PBString("vendor = ''"),1,this.ids_dw_list.RowCount());
        // A positive row number means at least one checked item has no vendor; the progress
        // control is hidden before returning.
        if(ll_find>0)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString("Cannot generate P.O. because some items have no vendor selected"));
            this.uo_progressctl.Visible=false;
            return ll_row;
        }
        if(c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans()==false)
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"),new PBString("Failed to save data."),new PBIconValue(PBIcon.StopSign));
            return 0;
        }

        // A null result aborts with 0. An empty string goes to the else branch below, which rolls
        // back and reports an error.
        ls_po_list=(PBString)uf_po_list();
        if(PBSystemFunctions.IsNull((PBAny)ls_po_list))
        {
            this.uo_progressctl.Visible=false;
            return 0;
        }

        // PBString comparison here is by value, so this is true whenever uf_po_list produced any
        // text.
        if(ls_po_list!=new PBString(""))
        {
            // update P.O.
            ll_row=this.ids_po.Update(true,false);
            if(ll_row==-1)
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString("An internal error has occurred.\r\n Failed to save P.O."),new PBIconValue(PBIcon.Exclamation));
                c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            }

            // update P.O. items
            if(ll_row>0)
            {
                // Runs only when the P.O. header save returned a positive count; otherwise ll_row
                // keeps its -1.
                ll_row=this.ids_po_item.Update(true,false);
                if(ll_row==-1)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString("An internal error has occurred.\r\n Failed to save P.O. items"),new PBIconValue(PBIcon.Exclamation));
                    c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                }

            }
        
            // update inventory
            if(ll_row>0)
            {
                // The inventory update is the last database step. Its result decides whether the
                // commit happens and is what the event finally returns.
                ll_row=(PBInt)uf_updateinventory();
                if(ll_row==-1)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString("An internal error has occurred.\r\n Failed to update inventory"),new PBIconValue(PBIcon.Exclamation));
                    c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
                }
            }
        
            // ll_row is positive here only if all three saves succeeded, so the commit never
            // follows a rollback.
            if(ll_row>0)
            {
                c__imdesktop.GetCurrentApplication().sqlca.uf_commit();

                // The two StepIt calls fill the progress range of 0 to 2 set earlier.
                try
                {
                    uo_progressctl.hpb_progress.StepIt();
                    server=new TorteNiaRemotingInterface();
                    server=(TorteNiaRemotingInterface)System.Activator.GetObject(server.GetType(),(string)(new PBString("ipc://")+c__imdesktop.GetCurrentApplication().cappname+new PBString("Main/")+c__imdesktop.GetCurrentApplication().cappname));
                    uo_progressctl.hpb_progress.StepIt();
                    server.sendRequest((string)new PBString("UploadGeneratedPurchaseOrders"));
                }
                catch{}

                // Lists the P.O.s that uf_po_list reported, appended after the label text.
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString(" Purchase Orders are generated:")+ls_po_list);

            }
        }
        else
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Generate Purchase Order"),new PBString("An internal error has occurred.\r\n Failed to save P.O. items"),new PBIconValue(PBIcon.Exclamation));
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
            return 0;
        }

        this.uo_progressctl.Visible=false;

        
        // Returns 1 when the whole chain succeeded, or -1 from whichever save or inventory step
        // failed.
        return ll_row;
    

    }
    #endregion
    #region functions

    /// <summary>
    /// Shows or hides columns from the future-needs checkbox, the average-sales option and the main
    /// location's status, then lays out the visible columns.
    /// </summary>
    [PBFunction("uf_visible_f_n",new string[]{},PBModifier.Public,PBFunctionType.arraysubscript)]
    public virtual void uf_visible_f_n()
    {
        PBInt li_found=PBInt.DefaultValue;
        PBInt li_count=PBInt.DefaultValue;
        PBInt li_x=PBInt.DefaultValue;
        PBInt li_width=PBInt.DefaultValue;
        PBInt li_tokens=PBInt.DefaultValue;
        PBInt li_ctr=PBInt.DefaultValue;
        PBString ls_columns=PBString.DefaultValue;
        PBString ls_column=PBString.DefaultValue;
        PBLong ll_location=PBLong.DefaultValue;

        if(this.ib_qbtrackbinlocation)
        {
            // Columns in their left-to-right display order. The bin-tracking list adds bin before
            // the vendor columns, and both lists drive every layout loop below.
            ls_columns=new PBString("cbx,name,po_desc,cost,main_qoh,qoh,inventorydetails_po,inventorydetails_bo,qty,replenish,future_needs,bin,vendor_pref_vendor,vendor");     
        }
        else
        {
            ls_columns=new PBString("cbx,name,po_desc,cost,main_qoh,qoh,inventorydetails_po,inventorydetails_bo,qty,replenish,future_needs,vendor_pref_vendor,vendor");     
        }
        
        //HIDE FUTURE NEEDS COLUMN IF NECESSARY
        li_width=this.dw_list.Width;
        ((PBExtObject)((PBExtObject)this.dw_list.Object)[new PBString("future_needs"),PBBoolean.False].Value)[new PBString("visible")]=(PBAny)this.cbx_include_future_needs.Checked;
        ((PBExtObject)((PBExtObject)this.dw_list.Object)[new PBString("future_needs_t"),PBBoolean.False].Value)[new PBString("visible")]=(PBAny)this.cbx_include_future_needs.Checked;
        ((PBExtObject)((PBExtObject)this.dw_list.Object)[new PBString("qty"),PBBoolean.False].Value)[new PBString("visible")]=(PBAny)this.rb_avg_sales.Checked;
        ((PBExtObject)((PBExtObject)this.dw_list.Object)[new PBString("avg_sales_t"),PBBoolean.False].Value)[new PBString("visible")]=(PBAny)this.rb_avg_sales.Checked;

        //is the main location active
        IPBValue[] lv_into=new IPBValue[]{li_found};
        // isnull turns a null IsActive into 0, so li_found is 1 only when location 1 is marked
        // active.
        DBStatement lds_select=new DBStatement(new DBStatement(new string[]{"select isnull (IsActive,0) from Location where LocationID = 1 "},null),new DBOutputVarInfo[]{new DBOutputVarInfo(false)});
        PBSQL.Select(((PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis,lds_select,null,lv_into,new PBDataType[]{PBDataType.Int},c__imdesktop.GetCurrentApplication().sqlca);
        li_found=(PBInt)(object)lv_into[0];
        
        // Reads the location ID at row ii_selected - 1 of ids_locations for comparison with
        // location 1.
        ll_location=(PBLong)this.ids_locations.GetItemNumber(this.ii_selected-1,new PBString("locationid"));
        //position the main_qoh
        if(li_found==1 && ll_location!=1)
        {
            this.dw_list.Modify(new PBString("main_qoh.visible = 1"));
            this.dw_list.Modify(new PBString("main_qoh_t.visible = 1"));
        }
        else
        {
            this.dw_list.Modify(new PBString("main_qoh.visible = 0"));
            this.dw_list.Modify(new PBString("main_qoh_t.visible = 0"));
        }

        // Turns drawing off so the many Modify calls below do not repaint the control one by one.
        this.dw_list.SetRedraw(false);
        //calculate the sum of the widths
		li_tokens=c__gf_numtoken.gf_numtoken(ls_columns,new PBString(","));
        
        li_x=0;
        // Adds the widths of visible columns, plus a 14-unit gap after each. Columns hidden above
        // are left out.
        for(li_count=1;li_count<=li_tokens;li_count++)
        {
            ls_column=c__gf_token.gf_token(ls_columns,new PBString(","),li_count);
            if(this.dw_list.Describe(ls_column+new PBString(".visible"))==new PBString("1"))
            {
                li_x+=PBSystemFunctions.Integer(this.dw_list.Describe(ls_column+new PBString(".width")));
                li_x+=14;               
            }          
        }
        // Adds a fixed 80-unit margin to the total of column widths and gaps.
        li_x+=80;
        
        // Half of the leftover width goes to each of name and po_desc. For example, a width of
        // 3000 and a total of 2200 give 400, so those two columns grow by 800 in all and fill the
        // width. If the total exceeds the width, the result is negative and both columns shrink.
        li_x=(PBInt)(((PBDouble)li_width-(PBDouble)li_x)/(PBDouble)2);       
        //column widths
        
        this.dw_list.Modify(new PBString("name.width=")+PBSystemFunctions.String((PBLong)PBSystemFunctions.Integer(this.dw_list.Describe(new PBString("name.width")))+(PBLong)li_x));
        // Reads name.width after the line above changed it, so the header gets the new width.
        this.dw_list.Modify(new PBString("name_t.width=")+PBSystemFunctions.String((PBLong)PBSystemFunctions.Integer(this.dw_list.Describe(new PBString("name.width")))+(PBLong)li_x));
        
        this.dw_list.Modify(new PBString("po_desc.width=")+PBSystemFunctions.String((PBLong)PBSystemFunctions.Integer(this.dw_list.Describe(new PBString("po_desc.width")))+(PBLong)li_x));
        this.dw_list.Modify(new PBString("po_desc_t.width=")+PBSystemFunctions.String((PBLong)PBSystemFunctions.Integer(this.dw_list.Describe(new PBString("po_desc.width")))+(PBLong)li_x));
        
        //X
        for(li_count=1;li_count<=li_tokens;li_count++)
        {
            ls_column=c__gf_token.gf_token(ls_columns,new PBString(","),li_count);
            this.dw_list.Modify(ls_column+new PBString(".x=")+PBSystemFunctions.String(li_width));
            this.dw_list.Modify(ls_column+new PBString("_t.x=")+PBSystemFunctions.String(li_width));

        }
        //width
        li_x=4;
        // Places each visible column starting at x = 4 and sets its header width to match the
        // column's width.
        for(li_count=1;li_count<=li_tokens;li_count++)
        {
            ls_column=c__gf_token.gf_token(ls_columns,new PBString(","),li_count);

            if(this.dw_list.Describe(ls_column+new PBString(".visible"))==new PBString("1"))
            {
                this.dw_list.Modify(ls_column+new PBString(".x=")+PBSystemFunctions.String(li_x));
                this.dw_list.Modify(ls_column+new PBString("_t.width=")+PBSystemFunctions.String(PBSystemFunctions.Integer(this.dw_list.Describe(ls_column+new PBString(".width")))));
                // Advances past the column's width plus the same 14-unit gap used when the widths
                // were summed.
                li_x+=PBSystemFunctions.Integer(this.dw_list.Describe(ls_column+new PBString(".width")))+14;  
            }          
        }
        
        // Turns drawing back on so all the layout changes appear in one repaint.
        this.dw_list.SetRedraw(true);

    }
    #endregion
}
