/*
 * Finds transactions by serial or lot number for a chosen inventory item. open loads the item list
 * into dw_item, binds dw_txns to the application's transaction object and attaches itemlist to
 * dw_item's fullname drop-down. On Find, check_item moves itemlist to the chosen item,
 * generate_search_template builds the template and range, and load_transactions retrieves with
 * those window fields and reapplies txnfilter. get_filter_for_serial_numbers supplies the narrower
 * searchfilter, and the type drop-down joins searchfilter and txnfilter into the grid's filter.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.IO;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.DB.Dynamic;
using Sybase.PowerBuilder.DEM;
using Sybase.PowerBuilder.DEM.Win;
using Sybase.PowerBuilder.UO;
using System;
using System.Windows.Forms;
using imdesktop_call;

namespace imdesktop_call {
    using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

    [PBGroup("w_search_by_itemnumber", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
    [PBFieldInfoCollection(new object[] { "Width", 3227, typeof(PBInt), "Height", 2180, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Search by Serial/Lot number", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "MinBox", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
    public partial class c__w_search_by_itemnumber : PBWindow {
        // The controls are declared here and built in create; each nested class reaches the window
        // through Parent and a cast to this type.
        public c__ddlb_txn_type ddlb_txn_type;
        public c__dw_item dw_item;
        public c__sle_to sle_to;
        public c__sle_from sle_from;
        public c__st_3 st_3;
        public c__st_2 st_2;
        public c__st_1 st_1;
        public c__cb_find cb_find;
        public c__dw_txns dw_txns;
        public c__st_type st_type;
        public c__st_iteml st_iteml;
        public c__cb_close cb_close;
        public c__cb_view cb_view;
        
        [PBFunction("show_no_txns_messages", new string[] {}, PBModifier.None, PBFunctionType.Function)]
        public virtual void show_no_txns_messages() {
            // Shared by the Find button and the type drop-down, so both report an empty result
            // with the same text.
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Information"), new PBString("There are no transactions with entered Serial/Lot numbers"));
        }
        
        [PBFunction("load_transactions", new string[] {}, PBModifier.None, PBFunctionType.Function)]
        public virtual PBInt load_transactions() {
            // PowerBuilder: Local Variables
            PBInt rc = PBInt.DefaultValue;  // Declare rc as PBInt

            // The item list's current row, which check_item sets through ScrollToRow, supplies the
            // listid passed to the retrieval.
            itemposition = (PBInt)itemlist.GetRow();  // Assignment
            itemlistid = (PBString)(PBAny)(itemlist.GetItemString(itemposition.Value, new PBString("listid")));  // Assignment
            // The filter is cleared before Retrieve so the new rows start unfiltered, and then
            // only txnfilter is reapplied; the Find button lays the serial filter on top
            // afterwards.
            dw_txns.SetFilter(new PBString(""));  // Method Call with Args
            dw_txns.Filter();  // Method Call
            // The six retrieval arguments, in order, are itemnumbertemplate, itemlistid,
            // betweenfrom, betweento, startnum and lennum, and the data object's argument list has
            // to keep that order. rc is the row count, or -1 on failure.
            rc = (PBInt)dw_txns.Retrieve((PBAny)itemnumbertemplate, new PBAny[] {(PBAny)itemlistid, (PBAny)betweenfrom, (PBAny)betweento, (PBAny)startnum, (PBAny)lennum});  // Assignment
            // An empty txnfilter, as with All selected, leaves every retrieved row visible.
            dw_txns.SetFilter(txnfilter);  // Method Call with Args
            dw_txns.Filter();  // Method Call

            return rc;  // Return
        }
        
        [PBFunction("get_filter_for_serial_numbers", new string[] {}, PBModifier.None, PBFunctionType.Function)]
        public virtual PBString get_filter_for_serial_numbers() {
            // PowerBuilder: Local Variables
            PBString searchfilter = PBString.DefaultValue;  // Declare searchfilter as PBString
            // The local searchfilter hides the window field of the same name, so this function
            // only returns the text; the Find button stores it in the field.
            PBString txt = PBString.DefaultValue;  // Declare txt as PBString

            // With no To value, the From text is matched as one entry of a comma-and-space list:
            // AB12 matches 'AB12', 'AB12, X9', 'X1, AB12, X9' and 'X1, AB12', but not 'AB123'.
            if (c__gf_empty.gf_empty(sle_to.Text).Value) {  // If
                txt = (PBString)(PBAny)(sle_from.Text);  // Assignment
                searchfilter = new PBString(" ( (itemnumber like '") + txt + new PBString("') or (itemnumber like '") + txt + new PBString(", %') or (itemnumber like '%, ") + txt + new PBString(", %') ") + new PBString("or (itemnumber like '%, ") + txt + new PBString("') ) ");  // Assignment
            } else if ((bool)PBSystemFunctions.IsNumber(sle_from.Text).Value & (bool)PBSystemFunctions.IsNumber(sle_to.Text).Value) {  // ElseIf
                searchfilter = new PBString("");  // Assignment
            } else {  // Else
                searchfilter = new PBString("");  // Assignment
            }
            // Upper-casing the expression also upper-cases the searched text, which matches the
            // upper-cased template that Find builds.
            searchfilter = PBSystemFunctions.Upper(searchfilter);  // Assignment

            return searchfilter;  // Return
        }
        
        [PBFunction("generate_search_template", new string[] {}, PBModifier.None, PBFunctionType.Function)]
        public virtual PBString generate_search_template() {
            // PowerBuilder: Local Variables
            PBString template = PBString.DefaultValue;  // Declare template as PBString
            PBString delimiter = PBString.DefaultValue;  // Declare delimiter as PBString
            PBInt ilen = PBInt.DefaultValue;  // Declare ilen as PBInt
            PBString s1 = PBString.DefaultValue;  // Declare s1 as PBString
            PBString s2 = PBString.DefaultValue;  // Declare s2 as PBString
            PBInt i = PBInt.DefaultValue;  // Declare i as PBInt

            // The four range fields are reset first, so a template search never reuses a range
            // from an earlier Find.
            template = new PBString("");  // Assignment
            betweenfrom = (PBLong)(PBAny)(new PBInt(0));  // Assignment
            betweento = (PBLong)(PBAny)(new PBInt(0));  // Assignment
            startnum = new PBInt(0);  // Assignment
            lennum = new PBInt(0);  // Assignment
            // When both ends are whole numbers, the search is a numeric range only and the
            // template stays empty; From 100 and To 250 give betweenfrom 100 and betweento 250.
            if ((bool)PBSystemFunctions.IsNumber(sle_from.Text).Value & (bool)PBSystemFunctions.IsNumber(sle_to.Text).Value) {  // If
                betweenfrom = (PBLong)(PBAny)(PBSystemFunctions.Long((PBAny)sle_from.Text));  // Assignment
                betweento = (PBLong)(PBAny)(PBSystemFunctions.Long((PBAny)sle_to.Text));  // Assignment
                template = new PBString("");  // Assignment
            } else {  // Else
                // ilen, the longer of the two lengths, bounds the loop so a longer To value is
                // still walked to its end.
                ilen = (PBInt)(PBAny)(PBSystemFunctions.Max((PBDouble)(PBAny)(PBSystemFunctions.Len(sle_from.Text)), (PBDouble)(PBAny)(PBSystemFunctions.Len(sle_to.Text))));  // Assignment
                template = new PBString("");  // Assignment
                s1 = new PBString("");  // Assignment
                s2 = new PBString("");  // Assignment
                // The first character pair always becomes a bracket range, so position 1 is never
                // part of the numeric tail; From AB100 and To AC199 start the template with [A-A].
                template = template + new PBString("[") + PBSystemFunctions.Mid(sle_from.Text, new PBInt(1), new PBInt(1)) + new PBString("-") + PBSystemFunctions.Mid(sle_to.Text, new PBInt(1), new PBInt(1)) + new PBString("]");  // Assignment
                i = new PBInt(2);  // Assignment
                while (i <= ilen) {  // While
                    // s2 and s1 are the From and To suffixes starting at position i; passing each
                    // full length as the count is enough to reach the end of each string.
                    s2 = PBSystemFunctions.Mid(sle_from.Text, i, PBSystemFunctions.Len(sle_from.Text));  // Assignment
                    s1 = PBSystemFunctions.Mid(sle_to.Text, i, PBSystemFunctions.Len(sle_to.Text));  // Assignment
                    // The first position where both suffixes are numbers ends the scan. For AB100
                    // and AC199, i = 3 gives betweenfrom 100, betweento 199, startnum 3 and lennum
                    // 3, and leaves the template [A-A][B-C].
                    if ((bool)PBSystemFunctions.IsNumber(s2).Value & (bool)PBSystemFunctions.IsNumber(s1).Value) {  // If
                        betweenfrom = (PBLong)(PBAny)(PBSystemFunctions.Long((PBAny)s2));  // Assignment
                        betweento = (PBLong)(PBAny)(PBSystemFunctions.Long((PBAny)s1));  // Assignment
                        startnum = i;  // Assignment
                        lennum = (PBInt)(PBAny)(PBSystemFunctions.Max((PBDouble)(PBAny)(PBSystemFunctions.Len(s2)), (PBDouble)(PBAny)(PBSystemFunctions.Len(s1))));  // Assignment
                        break;
                    }
                    delimiter = PBSystemFunctions.Mid(sle_from.Text, i, new PBInt(1));  // Assignment
                    // When gf_empty reports the From character empty, as past the end of a shorter
                    // From value, a is used as the lower bound of that bracket.
                    if ((bool)c__gf_empty.gf_empty(delimiter).Value) {  // If
                        delimiter = new PBString("a");  // Assignment
                    }
                    // Each non-numeric position adds one bracket pair built from the From and To
                    // characters at i.
                    template = template + new PBString("[") + delimiter + new PBString("-") + PBSystemFunctions.Mid(sle_to.Text, i, new PBInt(1)) + new PBString("]");  // Assignment
                    i += new PBInt(1);
                }
            }
            // Upper-casing also turns a substituted a into A.
            template = PBSystemFunctions.Upper(template);  // Assignment

            return template;  // Return
        }
        
        [PBFunction("generate_sql_select", new string[] {}, PBModifier.None, PBFunctionType.Function)]
        public virtual PBString generate_sql_select() {
            // PowerBuilder: Local Variables
            PBString sqlsyntax = PBString.DefaultValue;  // Declare sqlsyntax as PBString

            return sqlsyntax;  // Return
        }
        
        [PBFunction("check_item", new string[] {}, PBModifier.None, PBFunctionType.Function)]
        public virtual PBBoolean check_item() {
            // PowerBuilder: Local Variables
            PBString listid = PBString.DefaultValue;  // Declare listid as PBString
            PBString fullitemname = PBString.DefaultValue;  // Declare fullitemname as PBString
            PBString tmp = PBString.DefaultValue;  // Declare tmp as PBString
            PBInt rc = PBInt.DefaultValue;  // Declare rc as PBInt

            tmp = dw_item.GetText();  // Assignment
            // An empty edit means no item was chosen, and the check passes, so Find can search
            // without an item; a non-empty text is used as a listid in the query.
            if (!((bool)c__gf_empty.gf_empty(tmp).Value)) {  // If
                listid = tmp;  // Assignment
                IPBValue[] selected = new IPBValue[] { fullitemname };
                // The listid is bound as a parameter, and the full name is read back through the
                // selected array.
                DBStatement statement = new DBStatement(new DBStatement(new string[] { "select fullname     from inventorydetails    where listid = ", " " }, new IPBValue[] { listid }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[] { listid }, selected, new PBDataType[] { PBDataType.String }, c__imdesktop.GetCurrentApplication().sqlca);  // Select
                fullitemname = (PBString)selected[0];  // Assignment
            } else {  // Else
                return new PBBoolean(true);
            }
            if (c__gf_empty.gf_empty(fullitemname).Value) {  // If
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Item ") + dw_item.GetText() + new PBString(" is not found"));  // System Function
                return new PBBoolean(false);
            }
            // The item must also be in itemlist. ScrollToRow makes the found row current there,
            // and load_transactions reads its listid from that row.
            rc = (PBInt)(PBAny)(itemlist.Find(new PBString("listid = \'") + listid + new PBString("\'"), new PBInt(1), itemlist.RowCount()));  // Assignment
            if (rc.Value > 0) {  // If
                rc = (PBInt)(PBAny)(itemlist.ScrollToRow(rc));  // Assignment
                return new PBBoolean(true);
            } else {  // Else
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("Item ") + fullitemname + new PBString(" is not found in the list"));  // System Function
                return new PBBoolean(false);
            }
        }
        
        [PBEvent("create")]
        public override void create() {
            // The controls are created in a fixed order, and the same thirteen fill Control at
            // indexes 1 to 13; destroy releases them in that same order.
            ddlb_txn_type = (c__ddlb_txn_type)CreateInstance((PBPowerObject)this, "c__ddlb_txn_type");  // Assignment
            dw_item = (c__dw_item)CreateInstance((PBPowerObject)this, "c__dw_item");  // Assignment
            sle_to = (c__sle_to)CreateInstance((PBPowerObject)this, "c__sle_to");  // Assignment
            sle_from = (c__sle_from)CreateInstance((PBPowerObject)this, "c__sle_from");  // Assignment
            st_3 = (c__st_3)CreateInstance((PBPowerObject)this, "c__st_3");  // Assignment
            st_2 = (c__st_2)CreateInstance((PBPowerObject)this, "c__st_2");  // Assignment
            st_1 = (c__st_1)CreateInstance((PBPowerObject)this, "c__st_1");  // Assignment
            cb_find = (c__cb_find)CreateInstance((PBPowerObject)this, "c__cb_find");  // Assignment
            dw_txns = (c__dw_txns)CreateInstance((PBPowerObject)this, "c__dw_txns");  // Assignment
            st_type = (c__st_type)CreateInstance((PBPowerObject)this, "c__st_type");  // Assignment
            st_iteml = (c__st_iteml)CreateInstance((PBPowerObject)this, "c__st_iteml");  // Assignment
            cb_close = (c__cb_close)CreateInstance((PBPowerObject)this, "c__cb_close");  // Assignment
            cb_view = (c__cb_view)CreateInstance((PBPowerObject)this, "c__cb_view");  // Assignment
            Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {1, 13}), new PBDragObject[] {ddlb_txn_type, dw_item, sle_to, sle_from, st_3, st_2, st_1, cb_find, dw_txns, st_type, st_iteml, cb_close, cb_view}));  // Method Call with Args
        }
        
        [PBEvent("destroy")]
        public override void destroy() {
            ((IPBSession)PBSession.CurrentSession).DestroyObject(ddlb_txn_type);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(dw_item);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(sle_to);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(sle_from);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(st_3);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(st_2);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(st_1);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_find);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(dw_txns);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(st_type);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(st_iteml);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_close);  // Method Call with Args
            ((IPBSession)PBSession.CurrentSession).DestroyObject(cb_view);  // Method Call with Args
        }
        
        [PBEvent("open")]
        [PBEventToken(PBEventTokens.open)]
        public override PBLong open() {
            // PowerBuilder: Local Variables
            PBString ls_path = new PBString("main.ico");

            // The icon is loaded from main.ico in the running executable's directory, replacing
            // the initial value main.ico.
            ls_path = new PBString(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)) + new PBString("\\main.ico");  // Assignment
            Icon = ls_path;  // Assignment
            // Redraw is off while dw_item retrieves its item list through sqlca and then back on,
            // so the picker paints once.
            dw_item.SetRedraw(new PBBoolean(false));  // Method Call with Args
            dw_item.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);  // Method Call with Args
            dw_item.Retrieve();  // Method Call
            dw_item.SetRedraw(new PBBoolean(true));  // Method Call with Args
            // dw_txns is only bound to sqlca here; its rows come later from load_transactions.
            dw_txns.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);  // Method Call with Args
            // Selecting entry 1, All, makes the drop-down show the unfiltered choice, which
            // matches txnfilter's initial value.
            ddlb_txn_type.SelectItem(new PBInt(1));  // Method Call with Args
            // GetChild replaces itemlist with the child DataWindow behind the fullname column. Any
            // return other than 1 is reported with a stop-sign message, and check_item and
            // load_transactions then have no attached list.
            if (dw_item.GetChild<PBDataWindowChild>(new PBString("fullname"), ref itemlist).Value != 1) {  // If
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot initialize DropDownListBox for Items"), new PBIconValue(PBIcon.StopSign));  // System Function
            }
            return new PBLong(0);
        }
        
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.lbuttonclk)]
        public override PBLong clicked(PBULong flags, PBInt xpos, PBInt ypos) {
            // A click on the window background fills an empty To box with the From value and
            // enables it, so the range starts as a single value that the user can widen.
            if (sle_from.Text != new PBString("")) {  // If
                sle_to.Enabled = (PBBoolean)(PBAny)(new PBBoolean(true));  // Assignment
                if (sle_to.Text == new PBString("")) {  // If
                    sle_to.Text = sle_from.Text;  // Assignment
                }
            }

            return new PBLong(0);
        }
        
        // Pattern or value passed as the first retrieval argument; the Find button sets it,
        // upper-cases it and, with a serial setting on, wraps it in %.
        [PBVariable(VariableTypeKind.Instance, "itemnumbertemplate", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBString itemnumbertemplate = PBString.DefaultValue;
        
        // listid of itemlist's current row, read in load_transactions and passed as the second
        // retrieval argument.
        [PBVariable(VariableTypeKind.Instance, "itemlistid", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBString itemlistid = PBString.DefaultValue;
        
        // Type filter: empty for All, or type = 'label' for a single transaction type. The type
        // drop-down sets it, and it is reapplied after each retrieval.
        [PBVariable(VariableTypeKind.Instance, "txnfilter", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBString txnfilter = PBString.DefaultValue;
        
        // Serial filter from get_filter_for_serial_numbers, stored by Find only when non-empty and
        // joined with txnfilter by the type drop-down.
        [PBVariable(VariableTypeKind.Instance, "searchfilter", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBString searchfilter = PBString.DefaultValue;
        
        // Row number of the current item in itemlist, as read by load_transactions.
        [PBVariable(VariableTypeKind.Instance, "itemposition", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBInt itemposition = PBInt.DefaultValue;
        
        // startnum and lennum give the 1-based position and the length of the numeric tail found
        // by generate_search_template, such as 3 and 3 for AB100 to AC199; both are 0 when no tail
        // is used.
        [PBVariable(VariableTypeKind.Instance, "startnum", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBInt startnum = PBInt.DefaultValue;
        
        [PBVariable(VariableTypeKind.Instance, "lennum", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBInt lennum = PBInt.DefaultValue;
        
        // betweenfrom and betweento bound the numeric range passed to the retrieval; both are 0
        // when no range applies.
        [PBVariable(VariableTypeKind.Instance, "betweenfrom", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBLong betweenfrom = PBLong.DefaultValue;
        
        [PBVariable(VariableTypeKind.Instance, "betweento", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBLong betweento = PBLong.DefaultValue;
        
        // Starts as a fresh instance and is replaced in open by the drop-down child of dw_item's
        // fullname column; check_item and load_transactions rely on it being attached.
        [PBVariable(VariableTypeKind.Instance, "itemlist", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBDataWindowChild itemlist = (PBDataWindowChild)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(PBDataWindowChild));
        
        // Set on each Find to whether either serial/lot setting function returns 1, and read again
        // after the retrieval to decide on the serial filter.
        [PBVariable(VariableTypeKind.Instance, "isserialnumbersenabled", null, "w_search_by_itemnumber", /* constantValue = */ null, null, PBModifier.None, "")]
        public PBBoolean isserialnumbersenabled = PBBoolean.DefaultValue;
        
        public c__w_search_by_itemnumber() {
            _init();
        }
    }
}
