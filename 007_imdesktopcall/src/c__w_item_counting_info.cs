/*
 * Shows counting rows for one item in a DataWindow, filtered by a list id and a location id taken
 * from the application message. open hides the window, sets its icon and posts ue_postopen.
 * ue_postopen retrieves the rows, fills the two read-only edits from the first row, then either
 * shows the window or reports an error and closes it. create builds the six child controls and
 * registers them in the Control array, and destroy releases them. In the DataWindow, a click on a
 * column header re-sorts the rows and keeps the previously current record highlighted; a click on
 * a data row highlights that row.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;

[PBGroup("w_item_counting_info", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] {"Width", 1815, typeof(PBInt), "Height", 1576, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Item Counting Information", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean)})]
public partial class c__w_item_counting_info : PBWindow
{
	//   Begin Class Definition for SLE_FullName
	
	[PBFieldInfoCollection(new object[] {"X", 215, typeof(PBInt), "Y", 24, typeof(PBInt), "Width", 1047, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "DisplayOnly", true, typeof(PBBoolean)})]
	public class c__sle_fullname : PBSingleLineEdit
	{
		// Sets the same layout values the class attribute lists, then calls OnInitialUpdate once
		// every property is assigned.
		public c__sle_fullname()
		{
			//   Begin Property Initialization
			base.X = 215;
			base.Y = 24;
			base.Width = 1047;
			base.Height = 84;
			base.TabOrder = 30;
			base.TextSize = -10;
			base.Weight = 400;
			base.FontCharSet = PBFontCharSet.Ansi;
			base.FontPitch = PBFontPitch.Variable;
			base.FontFamily = PBFontFamily.Swiss;
			base.FaceName = "Tahoma";
			base.TextColor = 33554432;
			base.BackColor = 67108864;
			// The user cannot edit this box; ue_postopen fills its text from the first retrieved
			// row.
			base.DisplayOnly = true;
			base.BorderStyle = PBBorderStyle.StyleLowered;
			this.OnInitialUpdate();
		}
	}
	
	//   End Class Definition
	
	//   Begin Class Definition for SLE_Unit
	
	[PBFieldInfoCollection(new object[] {"X", 1449, typeof(PBInt), "Y", 24, typeof(PBInt), "Width", 315, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 30, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "DisplayOnly", true, typeof(PBBoolean)})]
	public class c__sle_unit : PBSingleLineEdit
	{
		// Read-only unit box, built the same way as the full-name box; ue_postopen fills its text.
		public c__sle_unit()
		{
			//   Begin Property Initialization
			base.X = 1449;
			base.Y = 24;
			base.Width = 315;
			base.Height = 84;
			base.TabOrder = 30;
			base.TextSize = -10;
			base.Weight = 400;
			base.FontCharSet = PBFontCharSet.Ansi;
			base.FontPitch = PBFontPitch.Variable;
			base.FontFamily = PBFontFamily.Swiss;
			base.FaceName = "Tahoma";
			base.TextColor = 33554432;
			base.BackColor = 67108864;
			base.DisplayOnly = true;
			base.BorderStyle = PBBorderStyle.StyleLowered;
			this.OnInitialUpdate();
		}
	}
	
	//   End Class Definition
	
	//   Begin Class Definition for st_2
	
	[PBFieldInfoCollection(new object[] {"X", 1303, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 142, typeof(PBInt), "Height", 72, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "U/M:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_2 : PBStaticText
	{
		public c__st_2()
		{
			//   Begin Property Initialization
			base.X = 1303;
			base.Y = 32;
			base.Width = 142;
			base.Height = 72;
			base.TextSize = -10;
			base.Weight = 400;
			base.FontCharSet = PBFontCharSet.Russian;
			base.FontPitch = PBFontPitch.Variable;
			base.FontFamily = PBFontFamily.Swiss;
			base.FaceName = "Tahoma";
			base.TextColor = 33554432;
			base.BackColor = 67108864;
			// Caption label placed just left of the unit box.
			base.Text = "U/M:";
			base.FocusRectangle = false;
			this.OnInitialUpdate();
		}
	}
	
	//   End Class Definition
	
	//   Begin Class Definition for cb_close
	
	[PBFieldInfoCollection(new object[] {"X", 1367, typeof(PBInt), "Y", 1332, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString)})]
	public class c__cb_close : PBCommandButton
	{
		public c__cb_close()
		{
			//   Begin Property Initialization
			base.X = 1367;
			base.Y = 1332;
			base.Width = 402;
			base.Height = 112;
			base.TabOrder = 20;
			base.TextSize = -10;
			base.Weight = 400;
			base.FontCharSet = PBFontCharSet.Russian;
			base.FontPitch = PBFontPitch.Variable;
			base.FontFamily = PBFontFamily.Swiss;
			base.FaceName = "Tahoma";
			base.Text = "Close";
			// Hooks the clicked script below to the button's click event.
			base.ClickedEvent += new PBM_EventHandler(clicked);
			this.OnInitialUpdate();
		}
		
		//   Begin Event Script for clicked
		
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			PBLong result = PBLong.DefaultValue;
			
			// Closes the window that owns this button; the cast fails if the parent is any other
			// window type.
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close((c__w_item_counting_info)this.Parent);
			return result;
		}
		
		//   End Event Script
	}
	
	//   End Class Definition
	
	//   Begin Class Definition for dw_list
	
	[PBFieldInfoCollection(new object[] {"X", 37, typeof(PBInt), "Y", 128, typeof(PBInt), "Width", 1728, typeof(PBInt), "Height", 1156, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "DataObject", "d_item_counting_info", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean)})]
	public class c__dw_list : PBDataWindow
	{
		// DataObject picks the layout that Retrieve later fills. The two handlers wired below
		// share the highlighting logic through rowfocuschanged.
		public c__dw_list()
		{
			//   Begin Property Initialization
			base.X = 37;
			base.Y = 128;
			base.Width = 1728;
			base.Height = 1156;
			base.TabOrder = 10;
			base.DataObject = "d_item_counting_info";
			base.VScrollBar = true;
			base.LiveScroll = true;
			base.RowFocusChangedEvent += new PBM_EventHandler_l(rowfocuschanged);
			base.ClickedEvent += new PBM_EventHandler_dwn_iildw(clicked);
			this.OnInitialUpdate();
		}
		
		//   Begin Event Script for rowfocuschanged
		
		[PBEvent("rowfocuschanged")]
		[PBEventToken(PBEventTokens.pbm_dwnrowchange)]
		public override PBLong rowfocuschanged(PBLong currentrow)
		{
			PBLong result = PBLong.DefaultValue;
			
			// Acts only on rows from 1 to RowCount; 0, negative or out-of-range values leave the
			// selection unchanged.
			if (currentrow <= this.RowCount() & currentrow > 0)
			{
				this.ScrollToRow(currentrow);
				// SetRow is skipped when the row is already current.
				if (currentrow != this.GetRow())
				{
					this.SetRow(currentrow);
				}
				// Selecting row 0 with false clears every highlight, so after the next line
				// exactly one row is highlighted.
				this.SelectRow(0, false);
				this.SelectRow(currentrow, true);
			}
			
			return result;
		}
		
		//   End Event Script
		
		//   Begin Event Script for clicked
		
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
		public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
		{
			PBString lstr_refnumber = PBString.DefaultValue;
			PBString lstr_bandname = PBString.DefaultValue;
			PBString lstr_clicked = "5";
			PBString lstr_normal = "6";
			PBLong ll_found = PBLong.DefaultValue;
			PBLong ll_row = PBLong.DefaultValue;
			PBBoolean lb_sort = false;
			PBLong result = PBLong.DefaultValue;
			
			// A row of 0 means the click did not land on a data row. Sorting is considered only
			// when there are at least two rows, since one row cannot change order.
			if (row == 0 & this.RowCount() > 1)
			{
				// Only clicks in the header band can start a sort.
				if (Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetBandAtPointer(), "^header"))
				{
					ll_row = this.GetRow();
					// Saves the reference number of the current row so the same record can be
					// found again after sorting moves it.
					lstr_refnumber = (PBString)((PBExtObject)this.Object)["inventoryadjustmentitem_inventoryadjustment", new PBUInt(1), new PBUnboundedLongArray(new PBLong[] {ll_row}), true];
					if (Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), "^inventoryadjustment_refnumber_t"))
					{
						// Repainting stays off during the sort and border changes; it is switched
						// back on at the end of the lb_sort block.
						this.SetRedraw(false);
						PBAny pbref1 = ((PBExtObject)this.Object)["inventoryadjustment_refnumber_t", false];
						// The header's border value records the sort direction. If it holds
						// lstr_clicked ("5"), the last sort was descending, so this click sorts
						// ascending and resets the border to "6". Otherwise the click sorts
						// descending and sets the border to "5". A first click on a header showing
						// "6" therefore sorts descending, and a second click sorts ascending.
						lstr_bandname = (PBString)((PBExtObject)pbref1.Value)["border", true];
						PBAny pbref2;
						if (lstr_bandname == lstr_clicked)
						{
							this.SetSort("inventoryadjustment_refnumber A");
							pbref2 = ((PBExtObject)this.Object)["inventoryadjustment_refnumber_t", false];
							((PBExtObject)pbref2.Value)["border"] = (PBAny)lstr_normal;
						}
						else
						{
							this.SetSort("inventoryadjustment_refnumber D");
							PBAny pbref3 = ((PBExtObject)this.Object)["inventoryadjustment_refnumber_t", false];
							((PBExtObject)pbref3.Value)["border"] = (PBAny)lstr_clicked;
						}
						// After sorting, the other two headers get the normal border so only one
						// header shows the marker.
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)["systemuser_name_t", false].Value)["border"] = (PBAny)lstr_normal;
						((PBExtObject)((PBExtObject)this.Object)["new_qty_t", false].Value)["border"] = (PBAny)lstr_normal;
						lb_sort = true;
					}
					else if (Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), "^systemuser_name_t"))
					{
						// Same toggle as above, applied to the user-name column.
						this.SetRedraw(false);
						PBAny pbref4 = ((PBExtObject)this.Object)["systemuser_name_t", false];
						lstr_bandname = (PBString)((PBExtObject)pbref4.Value)["border", true];
						PBAny pbref5;
						if (lstr_bandname == lstr_clicked)
						{
							this.SetSort("systemuser_name A");
							pbref5 = ((PBExtObject)this.Object)["systemuser_name_t", false];
							((PBExtObject)pbref5.Value)["border"] = (PBAny)lstr_normal;
						}
						else
						{
							this.SetSort("systemuser_name D");
							PBAny pbref6 = ((PBExtObject)this.Object)["systemuser_name_t", false];
							((PBExtObject)pbref6.Value)["border"] = (PBAny)lstr_clicked;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)["inventoryadjustment_refnumber_t", false].Value)["border"] = (PBAny)lstr_normal;
						((PBExtObject)((PBExtObject)this.Object)["new_qty_t", false].Value)["border"] = (PBAny)lstr_normal;
						lb_sort = true;
					}
					else if (Sybase.PowerBuilder.PBSystemFunctions.Match(this.GetObjectAtPointer(), "^new_qty_t"))
					{
						// Same toggle as above, applied to the quantity column.
						this.SetRedraw(false);
						PBAny pbref7 = ((PBExtObject)this.Object)["new_qty_t", false];
						lstr_bandname = (PBString)((PBExtObject)pbref7.Value)["border", true];
						PBAny pbref8;
						if (lstr_bandname == lstr_clicked)
						{
							this.SetSort("new_qty A");
							pbref8 = ((PBExtObject)this.Object)["new_qty_t", false];
							((PBExtObject)pbref8.Value)["border"] = (PBAny)lstr_normal;
						}
						else
						{
							this.SetSort("new_qty D");
							PBAny pbref9 = ((PBExtObject)this.Object)["new_qty_t", false];
							((PBExtObject)pbref9.Value)["border"] = (PBAny)lstr_clicked;
						}
						this.Sort();
						((PBExtObject)((PBExtObject)this.Object)["inventoryadjustment_refnumber_t", false].Value)["border"] = (PBAny)lstr_normal;
						((PBExtObject)((PBExtObject)this.Object)["systemuser_name_t", false].Value)["border"] = (PBAny)lstr_normal;
						lb_sort = true;
					}
					// Runs only when one of the three header texts was clicked; a header click
					// elsewhere changes nothing and leaves repainting as it was.
					if (lb_sort)
					{
						// Searches every row for the saved reference. If the record was row 3 and
						// moves to row 7 after the sort, Find returns 7. When several rows share
						// the reference, the first match wins.
						ll_found = this.Find("inventoryadjustmentitem_inventoryadjustment='" + lstr_refnumber + "'", 1, this.RowCount());
						if (ll_found > 0)
						{
							// Posting queues rowfocuschanged to run after this event returns, so
							// the highlight is applied to the newly sorted rows.
							PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] {new PBArgument(ll_found, ParameterStyle.Val, typeof(PBLong))});
						}
						// Turns repainting back on so the sorted rows and updated borders appear
						// at once.
						this.SetRedraw(true);
					}
				}
			}
			else if (row > 0 & this.RowCount() > 0)
			{
				// A click on a data row posts rowfocuschanged for that row, which scrolls to it,
				// makes it current and highlights it alone.
				PBSession.CurrentSession.PostMethod(this, "rowfocuschanged", new PBArgument[] {new PBArgument(row, ParameterStyle.Val, typeof(PBLong))});
			}
			return result;
		}
		
		//   End Event Script
	}
	
	//   End Class Definition
	
	//   Begin Class Definition for st_1
	
	[PBFieldInfoCollection(new object[] {"X", 37, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 169, typeof(PBInt), "Height", 72, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Item:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_1 : PBStaticText
	{
		public c__st_1()
		{
			//   Begin Property Initialization
			base.X = 37;
			base.Y = 32;
			base.Width = 169;
			base.Height = 72;
			base.TextSize = -10;
			base.Weight = 400;
			base.FontCharSet = PBFontCharSet.Russian;
			base.FontPitch = PBFontPitch.Variable;
			base.FontFamily = PBFontFamily.Swiss;
			base.FaceName = "Tahoma";
			base.TextColor = 33554432;
			base.BackColor = 67108864;
			base.Text = "Item:";
			base.FocusRectangle = false;
			this.OnInitialUpdate();
		}
	}
	
	//   End Class Definition
	
	public c__sle_fullname sle_fullname;
	
	// Each child control field is assigned in create and released in destroy.
	public c__sle_unit sle_unit;
	
	public c__st_2 st_2;
	
	public c__cb_close cb_close;
	
	public c__dw_list dw_list;
	
	public c__st_1 st_1;
	
	public c__w_item_counting_info()
	{
		_init();
	}
	
	//   Begin Event Script for ue_postopen
	
	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		// Starts from a fresh default parameter object, so list_id and location_id keep their
		// default values when no parameter was passed.
		c__st_param lstr_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		
		if (Sybase.PowerBuilder.PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm))
		{
			// Works on a clone of the passed object rather than the object in the message itself.
			lstr_param = (c__st_param)(object)Sybase.PowerBuilder.PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		}
		// Binds the DataWindow to the application's transaction object; Retrieve needs this
		// binding first.
		this.dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
		// Retrieve returns the row count, or a negative value on error, so both an empty result
		// and a failure lead to the message box and closing the window.
		if (this.dw_list.Retrieve((PBAny)lstr_param.list_id, new PBAny[] {(PBAny)lstr_param.location_id}) < 1)
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox("Error", "Cannot find item information", new PBIconValue(PBIcon.StopSign));
			Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
			return;
		}
		// Row 1 is certain to exist here because the check above needs at least one row.
		this.sle_fullname.Text = this.dw_list.GetItemString(1, "inventorydetails_name");
		this.sle_unit.Text = this.dw_list.GetItemString(1, "unitofmeasure_name");
		// The window appears only after a successful load, since open hid it.
		this.Visible = true;
	}
	
	//   End Event Script
	
	//   Begin Event Script for create
	
	[PBEvent("create")]
	public override void create()
	{
		// Creates each child control with this window as its parent.
		this.sle_fullname = ((c__sle_fullname)(this.CreateInstance(this, "c__sle_fullname")));
		this.sle_unit = ((c__sle_unit)(this.CreateInstance(this, "c__sle_unit")));
		this.st_2 = ((c__st_2)(this.CreateInstance(this, "c__st_2")));
		this.cb_close = ((c__cb_close)(this.CreateInstance(this, "c__cb_close")));
		this.dw_list = ((c__dw_list)(this.CreateInstance(this, "c__dw_list")));
		this.st_1 = ((c__st_1)(this.CreateInstance(this, "c__st_1")));
		// The Control array has bounds 1 to 6, one slot for each child control created above.
		this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] {1, 6}), new PBDragObject[] {this.sle_fullname, this.sle_unit, this.st_2, this.cb_close, this.dw_list, this.st_1}));
	}
	
	//   End Event Script
	
	//   Begin Event Script for destroy
	
	[PBEvent("destroy")]
	public override void destroy()
	{
		// Releases every child created in create.
		PBSession.CurrentSession.DestroyObject(this.sle_fullname);
		PBSession.CurrentSession.DestroyObject(this.sle_unit);
		PBSession.CurrentSession.DestroyObject(this.st_2);
		PBSession.CurrentSession.DestroyObject(this.cb_close);
		PBSession.CurrentSession.DestroyObject(this.dw_list);
		PBSession.CurrentSession.DestroyObject(this.st_1);
	}
	
	//   End Event Script
	
	//   Begin Event Script for open
	
	[PBEvent("open")]
	[PBEventToken(PBEventTokens.pbm_open)]
	public override PBLong open()
	{
		PBString ls_value = new PBString("main.ico");
		
		// Replaces the initial value with main.ico in the folder of the running executable.
		ls_value = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\main.ico";
		this.Icon = ls_value;
		// Keeps the window hidden until ue_postopen has loaded data, so a failed lookup never
		// shows an empty window.
		this.Visible = false;
		// Posting runs ue_postopen after open returns, once the window and its controls exist.
		PBSession.CurrentSession.PostMethod(this, "ue_postopen", new PBArgument[0]);
		return 0;
	}
	
	//   End Event Script
}
