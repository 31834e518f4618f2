/*
 * Builds the column list for a report-customization window, opens a format dialog for one field,
 * and creates and tears down the window's controls. uf_refresh_column loads the parts of the
 * report named by is_report_id into the shared datastore ids_get_part. It copies each part that is
 * not hidden into the given list DataWindow. It then marks every list row with a title, a format
 * flag or a protect flag, each read through getreportparameter on the application's sqlca.
 * uf_format_field passes the report id and field name to w_format and calls uf_preview when the
 * dialog returns a non-empty list id. create instantiates the 28 child controls and registers them
 * in the Control array, and destroy releases the same 28.
 */
using PB = global::Sybase.PowerBuilder;

public partial class c__w_customization : PB.Win.PBWindow
{
    /// <summary>
    /// Rebuilds adw_list from the parts of kind as_part, either "columns" or "progcols", and shows
    /// that kind's tab page only when it has rows. Any other kind leaves the list empty after Reset
    /// and goes back through ue_back. The list is built in two passes. The first pass reads the
    /// datastore and decides which parts appear. The second pass reads only the list and decides,
    /// row by row, whether a row is protected or gets a title and a hasformat flag.
    /// </summary>
    public virtual void uf_refresh_column(PB.Win.PBDataWindow adw_list, PB.PBString as_part)
    {
        // Loop counter for both passes: first over ids_get_part rows, then over adw_list rows.
        var ll_loop = PB.PBLong.DefaultValue;
        // Row number returned by InsertRow; only positive values are used.
        var ll_row = PB.PBLong.DefaultValue;
        // Holds the parameter value read under the ".noshow" key in the first pass and under the
        // ".protect" key in the second.
        var ls_report = PB.PBString.DefaultValue;
        // Holds the ".linkedTo" parameter, which is then used as the prefix of a ".format" key.
        var ls_link = PB.PBString.DefaultValue;
        
        //不要出现刷新
        ((PB.Win.PBDragObject) adw_list).SetRedraw(new PB.PBBoolean(false));
        //重新显示
        adw_list.Reset();

        ((PB.PBDataStore) ids_get_part).Retrieve((PB.PBAny) is_report_id, (PB.PBAny) as_part);
        
        // Retrieve has to run before this test because visibility depends on the row count it
        // fetched. A kind with zero parts hides its tab page, but the loops still run and simply
        // add nothing.
        if((bool) (as_part == new PB.PBString("columns")))
        {   
            ((PB.Win.PBGraphicObject) this.tab_template.tabpage_columns).Visible = ((PB.PBDataStore) this.ids_get_part).RowCount() != (PB.PBLong) new PB.PBInt(0);   
        } else if ((bool) (as_part == new PB.PBString("progcols"))) {   
            ((PB.Win.PBGraphicObject) this.tab_template.tabpage_progcols).Visible = ((PB.PBDataStore) this.ids_get_part).RowCount() != (PB.PBLong) new PB.PBInt(0);   
        } else {   
            // An unrecognised kind skips both passes and returns straight after ue_back.
            ue_back();      
            return;   
        }        

        // First pass. Rows are 1-based, and RowCount is re-read on each iteration; the loop body
        // never changes the datastore.
        for(ll_loop = (PB.PBLong) new PB.PBInt(1) ; (bool) (ll_loop <= ((PB.PBDataStore) this.ids_get_part).RowCount()) ; ll_loop += (PB.PBLong) 1) 
        {
            // The lookup key is the gf_token result for the part's name, with separator "." and
            // index 1, followed by ".noshow".
            ls_report = (PB.PBString) (c__imdesktop.GetCurrentApplication().sqlca.getreportparameter((PB.PBString) this.is_report_id, c__gf_token.gf_token((PB.PBString) ((PB.PBDWObject) ((PB.PBDataStore) this.ids_get_part).Object)[new PB.PBString("name"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
            {
                ll_loop
            }), PB.PBBoolean.True], new PB.PBString("."), new PB.PBInt(1)) + new PB.PBString(".noshow")));                

            // The | operator evaluates both sides. A part is added unless its noshow parameter is
            // exactly "1", so an empty value, or any other value such as "0", keeps it in the
            // list.
            if ((bool) (c__gf_empty.gf_empty((PB.PBString) ls_report) | ls_report != new PB.PBString("1"))) 
            {
                //加入数据
                ll_row = adw_list.InsertRow((PB.PBLong) new PB.PBInt(0));
                
                // InsertRow(0) appends a row after the last one. A non-positive result means no
                // row was added, and this part is skipped. The new row takes desc from value,
                // isprint from visible and order from order. It stores the gf_token result, not
                // the full name, in name. It starts with protectrow 0 and carries is_report_id and
                // is_size.
                if((bool) (ll_row > (PB.PBLong) new PB.PBInt(0)))
                {
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("desc"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = ((PB.PBDWObject) ((PB.PBDataStore) ids_get_part).Object)[new PB.PBString("value"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_loop
                    }), PB.PBBoolean.True];
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("report"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = (PB.PBAny) this.is_report_id;
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("name"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = (PB.PBAny) c__gf_token.gf_token((PB.PBString) ((PB.PBDWObject) ((PB.PBDataStore) this.ids_get_part).Object)[new PB.PBString("name"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_loop
                    }), PB.PBBoolean.True], new PB.PBString("."), new PB.PBInt(1));
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("isprint"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = ((PB.PBDWObject) ((PB.PBDataStore) ids_get_part).Object)[new PB.PBString("visible"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_loop
                    }), PB.PBBoolean.True];
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("order"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = ((PB.PBDWObject) ((PB.PBDataStore) ids_get_part).Object)[new PB.PBString("order"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_loop
                    }), PB.PBBoolean.True];
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("protectrow"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = (PB.PBAny) new PB.PBInt(0);
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("reportsize"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_row
                    })] = (PB.PBAny) this.is_size;
                }
            }       
        }
     
        // Second pass. It reads only adw_list, so it sees exactly the rows the first pass kept. It
        // must run after the first pass because each lookup is keyed by the name stored there.
        for(ll_loop = (PB.PBLong) new PB.PBInt(1) ; (bool) (ll_loop <= adw_list.RowCount()) ; ll_loop += (PB.PBLong) 1)
        {
            // Same key construction as the first pass, with the suffix ".protect".
            ls_report = (PB.PBString) (c__imdesktop.GetCurrentApplication().sqlca.getreportparameter((PB.PBString) this.is_report_id, c__gf_token.gf_token((PB.PBString) ((PB.PBDWObject) adw_list.Object)[new PB.PBString("name"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
            {
                ll_loop
            }), PB.PBBoolean.True], new PB.PBString("."), new PB.PBInt(1)) + new PB.PBString(".protect")));
            
            // A row whose protect parameter is not exactly "1" gets a title and a hasformat flag;
            // otherwise it only gets protectrow set to 1. The title key is the stored name plus
            // ".text", without gf_token. The title is cleaned by a regex that turns each
            // tilde-escaped character into that character and removes single quotes. For example,
            // 'Net ~"Sales~"' becomes Net "Sales". The quotes match the second alternative, where
            // $1 is empty, and each ~" keeps only the ".
            if((bool) (c__gf_empty.gf_empty((PB.PBString) ls_report) | ls_report != new PB.PBString("1")))
            {
                ((PB.PBDWObject) adw_list.Object)[new PB.PBString("title"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                {
                    ll_loop
                })] = (PB.PBAny) new PB.PBString(System.Text.RegularExpressions.Regex.Replace(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter((PB.PBString) this.is_report_id, (PB.PBString) (((PB.PBDWObject) adw_list.Object)[new PB.PBString("name"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                {
                    ll_loop
                }), PB.PBBoolean.True] + (PB.PBAny) new PB.PBString(".text"))).ToString(), "~(.)|'", "$1"));

                // The ".linkedTo" parameter of the row's token names another entry, whose
                // ".format" parameter is checked next.
                ls_link = (PB.PBString) (c__imdesktop.GetCurrentApplication().sqlca.getreportparameter((PB.PBString) this.is_report_id, c__gf_token.gf_token((PB.PBString) ((PB.PBDWObject) adw_list.Object)[new PB.PBString("name"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                {
                    ll_loop
                }), PB.PBBoolean.True], new PB.PBString("."), new PB.PBInt(1)) + new PB.PBString(".linkedTo")));
                
                // hasformat is 0 when the linked entry's ".format" parameter is empty, and 1
                // otherwise.
                if((bool) c__gf_empty.gf_empty(c__imdesktop.GetCurrentApplication().sqlca.getreportparameter((PB.PBString) this.is_report_id, ls_link + new PB.PBString(".format"))))
                {
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("hasformat"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_loop
                    })] = (PB.PBAny) new PB.PBInt(0);
                } else {
                    ((PB.PBDWObject) adw_list.Object)[new PB.PBString("hasformat"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                    {
                        ll_loop
                    })] = (PB.PBAny) new PB.PBInt(1);
                }
            } else {
                ((PB.PBDWObject) adw_list.Object)[new PB.PBString("protectrow"), new PB.PBUInt((ushort) 1), new PB.PBUnboundedLongArray(new PB.PBLong[1]
                {
                    ll_loop
                })] = (PB.PBAny) new PB.PBInt(1);
            }        
        }

        //恢复
        ((PB.Win.PBDragObject) adw_list).SetRedraw(new PB.PBBoolean(true));  
    }

    /// <summary>
    /// Opens w_format for one field of the current report, then refreshes the preview if the dialog
    /// reports a result. The dialog receives a c__st_param whose list_id is the report id and whose
    /// title is the field name. After OpenWithParm returns, the outcome is read back from the
    /// application's message.PowerObjectParm, not from the object passed in.
    /// </summary>
    public virtual void uf_format_field(PB.PBString as_field)
        {
            //格式
                var lst_param = (c__st_param) (object) ((PB.IPBSession) PB.Win.PBSession.CurrentSession).CreateInstance(typeof (c__st_param));
                var ls_list = PB.PBString.DefaultValue;
                
                // The dialog identifies the report by is_report_id, the same id uf_refresh_column
                // uses for its lookups.
                lst_param.list_id = this.is_report_id;
                lst_param.title = as_field;
                
                // The window is opened into the application-level w_format reference, so that
                // reference is shared through the application object.
                PB.Win.PBSystemFunctions.OpenWithParm<c__w_format>(ref c__imdesktop.GetCurrentApplication().w_format, (PB.PBPowerObject) lst_param);
                
                // If PowerObjectParm does not hold a valid object, the method returns without
                // touching the preview.
                if ((bool) !PB.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm))
                    return;

                // lst_param is replaced by the object the dialog passed back; only its list_id is
                // read from it.
                lst_param = (c__st_param) (object) (PB.PBPowerObject) (object) PB.PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
                ls_list = lst_param.list_id;

                // A non-empty list_id triggers uf_preview; an empty one leaves the preview as it
                // was.
                if ((bool) !c__gf_empty.gf_empty((PB.PBString) ls_list)) uf_preview();
                
                return;
        }
    
    /// <summary>
    /// Creates each of the 28 child controls by class name through CreateInstance, with this window
    /// as parent. It then registers them in the 1-based Control array in the same order. Adding a
    /// control means adding a CreateInstance line and an array entry, raising both the bound and
    /// the array length from 28, and adding a matching DestroyObject call in destroy.
    /// </summary>
    [PB.PBEventAttribute("create")]
    public override void create()
    {
        this.p_1 = (c__w_customization.c__p_1) (object) base.CreateInstance((PB.PBPowerObject) this, "c__p_1");
        this.cb_save_script = (c__w_customization.c__cb_save_script) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_save_script");
        this.st_scale_p = (c__w_customization.c__st_scale_p) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_scale_p");
        this.em_scale = (c__w_customization.c__em_scale) (object) base.CreateInstance((PB.PBPowerObject) this, "c__em_scale");
        this.st_scale = (c__w_customization.c__st_scale) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_scale");
        this.cb_save_control = (c__w_customization.c__cb_save_control) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_save_control");
        this.cbx_usesetting = (c__w_customization.c__cbx_usesetting) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cbx_usesetting");
        this.ddlb_orientation = (c__w_customization.c__ddlb_orientation) (object) base.CreateInstance((PB.PBPowerObject) this, "c__ddlb_orientation");
        this.st_orientation = (c__w_customization.c__st_orientation) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_orientation");
        this.ddlb_papersize = (c__w_customization.c__ddlb_papersize) (object) base.CreateInstance((PB.PBPowerObject) this, "c__ddlb_papersize");
        this.st_papersize = (c__w_customization.c__st_papersize) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_papersize");
        this.cb_printpreview = (c__w_customization.c__cb_printpreview) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_printpreview");
        this.st_zoom_p = (c__w_customization.c__st_zoom_p) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_zoom_p");
        this.em_zoom = (c__w_customization.c__em_zoom) (object) base.CreateInstance((PB.PBPowerObject) this, "c__em_zoom");
        this.st_zoom_custom = (c__w_customization.c__st_zoom_custom) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_zoom_custom");
        this.ddlb_zoom = (c__w_customization.c__ddlb_zoom) (object) base.CreateInstance((PB.PBPowerObject) this, "c__ddlb_zoom");
        this.st_zoom = (c__w_customization.c__st_zoom) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_zoom");
        this.cb_default = (c__w_customization.c__cb_default) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_default");
        // tab_template holds tabpage_columns and tabpage_progcols, which uf_refresh_column shows
        // or hides by part count.
        this.tab_template = (c__w_customization.c__tab_template) (object) base.CreateInstance((PB.PBPowerObject) this, "c__tab_template");
        this.cb_cancel = (c__w_customization.c__cb_cancel) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_cancel");
        this.cb_ok = (c__w_customization.c__cb_ok) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_ok");
        this.cb_basiccustomization = (c__w_customization.c__cb_basiccustomization) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cb_basiccustomization");
        this.cbx_isactive = (c__w_customization.c__cbx_isactive) (object) base.CreateInstance((PB.PBPowerObject) this, "c__cbx_isactive");
        this.st_selectedtemplate = (c__w_customization.c__st_selectedtemplate) (object) base.CreateInstance((PB.PBPowerObject) this, "c__st_selectedtemplate");
        this.gb_selectedtemplate = (c__w_customization.c__gb_selectedtemplate) (object) base.CreateInstance((PB.PBPowerObject) this, "c__gb_selectedtemplate");
        this.ln_underline = (c__w_customization.c__ln_underline) (object) base.CreateInstance((PB.PBPowerObject) this, "c__ln_underline");
        this.gb_preview = (c__w_customization.c__gb_preview) (object) base.CreateInstance((PB.PBPowerObject) this, "c__gb_preview");
        // dw_preview is created last and becomes element 28 of the Control array.
        this.dw_preview = (c__w_customization.c__dw_preview) (object) base.CreateInstance((PB.PBPowerObject) this, "c__dw_preview");
        ((PB.PBArray) this.Control).AssignFrom((PB.PBArray) new PB.PBBoundedArray(typeof (PB.Win.PBWindowObject), new PB.PBArray.ArrayBounds(new int[2] { 1, 28 }), (System.Array) new PB.Win.PBWindowObject[28]
        {
            (PB.Win.PBWindowObject) this.p_1,
            (PB.Win.PBWindowObject) this.cb_save_script,
            (PB.Win.PBWindowObject) this.st_scale_p,
            (PB.Win.PBWindowObject) this.em_scale,
            (PB.Win.PBWindowObject) this.st_scale,
            (PB.Win.PBWindowObject) this.cb_save_control,
            (PB.Win.PBWindowObject) this.cbx_usesetting,
            (PB.Win.PBWindowObject) this.ddlb_orientation,
            (PB.Win.PBWindowObject) this.st_orientation,
            (PB.Win.PBWindowObject) this.ddlb_papersize,
            (PB.Win.PBWindowObject) this.st_papersize,
            (PB.Win.PBWindowObject) this.cb_printpreview,
            (PB.Win.PBWindowObject) this.st_zoom_p,
            (PB.Win.PBWindowObject) this.em_zoom,
            (PB.Win.PBWindowObject) this.st_zoom_custom,
            (PB.Win.PBWindowObject) this.ddlb_zoom,
            (PB.Win.PBWindowObject) this.st_zoom,
            (PB.Win.PBWindowObject) this.cb_default,
            (PB.Win.PBWindowObject) this.tab_template,
            (PB.Win.PBWindowObject) this.cb_cancel,
            (PB.Win.PBWindowObject) this.cb_ok,
            (PB.Win.PBWindowObject) this.cb_basiccustomization,
            (PB.Win.PBWindowObject) this.cbx_isactive,
            (PB.Win.PBWindowObject) this.st_selectedtemplate,
            (PB.Win.PBWindowObject) this.gb_selectedtemplate,
            (PB.Win.PBWindowObject) this.ln_underline,
            (PB.Win.PBWindowObject) this.gb_preview,
            (PB.Win.PBWindowObject) this.dw_preview
        }));
    }

    /// <summary>
    /// Releases, in creation order, the same 28 controls that create built, with one DestroyObject
    /// call each. Any control added in create needs its own call here.
    /// </summary>
    [PB.PBEventAttribute("destroy")]
    public override void destroy()
    {
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.p_1);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_save_script);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_scale_p);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.em_scale);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_scale);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_save_control);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cbx_usesetting);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.ddlb_orientation);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_orientation);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.ddlb_papersize);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_papersize);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_printpreview);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_zoom_p);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.em_zoom);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_zoom_custom);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.ddlb_zoom);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_zoom);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_default);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.tab_template);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_cancel);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_ok);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cb_basiccustomization);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.cbx_isactive);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.st_selectedtemplate);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.gb_selectedtemplate);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.ln_underline);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.gb_preview);
        ((PB.IPBSession) PB.Win.PBSession.CurrentSession).DestroyObject((object) this.dw_preview);
    }
}
