/*
 * Holds the open, close and button logic of a settings window that shows its options on a general
 * and an advanced tab page. Opening reads the window's string parameter and application-wide
 * globals to pick the first tab and to disable, hide, check or uncheck controls, then posts
 * ue_postopen so more setup runs after open returns. The OK button closes the window only when
 * uf_save reports success, and Cancel closes it without saving. Any close then passes through
 * closequery, which asks whether to save when uf_ischangesoccured reports changes and ib_saved is
 * false. Instance strings hold setting values, and two static constants hold setting key names.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using Sybase.Collections;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Graphics;
using Sybase.Remoting;
using System.Windows.Forms;

public partial class c__w_system_settings : c__uo_window
{
/// <summary>
/// Runs when the window opens, after base.open has done the ancestor's setup. It adjusts controls
/// in a fixed order: tab choice, icon and title, the "INV" functionality block, the
/// gs_torteniaversion block, then a tooltip, and last the posted ue_postopen call.
/// </summary>
[PBEvent("open")]
[PBEventToken( PBEventTokens.Window_Open)]
public override PBLong open()
{
// custom event code - do not modify
PBString	ls_icons = new PBString("main.ico");

PBLong	ll_pospoint = PBLong.DefaultValue;

// system code - do not modify
base.open();

// The opener passes "AdvancedTab" in the message StringParm to start on the advanced page. Any
// other value, including none, leaves the default tab selected.
if( (bool)( imdesktop.GetCurrentApplication().message.StringParm == new PBString("AdvancedTab") ) ) 
{
		// The flag is set before SelectTab so that code run by the tab change can already read it.
		ib_isadvancedtab = new PBBoolean(true);

		tab_settings.SelectTab( tab_settings.tabpage_advanced );
}

// The icon path is built from the executable's folder rather than the working directory, so the
// icon still loads when the program is started from elsewhere. This replaces the bare file name
// set at declaration.
ls_icons = Path.GetDirectoryName(Application.ExecutablePath) + new PBString("\\main.ico" );
	
Icon = ls_icons ;

Title = imdesktop.GetCurrentApplication().gs_settingswindowname;

// In "INV" mode the signature, packing and sales rep options are both unchecked and disabled, so a
// saved value cannot stay on while its control is greyed out.
if( (bool)( imdesktop.GetCurrentApplication().gs_functionality == new PBString("INV") ) ) 
{
		tab_settings.tabpage_general.cbx_take_cust_sign.Enabled = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_take_cust_sign.Checked = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_cust_sign_mandatory.Enabled = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked = new PBBoolean(false);

		tab_settings.tabpage_general.cbx_packorder.Enabled = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_packorder.Checked = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_pack_all.Enabled = new PBBoolean(false);	
		tab_settings.tabpage_general.cbx_pack_all.Checked = new PBBoolean(false);

		tab_settings.tabpage_general.gb_signature.Enabled = new PBBoolean(false);
		tab_settings.tabpage_general.gb_packorder.Enabled = new PBBoolean(false);

		tab_settings.tabpage_advanced.gb_salesrep.Enabled = new PBBoolean(false);
		tab_settings.tabpage_advanced.cbx_salesreps.Checked = new PBBoolean(false);
		tab_settings.tabpage_advanced.cbx_salesreps.Enabled = new PBBoolean(false);
		tab_settings.tabpage_advanced.st_salesrep.Enabled = new PBBoolean(false);

} 

//hidden for inventory and mobile only

if( (bool)( !(imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML") )) ) 
{
		// This branch runs for every version except "ML". The single cbx_managerapprovaladj box
		// stays visible, while the separate main and mobile boxes and their label are hidden.
		tab_settings.tabpage_general.st_managerapprovaladj.Visible = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_managerapprovaladj.Visible = new PBBoolean(true);
		tab_settings.tabpage_general.cbx_managerapprovaladjmain.Visible = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Visible = new PBBoolean(false);
		// Visible only when both the main and mobile boxes are visible. Both were just set to
		// false, so false & false gives false and the box is hidden here.
		tab_settings.tabpage_general.cbx_managerapproval.Visible = (tab_settings.tabpage_general.cbx_managerapprovaladjmain.Visible & tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Visible) ;
		
		// Outside "ML" the all-locations option is forced off and locked, and the
		// reassign-transaction group is disabled as well.
		tab_settings.tabpage_general.cbx_itemsalllocations.Enabled = new PBBoolean(false);
		tab_settings.tabpage_general.cbx_itemsalllocations.Checked = new PBBoolean(false);
		
		tab_settings.tabpage_advanced.gb_reassigntransaction.Enabled = new PBBoolean(false);
		tab_settings.tabpage_advanced.cbx_reassigntransaction.Enabled = new PBBoolean(false);		
		tab_settings.tabpage_advanced.st_reassigntransaction.Enabled = new PBBoolean(false);		
		// Equal red, green and blue components of 109 give a grey, so the label looks disabled as
		// well as being disabled.
		tab_settings.tabpage_advanced.st_reassigntransaction.TextColor = Sybase.PowerBuilder.PBSystemFunctions.RGB(new PBInt(109),new PBInt(109),new PBInt(109));
} else {
		// Only "ML" reads this config value, and the result is kept in is_qbmultilocationenabled
		// for later use. The value is compared as a lowercase string.
		is_qbmultilocationenabled = c__gf_getconfigvalue.gf_getconfigvalue( new PBString("QB.Multi.Location.Enabled"));


		// When the value is empty, items-all-locations is locked and unchecked, and reassignment
		// is disabled with a grey label.
		if( (bool)( new PBString("") == is_qbmultilocationenabled ) ) 
		{
				tab_settings.tabpage_general.cbx_itemsalllocations.Enabled = new PBBoolean(false);
				tab_settings.tabpage_general.cbx_itemsalllocations.Checked = new PBBoolean(false);
		
				tab_settings.tabpage_advanced.gb_reassigntransaction.Enabled = new PBBoolean(false);
				tab_settings.tabpage_advanced.cbx_reassigntransaction.Enabled = new PBBoolean(false);		
				tab_settings.tabpage_advanced.st_reassigntransaction.Enabled = new PBBoolean(false);		
				tab_settings.tabpage_advanced.st_reassigntransaction.TextColor = Sybase.PowerBuilder.PBSystemFunctions.RGB(new PBInt(109),new PBInt(109),new PBInt(109));
		} else if( (bool)( new PBString("true") == is_qbmultilocationenabled ) ) 
		{
			// When the value is "true", items-all-locations is locked but checked, so the user
			// sees it as on and cannot change it. Reassignment is disabled the same way as for an
			// empty value. Any other value leaves all these controls in their designed state.
			tab_settings.tabpage_general.cbx_itemsalllocations.Enabled = new PBBoolean(false);
			tab_settings.tabpage_general.cbx_itemsalllocations.Checked = new PBBoolean(true);
		
			tab_settings.tabpage_advanced.gb_reassigntransaction.Enabled = new PBBoolean(false);
			tab_settings.tabpage_advanced.cbx_reassigntransaction.Enabled = new PBBoolean(false);		
			tab_settings.tabpage_advanced.st_reassigntransaction.Enabled = new PBBoolean(false);		
			tab_settings.tabpage_advanced.st_reassigntransaction.TextColor = Sybase.PowerBuilder.PBSystemFunctions.RGB(new PBInt(109),new PBInt(109),new PBInt(109));
		}
	
}

// Registers a tooltip on the QB file group box with the given text. The ttf_subclass flag is
// passed so the tooltip control gets the group box's mouse messages.
iuo_tooltip.of_addtool(tab_settings.tabpage_general.gb_qbfile, new PBString("0 1 2 3 4 5 6 8 9 0 1 2 3 4 5 6 7 8 9"),c__uo_tooltip.ttf_subclass);

// PostMethod queues ue_postopen to run after this event returns. Work that needs the fully opened
// and shown window belongs there, not in open.
PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);

// Returning 0 lets the open finish normally.
return new PBLong(0);
}
/// <summary>
/// Returning 1 from closequery keeps the window open, and returning 0 lets it close. OK, Cancel and
/// any other close all pass through here.
/// </summary>
[PBEvent("closequery")]
[PBEventToken(PBEventTokens.Window_Closeinquery)]
public override PBLong closequery()
{
// custom event code - do not modify
// system code - do not modify
base.closequery();

// User script starts here

PBInt Response = PBInt.DefaultValue;
// The & operator evaluates both sides, so uf_ischangesoccured is always called. The prompt appears
// only when changes exist and ib_saved is still false.
if((bool)(uf_ischangesoccured() & !ib_saved))
{
	// With YesNoCancel, the MessageBox returns 1 for Yes, 2 for No and 3 for Cancel.
	Response = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"),new PBString("Would you like to save changes?"),new PBIconValue( PBIcon.Question),new PBButtonValue(PBButton.YesNoCancel));
	if((bool)(Response == new PBInt(1)))
	{
		// For Yes, a failed uf_save keeps the window open. A successful save falls through to the
		// return of 0 and the window closes.
		if((bool)(uf_save() == new PBBoolean(false)))
		{
			return (PBLong)new PBInt(1);
		}
	} else if((bool)(Response == new PBInt(2))) {
		// For No, a disabled Cancel button means the window must not be left without saving. The
		// user is told to configure the application, and the window stays open. If Cancel is
		// enabled, the window closes and the changes are dropped.
		if((bool)(cb_cancel.Enabled == new PBBoolean(false)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"),new PBString("You have to configure the ") + imdesktop.GetCurrentApplication().cappname + new PBString("!"),new PBIconValue( PBIcon.None));
			return (PBLong)new PBInt(1);
		}
	} else if((bool)(Response == new PBInt(3))) {
		// For Cancel in the dialog, the close is abandoned and the edits stay on screen.
		return (PBLong)new PBInt(1);
	}
}

// Reached when there are no unsaved changes, after a successful save, or after No while Cancel is
// enabled.
return  (PBLong)new PBInt(0);
}
/// <summary>
/// Each PBVariable attribute records the variable's name, its owning window, its type, its default
/// value and the text of its initializer, alongside the real C# field. Both must be kept in step
/// when a default changes.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"is_generatebarcodes",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_generatebarcodes = \"\""})]
public PBString is_generatebarcodes = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_managerapprovalrequired",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_managerapprovalrequired = \"\""})]
public PBString is_managerapprovalrequired = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_managerapprovalrequiredmain",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_managerapprovalrequiredmain = \"\""})]
public PBString is_managerapprovalrequiredmain = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_backuptime",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_backuptime = \"\""})]
public PBString is_backuptime = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_managerapprovalrequiredmobile",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_managerapprovalrequiredmobile = \"\""})]
public PBString is_managerapprovalrequiredmobile = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_defaultadjustmentaccountid",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_defaultadjustmentaccountid = \"\""})]
public PBString is_defaultadjustmentaccountid = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_takecustsignature",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_takecustsignature = \'\'"})]
public PBString is_takecustsignature = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_custsignaturemandatory",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_custsignaturemandatory = \'\'"})]
public PBString is_custsignaturemandatory = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_packorder",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_packorder = \'\'"})]
public PBString is_packorder = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_packreceipt",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_packreceipt = \'\'"})]
public PBString is_packreceipt = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_packreceiptnotolder",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_packreceiptnotolder = \'\'"})]
public PBString is_packreceiptnotolder = new PBString("");
/// <summary>
/// Unlike its neighbours, this field has no recorded initializer and starts from
/// PBString.DefaultValue rather than an explicit empty string.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"is_packpaidinvoice",null,"w_system_settings",null,null,PBModifier.None,"")]
public PBString is_packpaidinvoice = PBString.DefaultValue;
[PBVariable(VariableTypeKind.Instance,"is_packpaidinvoicenotolder",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_packpaidinvoicenotolder = \'\'"})]
public PBString is_packpaidinvoicenotolder = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_packall",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_packall = \'\'"})]
public PBString is_packall = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_keepsalesrep",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_keepsalesrep = \'\'"})]
public PBString is_keepsalesrep = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_selectedaccountfullname",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_selectedaccountfullname = \"\""})]
public PBString is_selectedaccountfullname = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_selectedaccounttype",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_selectedaccounttype = \"\""})]
public PBString is_selectedaccounttype = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_purchasedesc",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_purchasedesc = \"\""})]
public PBString is_purchasedesc = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_salesdesc",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_salesdesc = \"\""})]
public PBString is_salesdesc = new PBString("");
[PBVariable(VariableTypeKind.Instance,"ii_recoverytime",null,"w_system_settings",new object[]{0,typeof(PBInt),PBModifier.None,"ii_recoverytime = 0"})]
public PBInt ii_recoverytime = new PBInt(0);
[PBVariable(VariableTypeKind.Instance,"ii_newrecovery",null,"w_system_settings",new object[]{0,typeof(PBInt),PBModifier.None,"ii_newrecovery = 0"})]
public PBInt ii_newrecovery = new PBInt(0);
/// <summary>
/// Read by closequery, where a true value suppresses the save prompt even when uf_ischangesoccured
/// reports changes.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"ib_saved",null,"w_system_settings",new object[]{false,typeof(PBBoolean),PBModifier.None,"ib_saved = false"})]
public PBBoolean ib_saved = new PBBoolean(false);
[PBVariable(VariableTypeKind.Instance,"ib_firstrun",null,"w_system_settings",new object[]{false,typeof(PBBoolean),PBModifier.None,"ib_firstrun = false"})]
public PBBoolean ib_firstrun = new PBBoolean(false);
/// <summary>
/// Set in open when the window was asked to start on the advanced tab.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"ib_isadvancedtab",null,"w_system_settings",new object[]{false,typeof(PBBoolean),PBModifier.None,"ib_isadvancedtab = false"})]
public PBBoolean ib_isadvancedtab = new PBBoolean(false);
[PBVariable(VariableTypeKind.Instance,"is_itemsalllocations",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_itemsalllocations = \"\""})]
public PBString is_itemsalllocations = new PBString("");
[PBVariable(VariableTypeKind.Instance,"is_reassigntransaction",null,"w_system_settings",new object[]{"",typeof(PBString),PBModifier.None,"is_reassigntransaction = \"\""})]
public PBString is_reassigntransaction = new PBString("");
[PBVariable(VariableTypeKind.Instance,"ib_allitemavailableonalllocations",null,"w_system_settings",null,null,PBModifier.None,"")]
public PBBoolean ib_allitemavailableonalllocations = PBBoolean.DefaultValue;
/// <summary>
/// Filled in open only when the version is "ML", and otherwise keeps its default.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"is_qbmultilocationenabled",null,"w_system_settings",null,null,PBModifier.None,"")]
public PBString is_qbmultilocationenabled = PBString.DefaultValue;
[PBVariable(VariableTypeKind.Instance,"warnsettingvalue",null,"w_system_settings",null,null,PBModifier.None,"")]
public PBString warnsettingvalue = PBString.DefaultValue;
/// <summary>
/// All control creation and property setup happens in _init, so the constructor adds nothing beyond
/// calling it.
/// </summary>
public c__w_system_settings()
{
_init();
 }
[PBFieldInfoCollection( new Object[] { "Visible",false,typeof(PBBoolean),
"X",151,typeof(PBInt),
"Y",456,typeof(PBInt),
"TabOrder",70,typeof(PBInt),
})]
public partial class c__uo_progressctl : c__uo_progress
{
// Only forwards to the ancestor's destroy, so cleanup stays the same as in c__uo_progress.
[PBEvent("destroy")]
public override void destroy()
{
// system code - do not modify
base.destroy();
}
public c__uo_progressctl()
{
_init();
 }
}
/// <summary>
/// This metadata repeats the position, size, tab order, font and text values that _init assigns.
/// Both places need the same change if the button is moved or restyled.
/// </summary>
[PBFieldInfoCollection( new Object[] { "X",229,typeof(PBInt),
"Y",2284,typeof(PBInt),
"Width",402,typeof(PBInt),
"Height",108,typeof(PBInt),
"TabOrder",20,typeof(PBInt),
"TextSize",-10,typeof(PBInt),
"Weight",400,typeof(PBInt),
"FaceName","Tahoma",typeof(PBString),
"Text","OK",typeof(PBString),
})]
public class c__cb_ok : PBCommandButton
{
// Closes the window only after uf_save returns true, so a failed save leaves the window open for
// correction.
[PBEvent("clicked")]
[PBEventToken( PBEventTokens.Clicked)]
public override PBLong clicked()
{
PBLong	ll_pospoint = PBLong.DefaultValue;

// Parent is cast to the settings window to reach its uf_save method and its close flag. The button
// therefore has to stay a direct child of that window.
if( (bool)( ((c__w_system_settings)this.Parent).uf_save() ) ) 
{
		((c__w_system_settings)this.Parent).ib_current_close = new PBBoolean(true);
					
		// Close still fires closequery, which shows the save prompt only if changes remain and
		// ib_saved is false.
		Sybase.PowerBuilder.Win.PBSystemFunctions.Close((c__w_system_settings)this.Parent);
			
}
return new PBLong(0);
}
private void _init()
{
// A negative TextSize gives the size in points, so -10 means 10-point text.
this.X = new PBInt(229);
this.Y = new PBInt(2284);
this.Width = new PBInt(402);
this.Height = new PBInt(108);
this.TabOrder = new PBInt(20);
this.TextSize = new PBInt(-10);
this.Weight = new PBInt(400);
this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
this.FaceName = new PBString("Tahoma");
this.Text = new PBString("OK");
// Without this subscription the clicked override would never run when the button is pressed.
ClickedEvent +=new PBM_EventHandler(clicked);
// Called last, after every property is set, so the initial update sees the final values.
this.OnInitialUpdate();
}
public c__cb_ok()
{
_init();
 }
}
[PBFieldInfoCollection( new Object[] { "X",1147,typeof(PBInt),
"Y",2284,typeof(PBInt),
"Width",402,typeof(PBInt),
"Height",108,typeof(PBInt),
"TabOrder",30,typeof(PBInt),
"TextSize",-10,typeof(PBInt),
"Weight",400,typeof(PBInt),
"FaceName","Tahoma",typeof(PBString),
"Text","Cancel",typeof(PBString),
})]
public partial class c__cb_cancel : PBCommandButton
{
// Closes without calling uf_save. Any unsaved edits are then handled by closequery's save prompt.
[PBEvent("clicked")]
[PBEventToken( PBEventTokens.Clicked)]
public override PBLong clicked()
{
((c__w_system_settings)this.Parent).ib_current_close = new PBBoolean(true);
					
// Sets ib_current_close to true before Close, the same as the OK path, so ancestor code sees the
// same flag state whichever button closes the window.
Sybase.PowerBuilder.Win.PBSystemFunctions.Close((c__w_system_settings)this.Parent);

return new PBLong(0);
}
}
/// <summary>
/// These constants are configuration key names, not setting values, so they are written exactly as
/// the stored keys are spelled. They are static, so one copy is shared by all instances.
/// </summary>
[PBVariable(VariableTypeKind.Instance,"setting_get_data_from_qb_while_hh_syhch",null,"w_system_settings",new object[]{"Download.Data.From.QB.While.HH.Syhch",typeof(PBString),PBModifier.None,"setting_get_data_from_qb_while_hh_syhch = \"Download.Data.From.QB.While.HH.Syhch\""})]
[PBConstant]
	public static PBString setting_get_data_from_qb_while_hh_syhch = new PBString("Download.Data.From.QB.While.HH.Syhch");
[PBConstant]
[PBVariable(VariableTypeKind.Instance,"setting_get_credit_memo_and_payments_while_recovery",null,"w_system_settings",new object[]{"Download.Credit.Memos.And.Payments.In.Recovery",typeof(PBString),PBModifier.None,"setting_get_credit_memo_and_payments_while_recovery = \"Download.Credit.Memos.And.Payments.In.Recovery\""})]
	public static PBString setting_get_credit_memo_and_payments_while_recovery = new PBString("Download.Credit.Memos.And.Payments.In.Recovery");
}
