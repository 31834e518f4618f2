/*
 * Implements the item picker at the top of the search window: a DataWindow whose fullname column
 * is a drop-down backed by the window's itemlist. When that column changes, the entered value is
 * first looked up as a listid in itemlist. If it is not there, it is treated as the start of a
 * full name and checked against InventoryDetails rows of inventory part or assembly type, with an
 * error shown when nothing matches. The handler only warns and always returns 0, so the entered
 * value is accepted either way.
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

namespace imdesktop_call {
    using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

    public partial class c__w_search_by_itemnumber {
        
        [PBFieldInfoCollection(new object[] { "X", 197, typeof(PBInt), "Y", 76, typeof(PBInt), "Width", 1632, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_item_list", typeof(PBString) })]
        public class c__dw_item : PBDataWindow {
            
            [PBEvent("itemchanged")]
            [PBEventToken(PBEventTokens.itemchanged)]
            public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data) {
                // PowerBuilder: Local Variables
                PBInt rc = PBInt.DefaultValue;  // Declare rc as PBInt
                PBInt find_row = PBInt.DefaultValue;  // Declare find_row as PBInt
                PBString usr_input = PBString.DefaultValue;  // Declare usr_input as PBString
                PBString searchtemplate = PBString.DefaultValue;  // Declare searchtemplate as PBString

                // IsValid stops the check while itemlist is not yet usable, because open attaches
                // it through GetChild only after this DataWindow has retrieved; changes to other
                // columns skip the check.
                if ((PBString)((PBExtObject)dwo)[new PBString("name"), PBBoolean.True] == new PBString("fullname") & PBSystemFunctions.IsValid((PBPowerObject)((c__w_search_by_itemnumber)Parent).itemlist)) {  // If
                    searchtemplate = (PBString)(PBAny)(data + new PBString("%"));  // Assignment
                    rc = (PBInt)(PBAny)(((c__w_search_by_itemnumber)Parent).itemlist.RowCount());  // Assignment
                    // An empty item list gives rc 0 and skips the lookup, so no message appears.
                    if (rc.Value > 0) {  // If
                        // Find searches rows 1 through rc and returns 0 when no row has that
                        // listid; only that case reaches the database query.
                        find_row = (PBInt)(PBAny)(((c__w_search_by_itemnumber)Parent).itemlist.Find(new PBString("listid = \'") + data + new PBString("\'"), new PBInt(1), rc));  // Assignment
                        if (find_row.Value == 0) {  // If
                            IPBValue[] selected = new IPBValue[] { usr_input };
                            // The entered text with a trailing % is bound as the LIKE argument, so
                            // Wid matches any full name starting with Wid. first keeps the result
                            // to one ListID, and isnull turns a null ListID into an empty string.
                            DBStatement statement = new DBStatement(new DBStatement(new string[] { "select first isnull (ListID,'')    from InventoryDetails    where (ItemType ='InventoryPart' or ItemType ='InventoryAssembly')and FullName like ", " " }, new IPBValue[] { searchtemplate }), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                            PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, statement, new IPBValue[] { searchtemplate }, selected, new PBDataType[] { PBDataType.String }, c__imdesktop.GetCurrentApplication().sqlca);  // Select
                            usr_input = (PBString)selected[0];  // Assignment
                            if (c__gf_empty.gf_empty(usr_input).Value) {  // If
                                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Item ") + data + new PBString(" is not found"));  // System Function
                            }
                        }
                    }
                }

                return new PBLong(0);
            }
            
            private void _init() {
                X = new PBInt(197);  // Assignment
                Y = new PBInt(76);  // Assignment
                Width = new PBInt(1632);  // Assignment
                Height = new PBInt(92);  // Assignment
                TabOrder = new PBInt(10);  // Assignment
                Title = new PBString("none");  // Assignment
                DataObject = new PBString("d_item_list");  // Assignment
                BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);  // Assignment
                ItemChangedEvent += new PBM_EventHandler_dwn_ldws(itemchanged);
                OnInitialUpdate();
            }
            public c__dw_item() {
                _init();
            }
        }
    }
}
