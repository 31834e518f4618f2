/*
 * Builds a settings panel for inventory adjustments: a manager-approval checkbox and a default
 * adjustment account chosen from a drop-down that opens a hidden account list. The constructor
 * event loads both values from Config, looks up the account name by its ListID, and fills the
 * controls. Focusing the drop-down shows the list with the current account highlighted. A click on
 * a row stores that row's listid, puts its name in the drop-down and hides the list again. uf_save
 * writes back only the values that differ from what was loaded, and rolls back and returns false
 * if an update fails.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;

[Sybase.PowerBuilder.PBGroupAttribute("uo_inventory_adjustement_settings", PBGroupType.Visual, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {
    "Width", 1691, typeof(Sybase.PowerBuilder.PBInt), 
    "Height", 1124, typeof(Sybase.PowerBuilder.PBInt), 
    "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), 
    "Text", "none", typeof(Sybase.PowerBuilder.PBString), 
    "TabTextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
    "PictureMaskColor", 536870912, typeof(Sybase.PowerBuilder.PBLong)})]

  public partial class c__uo_inventory_adjustement_settings : PBUserObject      
{ 
 	 
   	// Raw Config value for Manager.Approval.Adjustment. Only the exact text "false" counts as
   	// unchecked, so "true" or "yes" both tick the checkbox. uf_save replaces it with
   	// String(Checked).
   	[PBVariableAttribute(VariableTypeKind.Instance, "is_managerapprovalrequired", null, "uo_inventory_adjustement_settings", "", typeof(PBString), PBModifier.None, "is_managerapprovalrequired = \"\"")]
	public PBString is_managerapprovalrequired = new PBString("");
  	// ListID of the default adjustment account. It is first read from Config in the constructor,
  	// then replaced by the listid of any row clicked in dw_acct_list. uf_save writes this value.
  	[PBVariableAttribute(VariableTypeKind.Instance, "is_defaultadjustmentaccountid", null, "uo_inventory_adjustement_settings", "", typeof(PBString), PBModifier.None, "is_defaultadjustmentaccountid = \"\"")]
	public PBString is_defaultadjustmentaccountid = new PBString("");
  	// Account name found for the loaded ListID. uf_save compares the drop-down text with it to
  	// decide whether the account setting changed.
  	[PBVariableAttribute(VariableTypeKind.Instance, "is_defaultadjustmentaccountname", null, "uo_inventory_adjustement_settings", "", typeof(PBString), PBModifier.None, "is_defaultadjustmentaccountname = \"\"")]
	public PBString is_defaultadjustmentaccountname = new PBString("");

	

    // Popup account list. It starts hidden, the drop-down's getfocus shows it, and a row click or
    // loss of focus hides it again.
    public c__dw_acct_list dw_acct_list;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {
    "Visible", false, typeof(Sybase.PowerBuilder.PBBoolean), 
    "X", 32, typeof(Sybase.PowerBuilder.PBInt), 
    "Y", 356, typeof(Sybase.PowerBuilder.PBInt), 
    "Width", 1664, typeof(Sybase.PowerBuilder.PBInt), 
    "Height", 516, typeof(Sybase.PowerBuilder.PBInt), 
    "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), 
    "BringToTop", true, typeof(Sybase.PowerBuilder.PBBoolean), 
    "DataObject", "d_acct_list", typeof(Sybase.PowerBuilder.PBString), 
    "VScrollBar", true, typeof(Sybase.PowerBuilder.PBBoolean), 
    "Border", false, typeof(Sybase.PowerBuilder.PBBoolean), 
    "LiveScroll", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__dw_acct_list : PBDataWindow      
	{ 
	 	 
	 	 
	// Handles a pick. Rows below 1 (header or empty space) return at once, so nothing changes.
	// Otherwise the row is highlighted, its listid becomes the pending account ID, and its name
	// replaces the drop-down's first entry.
	[PBEventAttribute("clicked")]
	[PBEventTokenAttribute(PBEventTokens.pbm_dwnlbuttonclk)]
	   	public override	PBLong clicked (PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
	{ 
	 PBLong li_rtn = new PBLong();
if ((bool)(row < (PBLong)1)){
return li_rtn;}
// Calling rowfocuschanged directly highlights the clicked row before its values are read. In the
// lines that follow, the new name is inserted at position 1 and selected, and the old first entry
// is pushed to 2 and deleted, so the item count stays the same.
rowfocuschanged(row);
((c__uo_inventory_adjustement_settings)Parent).is_defaultadjustmentaccountid = (PBString)(object)((c__uo_inventory_adjustement_settings)Parent).dw_acct_list.Object["listid", (PBUInt)1, new PBUnboundedLongArray(new PBLong[]{row}), PBBoolean.True];
((c__uo_inventory_adjustement_settings)Parent).ddlb_acct_list.InsertItem(Sybase.PowerBuilder.PBSystemFunctions.String(((c__uo_inventory_adjustement_settings)Parent).dw_acct_list.Object["name", (PBUInt)1, new PBUnboundedLongArray(new PBLong[]{row}), PBBoolean.True]), (PBInt)1);
((c__uo_inventory_adjustement_settings)Parent).ddlb_acct_list.SelectItem((PBInt)1);
((c__uo_inventory_adjustement_settings)Parent).ddlb_acct_list.DeleteItem((PBInt)2);
// Undoes what the drop-down's getfocus did: hides the list and drops the panel's BringToTop.
Visible = PBBoolean.False;
((PBDragObject)(c__uo_inventory_adjustement_settings)Parent).BringToTop = PBBoolean.False;
return li_rtn;	}	 
	
	
	 	 
	// Hides the list whenever it loses focus. Leaving without a click keeps the stored ID and the
	// drop-down text as they were.
	[PBEventTokenAttribute(PBEventTokens.pbm_dwnkillfocus)]
	[PBEventAttribute("losefocus")]
	   	public override	PBLong losefocus ()
	{ 
	 PBLong li_rtn = new PBLong();
Visible = PBBoolean.False;
return li_rtn;	}	 
	
	
	 	 
	// Moves and highlights only for a valid row that is not already current. With RowCount 10, a
	// request for row 12 or for the current row 3 does nothing.
	[PBEventTokenAttribute(PBEventTokens.pbm_dwnrowchange)]
	[PBEventAttribute("rowfocuschanged")]
	   	public override	PBLong rowfocuschanged (PBLong currentrow)
	{ 
	 PBLong li_rtn = new PBLong();
if ((bool)(currentrow <= RowCount() & currentrow > (PBLong)0 & currentrow != GetRow())){
ScrollToRow(currentrow);
SetRow(currentrow);
// Row 0 with false clears every highlight first, so exactly one row ends up selected.
SelectRow((PBLong)0, PBBoolean.False);
SelectRow(currentrow, PBBoolean.True);}
return li_rtn;	}	 
	
// Sets the list's layout and starts it hidden, then attaches the three handlers to their events
// before OnInitialUpdate runs.
private void _init()
{
Visible  =  PBBoolean.False;
X  =  (PBInt)32;
Y  =  (PBInt)356;
Width  =  (PBInt)1664;
Height  =  (PBInt)516;
TabOrder  =  (PBInt)20;
BringToTop  =  PBBoolean.True;
DataObject  =  new PBString("d_acct_list");
VScrollBar  =  PBBoolean.True;
Border  =  PBBoolean.False;
LiveScroll  =  PBBoolean.True;
BorderStyle = new PBBorderStyleValue((PBBorderStyle) int.Parse("5"));
	this.ClickedEvent += new PBM_EventHandler_dwn_iildw(this.clicked);
	this.LoseFocusEvent += new PBM_EventHandler(this.losefocus);
	this.RowFocusChangedEvent += new PBM_EventHandler_l(this.rowfocuschanged);
OnInitialUpdate();
}
public c__dw_acct_list()
{
 _init();
}
	} 
	
  	// Checkbox for manager approval. The constructor sets it from the stored Config value, and
  	// uf_save reads it.
  	public c__cbx_managerapprovaladj cbx_managerapprovaladj;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {
    "X", 46, typeof(Sybase.PowerBuilder.PBInt), 
    "Y", 68, typeof(Sybase.PowerBuilder.PBInt), 
    "Width", 1614, typeof(Sybase.PowerBuilder.PBInt), 
    "Height", 80, typeof(Sybase.PowerBuilder.PBInt), 
    "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
    "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
    "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
    "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
    "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), 
    "Text", "Manager approval is required", typeof(Sybase.PowerBuilder.PBString), 
    "LeftText", true, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__cbx_managerapprovaladj : PBCheckBox      
{ 	
private void _init()
{
X  =  (PBInt)46;
Y  =  (PBInt)68;
Width  =  (PBInt)1614;
Height  =  (PBInt)80;
TextSize  =  (PBInt)(-10);
Weight  =  (PBInt)400;
FontCharSet = new PBFontCharSetValue((PBFontCharSet) int.Parse("204"));
FontPitch = new PBFontPitchValue((PBFontPitch) int.Parse("2"));
FontFamily = new PBFontFamilyValue((PBFontFamily) int.Parse("2"));
FaceName  =  new PBString("Tahoma");
TextColor  =  (PBLong)33554432;
BackColor  =  (PBLong)67108864;
Text  =  new PBString("Manager approval is required");
LeftText  =  PBBoolean.True;
OnInitialUpdate();
}
public c__cbx_managerapprovaladj()
{
 _init();
}
	} 
	
  	// Static label shown beside the account drop-down.
  	public c__st_adj_account st_adj_account;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {
    "X", 46, typeof(Sybase.PowerBuilder.PBInt), 
    "Y", 180, typeof(Sybase.PowerBuilder.PBInt), 
    "Width", 750, typeof(Sybase.PowerBuilder.PBInt), 
    "Height", 64, typeof(Sybase.PowerBuilder.PBInt), 
    "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
    "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
    "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
    "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
    "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), 
    "Text", "Default adjustment account:", typeof(Sybase.PowerBuilder.PBString), 
    "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__st_adj_account : PBStaticText      
{ 	
private void _init()
{
X  =  (PBInt)46;
Y  =  (PBInt)180;
Width  =  (PBInt)750;
Height  =  (PBInt)64;
TextSize  =  (PBInt)(-10);
Weight  =  (PBInt)400;
FontCharSet = new PBFontCharSetValue((PBFontCharSet) int.Parse("204"));
FontPitch = new PBFontPitchValue((PBFontPitch) int.Parse("2"));
FontFamily = new PBFontFamilyValue((PBFontFamily) int.Parse("2"));
FaceName  =  new PBString("Tahoma");
TextColor  =  (PBLong)33554432;
BackColor  =  (PBLong)67108864;
Text  =  new PBString("Default adjustment account:");
FocusRectangle  =  PBBoolean.False;
OnInitialUpdate();
}
public c__st_adj_account()
{
 _init();
}
	} 
	
  	// Drop-down that shows the chosen account name in item 1. Focusing it opens dw_acct_list.
  	public c__ddlb_acct_list ddlb_acct_list;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {
    "X", 32, typeof(Sybase.PowerBuilder.PBInt), 
    "Y", 260, typeof(Sybase.PowerBuilder.PBInt), 
    "Width", 1047, typeof(Sybase.PowerBuilder.PBInt), 
    "Height", 96, typeof(Sybase.PowerBuilder.PBInt), 
    "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), 
    "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
    "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
    "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
    "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
    "Sorted", false, typeof(Sybase.PowerBuilder.PBBoolean)})]
	public class c__ddlb_acct_list : PBDropDownListBox      
{ 	
	 	 
	// Opens the account list on focus, highlighting the row whose name matches item 1 when one
	// exists.
	[PBEventTokenAttribute(PBEventTokens.pbm_cbnsetfocus)]
	[PBEventAttribute("getfocus")]
	   	public override	PBLong getfocus ()
	{ 
	 PBLong li_find = new PBLong();
PBLong li_rtn = new PBLong();
// Builds a Find expression from item 1's text, for example name = 'Shrinkage', and searches rows 1
// to RowCount. A result of 0 or less means no usable match, so no row is highlighted.
li_find = (PBLong)(object)((c__uo_inventory_adjustement_settings)Parent).dw_acct_list.Find( new PBString("name = '") +((c__uo_inventory_adjustement_settings)Parent).ddlb_acct_list.text((PBInt)1)+ new PBString("'"), (PBLong)1, ((c__uo_inventory_adjustement_settings)Parent).dw_acct_list.RowCount());
if ((bool)(li_find > (PBLong)0)){
((c__uo_inventory_adjustement_settings)Parent).dw_acct_list.rowfocuschanged(li_find);}
((PBGraphicObject)((c__uo_inventory_adjustement_settings)Parent).dw_acct_list).Visible = PBBoolean.True;
((PBDragObject)((c__uo_inventory_adjustement_settings)Parent).dw_acct_list).SetFocus();
((PBDragObject)(c__uo_inventory_adjustement_settings)Parent).BringToTop = PBBoolean.True;
return li_rtn;	}	 
	 	 
	   	
private void _init()
{
X  =  (PBInt)32;
Y  =  (PBInt)260;
Width  =  (PBInt)1047;
Height  =  (PBInt)96;
TabOrder  =  (PBInt)10;
TextSize  =  (PBInt)(-10);
Weight  =  (PBInt)400;
FontCharSet = new PBFontCharSetValue((PBFontCharSet) int.Parse("204"));
FontPitch = new PBFontPitchValue((PBFontPitch) int.Parse("2"));
FontFamily = new PBFontFamilyValue((PBFontFamily) int.Parse("2"));
FaceName  =  new PBString("Tahoma");
TextColor  =  (PBLong)33554432;
Sorted  =  PBBoolean.False;
// Starts the list with one empty item. The constructor inserts the loaded name ahead of it.
Item.AssignFrom(new PBBoundedStringArray( new PBArray.ArrayBounds(new int[2]{1,1}), new PBString[] {new PBString("")}));
BorderStyle = new PBBorderStyleValue((PBBorderStyle) int.Parse("5"));
	this.GetFocusEvent += new PBM_EventHandler(this.getfocus);
OnInitialUpdate();
}
public c__ddlb_acct_list()
{
 _init();
}
	} 
	
  	// Group box framing the panel's controls.
  	public c__gb_adjustment gb_adjustment;

[Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] {
    "Width", 1687, typeof(Sybase.PowerBuilder.PBInt), 
    "Height", 408, typeof(Sybase.PowerBuilder.PBInt), 
    "TabOrder", 10, typeof(Sybase.PowerBuilder.PBInt), 
    "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), 
    "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), 
    "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), 
    "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), 
    "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), 
    "Text", "Inventory adjustment settings", typeof(Sybase.PowerBuilder.PBString)})]
	public class c__gb_adjustment : PBGroupBox      
{ 	
private void _init()
{
Width  =  (PBInt)1687;
Height  =  (PBInt)408;
TabOrder  =  (PBInt)10;
TextSize  =  (PBInt)(-10);
Weight  =  (PBInt)400;
FontCharSet = new PBFontCharSetValue((PBFontCharSet) int.Parse("204"));
FontPitch = new PBFontPitchValue((PBFontPitch) int.Parse("2"));
FontFamily = new PBFontFamilyValue((PBFontFamily) int.Parse("2"));
FaceName  =  new PBString("Tahoma");
TextColor  =  (PBLong)33554432;
BackColor  =  (PBLong)67108864;
Text  =  new PBString("Inventory adjustment settings");
OnInitialUpdate();
}
public c__gb_adjustment()
{
 _init();
}
	} 
	
	 
// Returns true when nothing changed or every needed update succeeded. Each setting is written only
// if it differs from the loaded value.
[PBFunctionAttribute("uf_save", new string[] { }, PBModifier.None, PBFunctionType.Function)]
   	public virtual PBBoolean uf_save ()
{ 
// Compares the checkbox with the loaded value read as a boolean. For example, stored "false" with
// the box now ticked gives true != false, so "true" is written.
if ((bool)(cbx_managerapprovaladj.Checked != (new PBString("false") != is_managerapprovalrequired))){
is_managerapprovalrequired = Sybase.PowerBuilder.PBSystemFunctions.String(cbx_managerapprovaladj.Checked);
// The value is bound as a parameter between the two SQL fragments, updating the Config row named
// Manager.Approval.Adjustment.
PBSQL.Update(((PBSessionBase)(PBSession.CurrentSession)).rtthis, new DBStatement(new string[] {
    "update Config    set value = ", 
    "    where name ='Manager.Approval.Adjustment' "
}, new IPBValue[] {is_managerapprovalrequired}), 
    new IPBValue[] {is_managerapprovalrequired}, 
    c__imdesktop.GetCurrentApplication().sqlca);
// A nonzero SQLCode means the update failed. The user is told, the transaction is rolled back and
// false is returned, so the account update below does not run.
if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)){
Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system setting for inventory adjustments"));
c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
return PBBoolean.False;}}
// A changed drop-down text signals a new pick, and the pending ListID is written to
// Adjustment.Account.
if ((bool)(ddlb_acct_list.Text != is_defaultadjustmentaccountname)){
PBSQL.Update(((PBSessionBase)(PBSession.CurrentSession)).rtthis, new DBStatement(new string[] {
    "update Config    set value = ", 
    "    where name ='Adjustment.Account' "
}, new IPBValue[] {is_defaultadjustmentaccountid}), 
    new IPBValue[] {is_defaultadjustmentaccountid}, 
    c__imdesktop.GetCurrentApplication().sqlca);
if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (PBLong)0)){
Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to save the system setting for inventory adjustments"));
c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
return PBBoolean.False;}}
return PBBoolean.True;
} 
// Creates the five child controls and registers them in Control in the same order. They must exist
// before the constructor event uses them.
[PBEventAttribute("create")]
 public override void create ()
{ 
dw_acct_list = (c__dw_acct_list)CreateInstance(this, "c__dw_acct_list");
cbx_managerapprovaladj = (c__cbx_managerapprovaladj)CreateInstance(this, "c__cbx_managerapprovaladj");
st_adj_account = (c__st_adj_account)CreateInstance(this, "c__st_adj_account");
ddlb_acct_list = (c__ddlb_acct_list)CreateInstance(this, "c__ddlb_acct_list");
gb_adjustment = (c__gb_adjustment)CreateInstance(this, "c__gb_adjustment");
((PBArray)Control).AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int [2] {1, 5}), new PBDragObject[] {dw_acct_list, cbx_managerapprovaladj, st_adj_account, ddlb_acct_list, gb_adjustment}));
} 
// Releases each child control created in create.
[PBEventAttribute("destroy")]
public override void destroy ()
{
((IPBSession)PBSession.CurrentSession).DestroyObject(dw_acct_list);
((IPBSession)PBSession.CurrentSession).DestroyObject(cbx_managerapprovaladj);
((IPBSession)PBSession.CurrentSession).DestroyObject(st_adj_account);
((IPBSession)PBSession.CurrentSession).DestroyObject(ddlb_acct_list);
((IPBSession)PBSession.CurrentSession).DestroyObject(gb_adjustment);
} 
// Loads the account list and both settings, then fills the controls. It relies on create having
// already built the children.
[Sybase.PowerBuilder.PBEventTokenAttribute(PBEventTokens.pbm_constructor)]
[PBEventAttribute("constructor")]
public override PBLong constructor ()
{ 
 PBLong li_rtn = new PBLong();
// The list must be bound to the application's transaction before Retrieve can run.
dw_acct_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
// Retrieve returning less than 1 covers both zero rows and an error. Either way the user is told
// and the parent window is closed.
if ((bool)(dw_acct_list.Retrieve() < (PBLong)1)){
Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Falied to retrieve accounts. This window will be closed."));
Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow)Sybase.PowerBuilder.PBSystemFunctions.PBCheckNull((PBPowerObject)((PBGraphicObject) this).Parent));}
// Both settings come from Config by name, and the account setting holds a ListID rather than a
// name.
is_managerapprovalrequired = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Manager.Approval.Adjustment"));
is_defaultadjustmentaccountid = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("Adjustment.Account"));
// The singleton select writes its result into this array slot, so the name is copied back to the
// field afterwards.
IPBValue[] lv_accountname = new IPBValue[] {is_defaultadjustmentaccountname};
PBSQL.Select(((PBSessionBase)(PBSession.CurrentSession)).rtthis, new DBStatement(new DBStatement(new string[] {
    "select \"name\"     from Account    where ListID = ", 
    " "
}, new IPBValue[] {is_defaultadjustmentaccountid}), new DBOutputVarInfo[] {new DBOutputVarInfo(false)}), 
    new IPBValue[] {is_defaultadjustmentaccountid}, 
    lv_accountname, 
    new PBDataType[] {PBDataType.PBSTRING}, 
    c__imdesktop.GetCurrentApplication().sqlca);
// Copies the selected account name from the output slot into the instance field used by uf_save.
is_defaultadjustmentaccountname = (PBString)lv_accountname[0];
// The box is ticked for any stored value other than the exact text "false".
cbx_managerapprovaladj.Checked = new PBString("false") != is_managerapprovalrequired;
// The name is inserted ahead of the empty item set up in _init and selected at position 1. The
// list holds two entries until the first pick in the
// clicked event.
ddlb_acct_list.InsertItem(is_defaultadjustmentaccountname, (PBInt)1);
// Selecting item 1 makes the loaded name the drop-down's visible text, which uf_save later
// compares.
ddlb_acct_list.SelectItem((PBInt)1);
return li_rtn;	}	 
	

   
    // Runs the panel's own setup when it is instantiated.
    public c__uo_inventory_adjustement_settings() 
    { 
        _init(); 
    } 
}
