/*
 * A handheld-user list window: a DataWindow of users plus New, Edit, Delete and Close buttons,
 * each a nested control class that reaches back to the window through Parent. On open the list is
 * retrieved through the application's sqlca transaction and the first row is selected. New and
 * Edit open w_edit_user_manager with an empty string or the selected row's listid, and uf_refresh
 * re-retrieves the list and reselects a given listid. Delete does not remove rows: it deactivates
 * the user with an UPDATE, commits, re-retrieves and moves the selection. The Edit and Delete
 * buttons are enabled only while the list has rows, and every path that empties the list disables
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;

using Sybase.PowerBuilder;


#region Annotations for original [PBObject] code
[PBGroup("w_user_manager", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] { "Width", 1189, typeof(PBInt), "Height", 1176, typeof(PBInt), "Title", "Handheld User Manager", typeof(PBString), "Icon", "main.ico", typeof(PBString) })]
#endregion
public partial class c__w_user_manager : c__uo_window {


#region Constructor

public c__w_user_manager() {
	this._init();

}

#endregion


#region Data Members

public c__w_user_manager.c__cb_close cb_close;

public c__w_user_manager.c__cb_edit cb_edit;

public c__w_user_manager.c__cb_delete cb_delete;

// The user list, whose rows carry the listid, ListId and name columns that the buttons read.
public c__w_user_manager.c__dw_list dw_list;

public c__w_user_manager.c__cb_new cb_new;

// Written by the Delete button just before its UPDATE, which uses it as the ListID key of the user
// being deactivated.
[PBVariable(VariableTypeKind.kInstanceVar, "is_list_id", null, "w_user_manager", null, null, PBModifier.Public, "")]
public PBString is_list_id=PBString.DefaultValue;
#endregion


#region Annotations for original [PBEvent] method

// Declared with no body, so it always returns the null long value.
[PBEvent("ue_1")]
[PBNoImplement]
#endregion


public virtual PBLongLong ue_1() {
	
	return PBLongLong.NullValue;

}


#region Annotations for original [PBFunction] method

// Re-retrieves the list and selects the row whose listid equals as_listid, for example "A7" builds
// the search "listid = 'A7'" over rows 1 through RowCount. An empty id returns at once and changes
// nothing. If the id is not found, the list is still refreshed and the buttons are enabled, but
// the selection is not moved.
[PBFunction("uf_refresh", new string[] {"string"}, PBModifier.Public, PBFunctionType.kUserFunction)]
#endregion


public virtual void uf_refresh(PBString as_listid) {
	
	{
		PBLong ll_row = PBLong.DefaultValue;


			// Repainting is suspended only inside this branch, so the retrieve and the selection
			// changes appear in one redraw.
			if ( (bool)( as_listid != new PBString("") ) ) {
				((PBDragObject)dw_list).SetRedraw(new PBBoolean(false));
				dw_list.SetTransObject(( (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca ));
				if ( (bool)( dw_list.Retrieve() > new PBLong(0) ) ) {
					ll_row=dw_list.Find(new PBString("listid = '") + as_listid + new PBString("'"), new PBLong(1), dw_list.RowCount());
					if ( (bool)( ll_row > new PBLong(0) ) ) {
						{
							// Row 0 clears every highlight before the found row is highlighted and
							// made current, which leaves only one row selected.
							dw_list.SelectRow(new PBLong(0), new PBBoolean(false));
							dw_list.SelectRow(ll_row, new PBBoolean(true));
							dw_list.SetRow(ll_row);
						}
					}
					// The buttons follow whether the list has rows, not whether the id was found.
					cb_edit.Enabled = new PBBoolean(true);
					cb_delete.Enabled = new PBBoolean(true);
				} else {
					cb_edit.Enabled = new PBBoolean(false);
					cb_delete.Enabled = new PBBoolean(false);
				}
				((PBDragObject)dw_list).SetRedraw(new PBBoolean(true));
			}
			

	}
}

#region Annotations for original [PBEvent] method

// Runs the base create first, then builds the five child controls and appends them to the window's
// Control array.
[PBEvent("create")]
#endregion


public override void create() {
	
	{
		PBInt i_counter = PBInt.DefaultValue;


			base.create();
			this.cb_close=(c__w_user_manager.c__cb_close)(object)base.CreateInstance(this, "c__cb_close");
			this.cb_edit=(c__w_user_manager.c__cb_edit)(object)base.CreateInstance(this, "c__cb_edit");
			this.cb_delete=(c__w_user_manager.c__cb_delete)(object)base.CreateInstance(this, "c__cb_delete");
			this.dw_list=(c__w_user_manager.c__dw_list)(object)base.CreateInstance(this, "c__dw_list");
			this.cb_new=(c__w_user_manager.c__cb_new)(object)base.CreateInstance(this, "c__cb_new");
			// New controls go after whatever the base class already placed in Control. For
			// example, an upper bound of 3 puts these five at indexes 4 through 8, and Extend
			// grows the array to fit each index.
			i_counter=(PBInt)Sybase.PowerBuilder.PBSystemFunctions.UpperBound( (PBAny)(PBArray)Control );
			((PBArray)Control)[Control.Extend((int)((PBLong)i_counter + new PBLong(1)))]=cb_close;
			((PBArray)Control)[Control.Extend((int)((PBLong)i_counter + new PBLong(2)))]=cb_edit;
			((PBArray)Control)[Control.Extend((int)((PBLong)i_counter + new PBLong(3)))]=cb_delete;
			((PBArray)Control)[Control.Extend((int)((PBLong)i_counter + new PBLong(4)))]=dw_list;
			((PBArray)Control)[Control.Extend((int)((PBLong)i_counter + new PBLong(5)))]=cb_new;

	}
}

#region Annotations for original [PBEvent] method

[PBEvent("destroy")]
#endregion


public override void destroy() {
	
	{

			// The base destroy runs before the five child controls are released through the
			// session.
			base.destroy();
			((IPBSession)PBSession.CurrentSession).DestroyObject(( cb_close ));
			((IPBSession)PBSession.CurrentSession).DestroyObject(( cb_edit ));
			((IPBSession)PBSession.CurrentSession).DestroyObject(( cb_delete ));
			((IPBSession)PBSession.CurrentSession).DestroyObject(( dw_list ));
			((IPBSession)PBSession.CurrentSession).DestroyObject(( cb_new ));

	}
}

#region Annotations for original [PBEvent] method
// Loads the icon from the folder of the running executable and takes the window title from the
// application's gs_usrmanwindowname.
[PBEventToken(PBEventTokens.pbm_open)]
[PBEvent("open")]
#endregion


public override PBLong open() {
	
	{
		PBString ls_name = new PBString("main.ico");
		PBLong ll_row = PBLong.DefaultValue;


			ls_name = (PBString)System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new PBString("\\main.ico");
			this.Icon=ls_name;
			this.Title=c__imdesktop.GetCurrentApplication().gs_usrmanwindowname;
			dw_list.SetTransObject(( (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca ));
			// Retrieve returns the row count. With no rows, Edit and Delete start disabled,
			// because both read the current row.
			if ( (bool)( dw_list.Retrieve() > new PBLong(0) ) ) {
				dw_list.SelectRow(new PBLong(1), new PBBoolean(true));
			} else {
				cb_edit.Enabled = new PBBoolean(false);
				cb_delete.Enabled = new PBBoolean(false);
			}
			this.BringToTop=new PBBoolean(true);
			return new PBLong( 0 );

	}
}

#region Annotations for original [PBEvent] method
// While an edit window is open, activating this window passes focus to that window instead.
[PBEventToken(PBEventTokens.pbm_activate)]
[PBEvent("activate")]
#endregion


public override PBLong activate() {
	
	{
		PBLong ll_rc = PBLong.DefaultValue;


			if ( (bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().w_edit_user_manager ) ) {
				c__imdesktop.GetCurrentApplication().w_edit_user_manager.SetFocus();
			}
			return new PBLong( 0 );

	}
}

#region Annotations for original [PBObject] code
[PBFieldInfoCollection(new object[] { "X", 699, typeof(PBInt), "Y", 952, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString) })]
#endregion
public class c__cb_close : PBCommandButton {


#region Constructor

public c__cb_close() {
	this._init();

}

#endregion


#region Annotations for original [PBEvent] method

[PBEvent("clicked")]
[PBEventToken(PBEventTokens.pbm_bnclicked)]
#endregion


public override PBLong clicked() {
	
	{
		PBLong ll_rc = PBLong.DefaultValue;


			((c__w_user_manager)(object) Parent).ib_current_close = new PBBoolean(true);
			// The window's ib_current_close flag is raised before Close, so it is already set
			// while the window closes.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(((c__w_user_manager)(object) Parent) );
			return new PBLong( 0 );

	}
}

// Applies the same geometry and font as the attribute above the class and wires clicked to the
// button's event. A negative TextSize gives a size in points, here 10.
private void _init(){
	
	this.X=new PBInt(699);
	this.Y=new PBInt(952);
	this.Width=new PBInt(402);
	this.Height=new PBInt(112);
	this.TabOrder=new PBInt(40);
	this.TextSize=new PBInt(-10);
	this.Weight=new PBInt(400);
	this.FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
	this.FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
	this.FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
	this.FaceName=new PBString("Tahoma");
	this.Text=new PBString("Close");
	this.ClickedEvent+=clicked;
	OnInitialUpdate();
}

}


#region Annotations for original [PBObject] code
[PBFieldInfoCollection(new object[] { "X", 91, typeof(PBInt), "Y", 952, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Edit", typeof(PBString) })]
#endregion
public class c__cb_edit : PBCommandButton {


#region Constructor

public c__cb_edit() {
	this._init();

}

#endregion


#region Annotations for original [PBEvent] method

[PBEvent("clicked")]
[PBEventToken(PBEventTokens.pbm_bnclicked)]
#endregion


public override PBLong clicked() {
	
	{
		PBWindow w_ = null;
		PBLong ll_rc = PBLong.DefaultValue;


			// Does nothing when there is no current row. Otherwise the current row's listid
			// becomes the parameter of the edit window.
			if ( (bool)( ((c__w_user_manager)(object) Parent).dw_list.GetRow() > new PBLong(0) ) ) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<PBWindow>(ref w_, ((c__w_user_manager)(object) Parent).dw_list.GetItemString(((c__w_user_manager)(object) Parent).dw_list.GetRow() , new PBString("listid")), new PBString("w_edit_user_manager"));
			}
			return new PBLong( 0 );

	}
}

private void _init(){
	
	this.X=new PBInt(91);
	this.Y=new PBInt(952);
	this.Width=new PBInt(402);
	this.Height=new PBInt(112);
	this.TabOrder=new PBInt(30);
	this.TextSize=new PBInt(-10);
	this.Weight=new PBInt(400);
	this.FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
	this.FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
	this.FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
	this.FaceName=new PBString("Tahoma");
	this.Text=new PBString("Edit");
	this.ClickedEvent+=clicked;
	OnInitialUpdate();
}

}


#region Annotations for original [PBObject] code
[PBFieldInfoCollection(new object[] { "X", 699, typeof(PBInt), "Y", 792, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Delete", typeof(PBString) })]
#endregion
public class c__cb_delete : PBCommandButton {


#region Constructor

public c__cb_delete() {
	this._init();

}

#endregion


#region Annotations for original [PBEvent] method

// Asks for confirmation, then deactivates the selected user in the database, commits, refreshes
// the list and reselects a nearby row.
[PBEvent("clicked")]
[PBEventToken(PBEventTokens.pbm_bnclicked)]
#endregion


public override PBLong clicked() {
	
	{
		PBLong ll_row = PBLong.DefaultValue;
		PBString ls_name = PBString.DefaultValue;
		PBString ls_confirm = PBString.DefaultValue;
		PBLong ll_rc = PBLong.DefaultValue;


			ll_row=((c__w_user_manager)(object) Parent).dw_list.GetRow();
			{
				if ( (bool)( ll_row > new PBLong(0) ) ) {
					ls_name=((c__w_user_manager)(object) Parent).dw_list.GetItemString(ll_row , new PBString("name"));
					// MessageBox with YesNo returns 1 for Yes and 2 for No, so only No cancels.
					// Cancelling happens before redraw is turned off, so nothing needs to be
					// restored.
					if ( (bool)( Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Confirmation"), new PBString("Are you sure you want to delete the handheld user: ") + ls_name + new PBString("? "), new PBIconValue(PBIcon.Question), new PBButtonValue(PBButton.YesNo)) == new PBInt(2) ) ) {
						return new PBLong( 0 );
					}
					((PBDragObject)((c__w_user_manager)(object) Parent).dw_list).SetRedraw(new PBBoolean(false));
					((c__w_user_manager)(object) Parent).is_list_id=((c__w_user_manager)(object) Parent).dw_list.GetItemString(ll_row , new PBString("ListId"));
					// The current time formatted as hours, minutes, seconds and milliseconds. It
					// becomes the new Password value in the UPDATE.
					ls_confirm=Sybase.PowerBuilder.PBSystemFunctions.String((PBAny)Sybase.PowerBuilder.PBSystemFunctions.Now(), new PBString("hhmmssfff"));
					IntPtr gRef = ((PBSessionBase)PBSession.CurrentSession).rtthis;

					// Text fragments that alternate with the two bound values: Password is set to
					// ls_confirm and the row is matched by ListID = is_list_id. The UPDATE also
					// sets IsActive to 0 and Login to an empty string.
					string[] strUpdateGObjs = {"update \"Systemuser\"    set \"Systemuser\".\"IsActive\" = 0,   \"Systemuser\".\"Login\" ='',   \"Systemuser\".\"Password\" = ", "    where \"Systemuser\".\"ListID\" = ", "    " } ;
					IPBValue[] updateArgs = { ls_confirm, ((c__w_user_manager)(object) Parent).is_list_id };
					DBStatement strUpdateText = new DBStatement(strUpdateGObjs, updateArgs);
					// Holds the same two values as updateArgs, in the same order as the
					// placeholders.
					IPBValue[] updateValues = { ls_confirm, ((c__w_user_manager)(object) Parent).is_list_id };



					// Runs through the application's shared sqlca transaction, so its SQLCode
					// describes this statement.
					PBSQL.Update( gRef, strUpdateText, updateValues, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					// Only -1 counts as failure. The rollback and the redraw restore must both
					// happen before returning, otherwise the list stays frozen.
					if ( (bool)( c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBLong(-1) ) ) {
						Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Failed to delete the system user information"));
						PBSQL.Rollback(((PBSessionBase)PBSession.CurrentSession).rtthis, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
						((PBDragObject)((c__w_user_manager)(object) Parent).dw_list).SetRedraw(new PBBoolean(true));
						return new PBLong( 0 );
					}
					// Commits the same transaction, and only then is the list re-retrieved.
					PBSQL.Commit(((PBSessionBase)PBSession.CurrentSession).rtthis, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					((c__w_user_manager)(object) Parent).dw_list.Retrieve();
					// The list can come back with no rows. In that case nothing can be selected,
					// and Edit and Delete are disabled.
					if ( (bool)( ((c__w_user_manager)(object) Parent).dw_list.RowCount() == new PBLong(0) ) ) {
						((c__w_user_manager)(object) Parent).dw_list.SelectRow(new PBLong(0), new PBBoolean(false));
						((c__w_user_manager)(object) Parent).cb_edit.Enabled = new PBBoolean(false);
						((c__w_user_manager)(object) Parent).cb_delete.Enabled = new PBBoolean(false);
					} else {
						// Keeps the selection at the old position, clamped to the last row. For
						// example, deleting row 5 when only 4 rows come back selects row 4, while
						// deleting row 2 of 5 selects the new row 2.
						if ( (bool)( ll_row > ((c__w_user_manager)(object) Parent).dw_list.RowCount() ) ) {
							{
								((c__w_user_manager)(object) Parent).dw_list.SelectRow(((c__w_user_manager)(object) Parent).dw_list.RowCount(), new PBBoolean(true));
								((c__w_user_manager)(object) Parent).dw_list.SetRow(((c__w_user_manager)(object) Parent).dw_list.RowCount());
							}
						} else {
							{
								((c__w_user_manager)(object) Parent).dw_list.SelectRow(ll_row, new PBBoolean(true));
								((c__w_user_manager)(object) Parent).dw_list.SetRow(ll_row);
							}
						}
					}
					((PBDragObject)((c__w_user_manager)(object) Parent).dw_list).SetRedraw(new PBBoolean(true));
				}
			}
			return new PBLong( 0 );

	}
}

private void _init(){
	
	this.X=new PBInt(699);
	this.Y=new PBInt(792);
	this.Width=new PBInt(402);
	this.Height=new PBInt(112);
	this.TabOrder=new PBInt(20);
	this.TextSize=new PBInt(-10);
	this.Weight=new PBInt(400);
	this.FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
	this.FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
	this.FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
	this.FaceName=new PBString("Tahoma");
	this.Text=new PBString("Delete");
	this.ClickedEvent+=clicked;
	OnInitialUpdate();
}

}


#region Annotations for original [PBObject] code
[PBFieldInfoCollection(new object[] { "X", 91, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 1010, typeof(PBInt), "Height", 732, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_user_manager", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
#endregion
public class c__dw_list : PBDataWindow {


#region Constructor

public c__dw_list() {
	this._init();

}

#endregion


#region Annotations for original [PBEvent] method

// Every highlight is cleared first. A click on a real row makes it current and highlights it. Any
// other row value, such as 0 for a click outside the rows, leaves the current row in place, and
// that row is highlighted again.
[PBEvent("clicked")]
[PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
#endregion


public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
	
	{

			PBLong ll_rc = PBLong.DefaultValue;
			((c__w_user_manager)(object) Parent).dw_list.SelectRow(new PBLong(0), new PBBoolean(false));
			if ( (bool)( row > new PBLong(0) & row <= ((c__w_user_manager)(object) Parent).dw_list.RowCount() ) ) {
				((c__w_user_manager)(object) Parent).dw_list.SetRow(row);
				((c__w_user_manager)(object) Parent).dw_list.SelectRow(row , new PBBoolean(true));
			} else {
				((c__w_user_manager)(object) Parent).dw_list.SetRow(row);
				((c__w_user_manager)(object) Parent).dw_list.SelectRow(GetRow(), new PBBoolean(true));
			}
			return new PBLong( 0 );

	}
}

#region Annotations for original [PBEvent] method

[PBEvent("doubleclicked")]
[PBEventToken(PBEventTokens.pbm_dwnlbuttondblclk)]
#endregion


public override PBLong doubleclicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo) {
	
	{
		PBWindow w_ = null;
		PBLong ll_rc = PBLong.DefaultValue;


			if ( (bool)( row > new PBLong(0) & row <= RowCount() ) ) {
				// Opens the same editor as the Edit button. It reads the current row, which the
				// clicked event that comes first has already set to this row.
				Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<PBWindow>(ref w_, ((c__w_user_manager)(object) Parent).dw_list.GetItemString(((c__w_user_manager)(object) Parent).dw_list.GetRow() , new PBString("listid")), new PBString("w_edit_user_manager"));
			}
			return new PBLong( 0 );

	}
}

private void _init(){
	
	this.X=new PBInt(91);
	this.Y=new PBInt(32);
	this.Width=new PBInt(1010);
	this.Height=new PBInt(732);
	this.TabOrder=new PBInt(10);
	this.Title=new PBString("none");
	// d_user_manager is the DataWindow definition that supplies the retrieve SQL and the columns
	// the buttons read.
	this.DataObject=new PBString("d_user_manager");
	this.VScrollBar=new PBBoolean(true);
	this.LiveScroll=new PBBoolean(true);
	this.BorderStyle=new PBBorderStyleValue(PBBorderStyle.Lowered);
	this.ClickedEvent+=clicked;
	this.DoubleClickedEvent+=doubleclicked;
	OnInitialUpdate();
}

}


#region Annotations for original [PBObject] code
[PBFieldInfoCollection(new object[] { "X", 91, typeof(PBInt), "Y", 792, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "New", typeof(PBString) })]
#endregion
public class c__cb_new : PBCommandButton {


#region Constructor

public c__cb_new() {
	this._init();

}

#endregion


#region Annotations for original [PBEvent] method

[PBEvent("clicked")]
[PBEventToken(PBEventTokens.pbm_bnclicked)]
#endregion


public override PBLong clicked() {
	
	{
		PBWindow w_ = null;
		PBLong ll_rc = PBLong.DefaultValue;


			// The empty parameter opens the editor with no listid, unlike Edit, which passes the
			// selected one.
			Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm<PBWindow>(ref w_, new PBString(""), new PBString("w_edit_user_manager"));
			return new PBLong( 0 );

	}
}

private void _init(){
	
	this.X=new PBInt(91);
	this.Y=new PBInt(792);
	this.Width=new PBInt(402);
	this.Height=new PBInt(112);
	this.TabOrder=new PBInt(10);
	this.TextSize=new PBInt(-10);
	this.Weight=new PBInt(400);
	this.FontCharSet=new PBFontCharSetValue(PBFontCharSet.Russian);
	this.FontPitch=new PBFontPitchValue(PBFontPitch.Variable);
	this.FontFamily=new PBFontFamilyValue(PBFontFamily.Swiss);
	this.FaceName=new PBString("Tahoma");
	this.Text=new PBString("New");
	this.ClickedEvent+=clicked;
	OnInitialUpdate();
}

}

}
