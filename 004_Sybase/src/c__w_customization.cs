/*
 * A window for viewing and adjusting how one report template prints. It loads the report's stored
 * parameters into paper size, orientation, zoom and scale controls and shows a live DataWindow
 * preview. On open, ue_postopen starts a transaction and posts ue_refresh. ue_refresh reads each
 * parameter for is_report_id through the application's sqlca, refreshes the list DataWindows,
 * builds dw_preview and applies the settings through the uf_set_* helpers. ue_save writes the
 * layout, commits and lowers the transaction counter raised at open. ue_back simply closes the
 * window.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBFieldInfoCollectionAttribute(
    "Width", 4485, typeof(PBInt),
    "Height", 1856, typeof(PBInt),
    "TitleBar", true, typeof(PBBoolean),
    "Title", "Customization", typeof(PBString),
    "BackColor", 67108864, typeof(PBLong)
)]
[PBGroupAttribute("w_customization", PBGroupType.PBWindow, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public partial class c__w_customization : PBWindow
{
    public c__p_1 p_1;
    public c__cb_save_script cb_save_script;
    public c__st_scale_p st_scale_p;
    public c__em_scale em_scale;
    public c__st_scale st_scale;
    public c__cb_save_control cb_save_control;
    public c__cbx_usesetting cbx_usesetting;
    public c__ddlb_orientation ddlb_orientation;
    public c__st_orientation st_orientation;
    public c__ddlb_papersize ddlb_papersize;
    public c__st_papersize st_papersize;
    public c__cb_printpreview cb_printpreview;
    public c__st_zoom_p st_zoom_p;
    public c__em_zoom em_zoom;
    public c__st_zoom_custom st_zoom_custom;
    public c__ddlb_zoom ddlb_zoom;
    public c__st_zoom st_zoom;
    public c__cb_default cb_default;
    public c__tab_template tab_template;
    public c__cb_cancel cb_cancel;
    public c__cb_ok cb_ok;
    public c__cb_basiccustomization cb_basiccustomization;
    public c__cbx_isactive cbx_isactive;
    public c__st_selectedtemplate st_selectedtemplate;
    public c__gb_selectedtemplate gb_selectedtemplate;
    public c__ln_underline ln_underline;
    public c__gb_preview gb_preview;
    public c__dw_preview dw_preview;
    
    /// <summary>
    /// The four list DataWindows are refreshed in ue_refresh, each with its own part name: header,
    /// columns, progcols and footer. Columns and header are refreshed before the SQL check, and
    /// progcols and footer after it.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "idw_list_header", null, "w_customization", null, null, PBModifier.Unknown, "")]
    public PBDataWindow idw_list_header;
    
    [PBVariableAttribute(VariableTypeKind.Instance, "idw_list_columns", null, "w_customization", null, null, PBModifier.Unknown, "")]
    public PBDataWindow idw_list_columns;
    
    [PBVariableAttribute(VariableTypeKind.Instance, "idw_list_progcols", null, "w_customization", null, null, PBModifier.Unknown, "")]
    public PBDataWindow idw_list_progcols;
    
    [PBVariableAttribute(VariableTypeKind.Instance, "idw_list_footer", null, "w_customization", null, null, PBModifier.Unknown, "")]
    public PBDataWindow idw_list_footer;
    
    /// <summary>
    /// Created in ue_postopen with the d_get_part DataObject and bound to the application
    /// transaction, so it is unset until that event has run.
    /// </summary>
    [PBVariableAttribute(VariableTypeKind.Instance, "ids_get_part", null, "w_customization", null, null, PBModifier.Unknown, "")]
    public c__uo_datastore ids_get_part;
    
    [PBEvent("ue_postopen")]
    public virtual void ue_postopen() {
        // If the transaction cannot be started, the window closes at once and none of the later
        // setup, including the posted refresh, happens.
        if (!c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans()) {
            PBSystemFunctions.Close(this);
            return;
        }
        
        // This counts the transaction begun above; ue_save decrements it after committing.
        il_trans_cnt++;
        ids_get_part = (c__uo_datastore) CreateInstance(typeof(c__uo_datastore));
        ids_get_part.DataObject = "d_get_part";
        ids_get_part.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // Posting instead of calling directly queues ue_refresh to run after the current event
        // finishes, once the window is fully open.
        PBSession.CurrentSession.PostMethod(this, "ue_refresh");
    }
    
    [PBEvent("ue_refresh")]
    public virtual void ue_refresh() {
        PBString ls_data;
        PBString ls_txntype;
        PBString ls_zoom;
        PBString ls_orientation;
        PBString ls_text = "";
        PBInt ll_pos;
        PBAny ldynda_dwobject;
        PBAny ldynda_paper;
        PBAny lda_dwobject;
        PBAny lda_print;
        PBAny ldynda_custompage;
        
        st_selectedtemplate.Text = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.name");
        cbx_isactive.Checked = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.isactive") != "1";
        ls_data = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.size");
        is_size = ls_data;
        // Only an exact "2 inch" size takes this branch. It selects the first paper-size item
        // found by "2 in" (FindItem returns a positive index on a match), orientation item 3 and
        // zoom 170. The zoom and orientation parameters read below can still override these.
        if (ls_data == "2 inch") {
            ll_pos = ddlb_papersize.FindItem("2 in", 0);
            if (ll_pos > 0) {
                ddlb_papersize.SelectItem(ll_pos);
            }
            
            ddlb_orientation.SelectItem(3);
            em_zoom.Text = "170";
        } else {
            // The transaction id derived from report.txntype is kept in ls_text and later passed
            // as the Retrieve argument for the preview.
            ls_txntype = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.txntype");
            ls_text = uf_gettxnid(ls_txntype);
            ls_data = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.papersize");
            if (!c__gf_empty.gf_empty(ls_data) & PBSystemFunctions.IsNumber(ls_data)) {
                // A stored paper size of 256 selects the last list item. Any other number N
                // selects item N + 1; for example "0" selects item 1 and "3" selects item 4.
                if (PBSystemFunctions.Integer(ls_data) == 256) {
                    ddlb_papersize.SelectItem((PBInt) PBSystemFunctions.UpperBound(ddlb_papersize.Item));
                } else {
                    ddlb_papersize.SelectItem((PBInt) (PBSystemFunctions.Integer(ls_data) + 1));
                }
            } else {
                // With no usable numeric paper size, the defaults are item 2, zoom 71 and
                // orientation item 3.
                ddlb_papersize.SelectItem(2);
                em_zoom.Text = "71";
                ddlb_orientation.SelectItem(3);
            }
        }
        
        // A non-empty stored zoom replaces whichever default zoom a branch above set.
        ls_zoom = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.zoom");
        if (!c__gf_empty.gf_empty(ls_zoom)) {
            em_zoom.Text = ls_zoom;
        }
        
        ls_orientation = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.orientation");
        // The orientation item index is the stored number plus one, so "1" selects item 2.
        if (!c__gf_empty.gf_empty(ls_orientation) & PBSystemFunctions.IsNumber(ls_orientation)) {
            ddlb_orientation.SelectItem((PBInt) (PBSystemFunctions.Integer(ls_orientation) + 1));
        }
        
        ls_data = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.isusesetting");
        cbx_usesetting.Checked = ls_data == "1";
        ls_data = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.scale");
        // Scale is copied into the edit mask only when it is non-empty and numeric; otherwise the
        // control keeps its current text.
        if (!c__gf_empty.gf_empty(ls_data) & PBSystemFunctions.IsNumber(ls_data)) {
            em_scale.Text = ls_data;
        }
        
        this.uf_refresh_header(idw_list_header, new PBString("header"));
        this.uf_refresh_column(idw_list_columns, new PBString("columns"));
        c__imdesktop.GetCurrentApplication().sqlca.setreportwidth(is_report_id);
        // When the check fails, ue_back closes the window and the progcols, footer and preview
        // steps below are skipped.
        if (!c__gf_checksql.gf_checksql("", 0)) {
            this.ue_back();
            return ;
        }
        
        this.uf_refresh_column(idw_list_progcols, new PBString("progcols"));
        this.uf_refresh_header(idw_list_footer, new PBString("footer"));
        // The preview's DataObject is chosen per report and then bound to the same sqlca used for
        // every other read in this window.
        dw_preview.DataObject = c__imdesktop.GetCurrentApplication().sqlca.getreportdatawindow(is_report_id);
        dw_preview.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // Redraw stays off until all print and zoom settings below are applied, and it is turned
        // back on near the end of this event.
        dw_preview.SetRedraw(false);
        dw_preview.Retrieve(ls_text);
        // An empty result gets a single blank row that uf_fill_dw then fills, so the preview
        // always shows a row.
        if (dw_preview.RowCount() == 0) {
            dw_preview.InsertRow(0);
            this.uf_fill_dw();
        }
        
        c__gf_updatereportbarcode.gf_updatereportbarcode(dw_preview);
        ldynda_dwobject = ((PBExtObject) dw_preview.Object)["datawindow", false];
        lda_print = ((PBExtObject) (object) ldynda_dwobject.Value)["print", false];
        ((PBExtObject) (object) lda_print.Value)["preview"] = (PBAny) new PBString("YES");
        ls_data = c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, "report.size");
        // report.size is read again here. "Letter" sets paper size 1 and orientation 1; every
        // other size, including "2 inch", sets paper size 256 and orientation 2 with a custom page
        // width of 58 and length of 200.
        if (ls_data == "Letter") {
            ldynda_paper = ((PBExtObject) (object) ldynda_dwobject.Value)["print", false];
            ldynda_paper = ((PBExtObject) (object) ldynda_paper.Value)["paper", false];
            ((PBExtObject) (object) ldynda_paper.Value)["size"] = (PBAny) new PBInt(1);
            lda_dwobject = ((PBExtObject) dw_preview.Object)["datawindow", false];
            lda_print = ((PBExtObject) (object) lda_dwobject.Value)["print", false];
            ((PBExtObject) (object) lda_print.Value)["orientation"] = (PBAny) new PBInt(1);
        } else {
            ldynda_paper = ((PBExtObject) (object) ldynda_dwobject.Value)["print", false];
            ldynda_paper = ((PBExtObject) (object) ldynda_paper.Value)["paper", false];
            ((PBExtObject) (object) ldynda_paper.Value)["size"] = (PBAny) new PBInt(256);
            lda_dwobject = ((PBExtObject) dw_preview.Object)["datawindow", false];
            lda_print = ((PBExtObject) (object) lda_dwobject.Value)["print", false];
            ((PBExtObject) (object) lda_print.Value)["orientation"] = (PBAny) new PBInt(2);
            ldynda_paper = ((PBExtObject) dw_preview.Object)["datawindow", false];
            lda_print = ((PBExtObject) (object) ldynda_paper.Value)["print", false];
            ldynda_custompage = ((PBExtObject) (object) lda_print.Value)["custompage", false];
            ((PBExtObject) (object) ldynda_custompage.Value)["width"] = (PBAny) new PBInt(58);
            lda_dwobject = ((PBExtObject) dw_preview.Object)["datawindow", false];
            lda_print = ((PBExtObject) (object) lda_dwobject.Value)["print", false];
            ldynda_custompage = ((PBExtObject) (object) lda_print.Value)["custompage", false];
            ((PBExtObject) (object) ldynda_custompage.Value)["length"] = (PBAny) new PBInt(200);
        }
        
        // uf_preview and the uf_set_* helpers run only after the print properties above are set.
        this.uf_preview();
        this.uf_set_zoom();
        this.uf_set_papersize();
        this.uf_set_orientation();
        this.uf_set_scale();
        dw_preview.SetRedraw(true);
        // The save-control and save-script buttons are shown and enabled only when the config
        // value equals "true".
        cb_save_control.Visible = c__gf_getconfigvalue.gf_getconfigvalue("Report.SaveControlInformation") == "true";
        cb_save_control.Enabled = cb_save_control.Visible;
        cb_save_script.Visible = cb_save_control.Visible;
        cb_save_script.Enabled = cb_save_control.Visible;
        cb_save_control.Enabled = cb_save_control.Visible;
    }
    
    [PBEvent("ue_save")]
    public virtual PBBoolean ue_save() {
        // The layout is saved before the commit, so both are committed in the transaction begun in
        // ue_postopen.
        this.uf_save_srd();
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        ib_changed = false;
        // The counter is decremented only while it is positive, so repeated saves never drive it
        // below zero.
        if (il_trans_cnt > 0) {
            il_trans_cnt--;
        }
        
        // Always returns true; a caller cannot detect a failed save from this value.
        return true;
    }
    
    [PBEvent("ue_back")]
    public virtual void ue_back() {
        // Closing the window is the only action; nothing here commits or rolls back the open
        // transaction.
        PBSystemFunctions.Close(this);
    }
}
