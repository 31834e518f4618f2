/*
 * Builds and tears down a PowerBuilder window for editing one user's record and permissions, and
 * handles its open and close-query events. The create event makes 32 child controls (check boxes,
 * single-line edits, static texts, two command buttons, a group box and a DataWindow) and
 * registers them in the window's Control array; destroy hands the same 32 objects back to the
 * session. The open event sets the window icon from the executable's folder and then runs
 * ue_postopen. Closing goes through closequery, which checks the ib_close flag and otherwise
 * queues ue_close. The constructor puts every instance variable at its default before calling
 * _init.
 */
using System.IO;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

public partial class c__w_edit_user_manager : PBWindow
{
    // Event - create
    [PBEvent("create")]
    public override void create()
    {
        // Each child control is created through CreateInstance with this window as parent and its
        // nested class name as a string, then cast to that nested type. Any control added here
        // must also appear in the Control array below and in the destroy event. If only some of
        // those places are changed, the window's Control array and the session's object list stop
        // matching.
        this.cbx_switch_sites = (c__w_edit_user_manager.c__cbx_switch_sites)this.CreateInstance(this, "c__cbx_switch_sites");
        this.cbx_quick_transfers = (c__w_edit_user_manager.c__cbx_quick_transfers)this.CreateInstance(this, "c__cbx_quick_transfers");
        this.cbx_settings = (c__w_edit_user_manager.c__cbx_settings)this.CreateInstance(this, "c__cbx_settings");
        this.cbx_reports = (c__w_edit_user_manager.c__cbx_reports)this.CreateInstance(this, "c__cbx_reports");
        this.cbx_admin = (c__w_edit_user_manager.c__cbx_admin)this.CreateInstance(this, "c__cbx_admin");
        this.cbx_credit_memos_etc = (c__w_edit_user_manager.c__cbx_credit_memos_etc)this.CreateInstance(this, "c__cbx_credit_memos_etc");
        // Static texts such as st_filter_customers, st_inv, st_payments and st_rep are created in
        // the same sequence as the check boxes. Their place in this sequence sets their place in
        // the Control array.
        this.st_filter_customers = (c__w_edit_user_manager.c__st_filter_customers)this.CreateInstance(this, "c__st_filter_customers");
        this.cbx_filter_customers = (c__w_edit_user_manager.c__cbx_filter_customers)this.CreateInstance(this, "c__cbx_filter_customers");
        this.st_inv = (c__w_edit_user_manager.c__st_inv)this.CreateInstance(this, "c__st_inv");
        this.cbx_usual_transfers = (c__w_edit_user_manager.c__cbx_usual_transfers)this.CreateInstance(this, "c__cbx_usual_transfers");
        this.st_payments = (c__w_edit_user_manager.c__st_payments)this.CreateInstance(this, "c__st_payments");
        this.cbx_edit_price = (c__w_edit_user_manager.c__cbx_edit_price)this.CreateInstance(this, "c__cbx_edit_price");
        this.cbx_sales_orders = (c__w_edit_user_manager.c__cbx_sales_orders)this.CreateInstance(this, "c__cbx_sales_orders");
        this.st_rep = (c__w_edit_user_manager.c__st_rep)this.CreateInstance(this, "c__st_rep");
        this.cbx_invoices = (c__w_edit_user_manager.c__cbx_invoices)this.CreateInstance(this, "c__cbx_invoices");
        this.cbx_credit_limit = (c__w_edit_user_manager.c__cbx_credit_limit)this.CreateInstance(this, "c__cbx_credit_limit");
        this.cbx_sales = (c__w_edit_user_manager.c__cbx_sales)this.CreateInstance(this, "c__cbx_sales");
        this.cbx_psw = (c__w_edit_user_manager.c__cbx_psw)this.CreateInstance(this, "c__cbx_psw");
        this.sle_password = (c__w_edit_user_manager.c__sle_password)this.CreateInstance(this, "c__sle_password");
        this.st_3 = (c__w_edit_user_manager.c__st_3)this.CreateInstance(this, "c__st_3");
        this.cbx_inv_count = (c__w_edit_user_manager.c__cbx_inv_count)this.CreateInstance(this, "c__cbx_inv_count");
        this.cbx_edit_bar = (c__w_edit_user_manager.c__cbx_edit_bar)this.CreateInstance(this, "c__cbx_edit_bar");
        this.cbx_show_cost = (c__w_edit_user_manager.c__cbx_show_cost)this.CreateInstance(this, "c__cbx_show_cost");
        this.cbx_rec_po = (c__w_edit_user_manager.c__cbx_rec_po)this.CreateInstance(this, "c__cbx_rec_po");
        this.sle_login = (c__w_edit_user_manager.c__sle_login)this.CreateInstance(this, "c__sle_login");
        this.sle_name = (c__w_edit_user_manager.c__sle_name)this.CreateInstance(this, "c__sle_name");
        this.st_2 = (c__w_edit_user_manager.c__st_2)this.CreateInstance(this, "c__st_2");
        this.st_1 = (c__w_edit_user_manager.c__st_1)this.CreateInstance(this, "c__st_1");
        this.cb_close = (c__w_edit_user_manager.c__cb_close)this.CreateInstance(this, "c__cb_close");
        this.cb_save = (c__w_edit_user_manager.c__cb_save)this.CreateInstance(this, "c__cb_save");
        // gb_permissions is a group box. It is created near the end, after the check boxes it sits
        // around on screen.
        this.gb_permissions = (c__w_edit_user_manager.c__gb_permissions)this.CreateInstance(this, "c__gb_permissions");
        // dw_sales_rep is the only DataWindow control on the window. It is the last control
        // created and fills the last slot, 32, of the Control array.
        this.dw_sales_rep = (c__w_edit_user_manager.c__dw_sales_rep)this.CreateInstance(this, "c__dw_sales_rep");
        // The Control array is a bounded PowerBuilder array indexed from 1 to 32, holding the
        // controls in creation order. The upper bound must equal the number of objects in the
        // initializer. With the current 32 controls, cbx_switch_sites is Control[1] and
        // dw_sales_rep is Control[32]. Adding a 33rd control means raising the bound to 33 as well
        // as listing it here.
        this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 32 }), new PBDragObject[] {
                                                                                                                                               this.cbx_switch_sites,
                                                                                                                                               this.cbx_quick_transfers,
                                                                                                                                               this.cbx_settings,
                                                                                                                                               this.cbx_reports,
                                                                                                                                               this.cbx_admin,
                                                                                                                                               this.cbx_credit_memos_etc,
                                                                                                                                               this.st_filter_customers,
                                                                                                                                               this.cbx_filter_customers,
                                                                                                                                               this.st_inv,
                                                                                                                                               this.cbx_usual_transfers,
                                                                                                                                               this.st_payments,
                                                                                                                                               this.cbx_edit_price,
                                                                                                                                               this.cbx_sales_orders,
                                                                                                                                               this.st_rep,
                                                                                                                                               this.cbx_invoices,
                                                                                                                                               this.cbx_credit_limit,
                                                                                                                                               this.cbx_sales,
                                                                                                                                               this.cbx_psw,
                                                                                                                                               this.sle_password,
                                                                                                                                               this.st_3,
                                                                                                                                               this.cbx_inv_count,
                                                                                                                                               this.cbx_edit_bar,
                                                                                                                                               this.cbx_show_cost,
                                                                                                                                               this.cbx_rec_po,
                                                                                                                                               this.sle_login,
                                                                                                                                               this.sle_name,
                                                                                                                                               this.st_2,
                                                                                                                                               this.st_1,
                                                                                                                                               this.cb_close,
                                                                                                                                               this.cb_save,
                                                                                                                                               this.gb_permissions,
                                                                                                                                               this.dw_sales_rep}));
    }

    // Event - destroy
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_switch_sites);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_quick_transfers);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_settings);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_reports);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_admin);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_credit_memos_etc);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_filter_customers);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_filter_customers);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_inv);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_usual_transfers);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_payments);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_edit_price);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_sales_orders);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_rep);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_invoices);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_credit_limit);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_sales);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_psw);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.sle_password);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_3);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_inv_count);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_edit_bar);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_show_cost);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_rec_po);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.sle_login);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.sle_name);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_2);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_1);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_close);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cb_save);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.gb_permissions);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.dw_sales_rep);
    }

    // Event - open
    [PBEventToken(PBEventTokens.pbm_open)]
    [PBEvent("open")]
    public override PBLong open()
    {
        // The literal "main.ico" is only a starting value. It is replaced a few lines down by a
        // full path built from the executable's folder.
        PBString ls_path = new PBString("main.ico");
        PBLong li_upperPos = PBLong.DefaultValue;

        // Path.GetDirectoryName drops the file name from the running executable's full path, and
        // "\main.ico" is appended. For example, an executable at ...\bin\app.exe gives
        // ...\bin\main.ico. The icon is therefore looked up next to the program, not in the
        // current working directory.
        ls_path = Path.GetDirectoryName(Application.ExecutablePath) + "\\main.ico";

        // Assigning the built path to Icon sets the window icon from that file before the
        // post-open work runs.
        this.Icon = ls_path;

        // ue_postopen is called directly, not posted. It runs to completion inside the open event,
        // before open returns its value.
        this.ue_postopen();

        // Returning 0 from open lets the normal open processing go on.
        return (PBLong)(int)0;
    }

    // Event - closequery
    [PBEventToken(PBEventTokens.pbm_closequery)]
    [PBEvent("closequery")]
    public override PBLong closequery()
    {
        // li_row is declared and given its default value. Nothing in this event reads it.
        PBLong li_row = PBLong.DefaultValue;

        // When ib_close is true, the event returns 0, which in PowerBuilder lets the window close.
        // The constructor starts ib_close as false. So the first close request takes the else
        // branch unless the flag has been set to true before the request arrives.
        if (this.ib_close == true)
            return (PBLong)(int)0;
        else
        {
            // PostMethod queues ue_close with no arguments. It runs after this closequery event
            // has finished, not during it.
            PBSession.CurrentSession.PostMethod(this, "ue_close", new PBArgument[0]);
            // Returning 1 from closequery cancels this close attempt. The window stays open, and
            // ue_close then runs from the queue.
            return (PBLong)(int)1;
        }
    }

    #region Ancestor Script

    /// <summary>
    /// Calls uf_refresh on a c__w_user_manager object by dynamic dispatch and passes a string by
    /// reference. Any change the callee makes to that string is written back to the caller's
    /// variable. The value uf_refresh returns is passed back untouched as a PBAny.
    /// </summary>
    private PBAny c__w_user_manager_uf_refresh__refSybase_PowerBuilder_PBString(c__w_user_manager this__object, ref PBString temp_arg_name_0)
    {
        PBAny invoke__result__;
        // The argument array wraps temp_arg_name_0 with ParameterStyle.Ref, so the dynamic call
        // can replace its value.
        PBArgument[] args__ = new PBArgument[] { new PBArgument(temp_arg_name_0, ParameterStyle.Ref) };
        // InvokeDynamic runs in the target object's own session and finds uf_refresh by name at
        // run time. args__ is passed by ref because the call may change the array's entries.
        invoke__result__ = PBMethod.InvokeDynamic(this__object.Session, this__object, "uf_refresh", ref args__);
        // The string is copied back only while the first argument still has Ref style. If the
        // style has changed during the call, temp_arg_name_0 keeps the value it had before the
        // call.
        if (args__[0].Style == ParameterStyle.Ref)
            temp_arg_name_0 = (PBString)args__[0].Value;
        // The result is returned as the PBAny that InvokeDynamic produced, with no conversion
        // here.
        return invoke__result__;
    }

    #endregion

    // Constructor
    public c__w_edit_user_manager()
    {
        // The string fields for the list id, name, login, password and sales rep start at
        // PBString.DefaultValue.
        this.is_list_id = PBString.DefaultValue;
        this.is_name = PBString.DefaultValue;
        this.is_login = PBString.DefaultValue;
        this.is_password = PBString.DefaultValue;
        // Every permission flag starts false. This covers both the ib_ set and the separate
        // ib_new_ set that begins at ib_new_credit_limit.
        this.ib_rec_po = (PBBoolean)false;
        this.ib_show_cost = (PBBoolean)false;
        this.ib_edit_bar = (PBBoolean)false;
        this.ib_inv_count = (PBBoolean)false;
        this.ib_sales = (PBBoolean)false;
        this.ib_credit_limit = (PBBoolean)false;
        this.ib_edit_price = (PBBoolean)false;
        this.ib_sales_order = (PBBoolean)false;
        this.ib_invoice = (PBBoolean)false;
        this.ib_credit_memo_etc = (PBBoolean)false;
        this.ib_usual_transfer = (PBBoolean)false;
        this.ib_quick_transfer = (PBBoolean)false;
        this.ib_filter_customers = (PBBoolean)false;
        this.ib_switch_sites = (PBBoolean)false;
        this.ib_admin = (PBBoolean)false;
        this.ib_reports = (PBBoolean)false;
        this.ib_settings = (PBBoolean)false;
        // The ib_new_ flags are a second set of flags kept apart from the ib_ flags above. They
        // cover credit limit, edit price, inventory count, receive PO, sales order, invoice,
        // credit memo, customer filtering and site switching. Some ib_ flags have no ib_new_
        // partner, for example show cost, edit bar and admin.
        this.ib_new_credit_limit = (PBBoolean)false;
        this.ib_new_edit_price = (PBBoolean)false;
        this.ib_new_inv_count = (PBBoolean)false;
        this.ib_new_rec_po = (PBBoolean)false;
        this.ib_new_sales_order = (PBBoolean)false;
        this.ib_new_invoice = (PBBoolean)false;
        this.ib_new_credit_memo_etc = (PBBoolean)false;
        this.ib_new_filter_customers = (PBBoolean)false;
        this.ib_new_switch_sites = (PBBoolean)false;
        this.is_sales_rep = PBString.DefaultValue;
        // ii_row_count starts at PBInt.DefaultValue.
        this.ii_row_count = PBInt.DefaultValue;
        // ib_perform_save starts false.
        this.ib_perform_save = (PBBoolean)false;
        // ib_close must start false, because closequery reads it to decide between closing at once
        // and posting ue_close.
        this.ib_close = (PBBoolean)false;
        // _init is called last, after every instance variable has been given its starting value.
        _init();
    }
}
