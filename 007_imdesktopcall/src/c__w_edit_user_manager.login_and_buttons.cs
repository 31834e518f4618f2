/*
 * Builds the nested control classes of the w_edit_user_manager window: edits for user name and
 * login with their labels, a permissions group box, a DataWindow, and Save and Close buttons. Each
 * constructor first calls _init to set position, size, tab order and font, then wires its event
 * handlers, and calls OnInitialUpdate last. The buttons and the DataWindow reach back into the
 * enclosing window through Parent, cast to c__w_edit_user_manager, to call ue_close,
 * uf_check_changes and uf_save, to set ib_close, and to post uf_set_filter_customers. Save also
 * refreshes the application's w_user_manager window, if it is still valid, passing the window's
 * is_list_id.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;


// .w_edit_user_manager
public partial class c__w_edit_user_manager: PBWindow
{
	// ======= Controls used in this window =======

	// .w_edit_user_manager.sle_login // sle_login
	[PBFieldInfoCollection("X", 347, typeof(PBInt), "Y", 140, typeof(PBInt), "Width", 754, typeof(PBInt), "Height", 72, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", (int)-8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Limit", 10, typeof(PBInt))]

	public class c__sle_login: PBSingleLineEdit
	{
		// ======= Event Implementations for this control =======
		
		// modified event
		[PBEventToken(PBEventTokens.MODIFIED)]
		[PBEventAttribute("modified")]
		public override PBLong 
		modified()
		{
			// The handler does no work and returns 0.
			PBLong returnval = (PBLong)0; // initialized to the returntype default value
			return returnval;
		}
		
		// ======= Control initialization ========
		private void _init()
		{
			this.X = 347;
			this.Y = 140;
			this.Width = 754;
			this.Height = 72;
			// Tab order 20 puts the login after sle_name, which has tab order 10, so the user name
			// field is reached first.
			this.TabOrder = 20;
			// In PowerBuilder a negative TextSize is a size in points, so these edits use 8 pt,
			// while the buttons below use -10 for 10 pt captions.
			this.TextSize = -8;
			this.Weight = 400;
			// Charset, pitch and family are set here but are not listed in the field-info
			// attribute above the class.
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.TextColor = 33554432;

			// Caps the login at 10 characters; typing beyond that is refused by the edit control.
			this.Limit = 10;
		}
		
		// Constructors
		public c__sle_login() 
		{
			this._init();
			this.BorderStyle = PBBorderStyle.STATICEDGE;

			// This removes the modified handler instead of adding it. If none was attached, -=
			// leaves the event unchanged.
			ModifiedEvent -= new PBM_EventHandler(this.modified);
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.sle_name // sle_name
	[PBFieldInfoCollection("X", 347, typeof(PBInt), "Y", 40, typeof(PBInt), "Width", 754, typeof(PBInt), "Height", 72, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", (int)-8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Limit", 50, typeof(PBInt))]

	public class c__sle_name: PBSingleLineEdit
	{
		// ======= Event Implementations for this control =======
		
		// modified event
		[PBEventToken(PBEventTokens.MODIFIED)]
		[PBEventAttribute("modified")]
		public override PBLong modified()
		{
			PBLong returnval = (PBLong)0;	// initialized to the returntype default value
			return returnval;
		}
		
		// ======= Control initialization ========
		private void _init()
		{
			this.X = 347;
			this.Y = 40;
			this.Width = 754;
			this.Height = 72;
			this.TabOrder = 10;
			this.TextSize = -8;
			this.Weight = 400;
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.TextColor = 33554432;

			// The user name may be up to 50 characters, five times the login limit.
			this.Limit = 50;
		}
		
		// Constructors
		public c__sle_name() 
		{
			this._init();
			this.BorderStyle = PBBorderStyle.STATICEDGE;

			ModifiedEvent -= new PBM_EventHandler(this.modified);
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.st_2 // st_2
	[PBFieldInfoCollection("X", 91, typeof(PBInt), "Y", 148, typeof(PBInt), "Width", 183, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", (int)-8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Login:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]

	public class c__st_2: PBStaticText
	{
		// ======= Control initialization ========
		private void _init()
		{
			// The label shares X 91 with st_1 and sits at Y 148, level with sle_login at Y 140, so
			// it lines up with the login edit.
			this.X = 91;
			this.Y = 148;
			this.Width = 183;
			this.Height = 64;
			this.TextSize = -8;
			this.Weight = 400;
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Login:";
			// The label has no TabOrder, so it never takes focus and the focus rectangle is turned
			// off.
			FocusRectangle = false;
		}
				
		// Constructors
		public c__st_2() 
		{
			this._init();
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.st_1 // st_1
	[PBFieldInfoCollection("X", 91, typeof(PBInt), "Y", 48, typeof(PBInt), "Width", 261, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", (int)-8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "User name:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean))]

	public class c__st_1: PBStaticText
	{
		// ======= Control initialization ========
		private void _init()
		{
			this.X = 91;
			this.Y = 48;
			this.Width = 261;
			this.Height = 64;
			this.TextSize = -8;
			this.Weight = 400;
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			// The label sits at Y 48, level with sle_name at Y 40.
			this.Text = "User name:";
			FocusRectangle = false;
		}
		
		// Constructors
		public c__st_1() 
		{
			this._init();
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.cb_close // cb_close
	[PBFieldInfoCollection("X", 699, typeof(PBInt), "Y", 2148, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 180, typeof(PBInt), "TextSize", (int)-10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Close", typeof(PBString))]

	public class c__cb_close: PBCommandButton
	{
		// ======= Event Implementations for this control =======

		// clicked event
		[PBEventToken(PBEventTokens.CLICKED)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked()
		{
			PBLong returnval = (PBLong)0;	// initialized to the returntype default value
			((c__w_edit_user_manager)Parent).ue_close();
			return returnval;
		}
		
		// ======= Control initialization ========
		private void _init()
		{
			this.X = 699;
			// Both buttons sit on the row at Y 2148. Save is at X 91 and Close at X 699, and each
			// is 402 wide, so they do not overlap.
			this.Y = 2148;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 180;
			this.TextSize = -10;
			this.Weight = 400;
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.Text = "Close";
		}
		
		// Constructors
		public c__cb_close() 
		{
			this._init();
			ClickedEvent += new PBM_EventHandler(this.clicked);
			
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.cb_save // cb_save
	[PBFieldInfoCollection("X", 91, typeof(PBInt), "Y", 2148, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 170, typeof(PBInt), "TextSize", (int)-10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save", typeof(PBString))]

	public class c__cb_save: PBCommandButton
	{
		// ======= Event Implementations for this control =======

		// clicked event
		[PBEventToken(PBEventTokens.CLICKED)]
		[PBEventAttribute("clicked")]
		public override PBLong clicked()
		{
			PBLong returnval = (PBLong)0;	// initialized to the returntype default value
			// The && short-circuits, so uf_save runs only when uf_check_changes returns true. For
			// example, check false closes without saving; check true with save true closes; check
			// true with save false takes the empty branch and leaves the window open.
			if (((bool)((c__w_edit_user_manager)Parent).uf_check_changes()) && !((bool)((c__w_edit_user_manager)Parent).uf_save()))
				{
				}
				else
				{
					((c__w_edit_user_manager)Parent).ib_close = true;
					// IsValid guards the refresh, so a w_user_manager that was never opened or has
					// already closed is skipped instead of called.
					if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsValid((PBPowerObject)c__imdesktop.GetCurrentApplication().w_user_manager))
					{
						// The clicked handler ignores the PBAny result of the refresh.
						c__w_user_manager_uf_refresh__refSybase_PowerBuilder_PBString(c__imdesktop.GetCurrentApplication().w_user_manager, ref ((c__w_edit_user_manager)Parent).is_list_id);
					}

					// Close comes after the refresh, so the list window is updated while this
					// window's is_list_id is still reachable.
					Sybase.PowerBuilder.Win.PBSystemFunctions.Close((PBWindow)((c__w_edit_user_manager)Parent));
				}
			return returnval;
		}
		
		// Local Functions
		private PBAny c__w_user_manager_uf_refresh__refSybase_PowerBuilder_PBString (c__w_user_manager this__object , ref PBString temp_arg_name_0)
		{
			// This helper wraps one string argument and calls uf_refresh on the target window by
			// name.
			PBArgument[] pbArgs;
			PBAny pbRtn;
			// The argument is packed as ByValue and typed PBString to match the dynamic call.
			pbArgs = new PBArgument[] {	new PBArgument(temp_arg_name_0, ParameterStyle.ByValue, typeof(PBString)) };
			// The call is resolved by name at run time through the target's session, not checked
			// at compile time.
			pbRtn = PBMethod.InvokeDynamic((PBSessionBase)this__object.Session, this__object, "uf_refresh" , ref pbArgs);
			// The new value is copied back into the caller's variable only when the argument's
			// Style reads ByRef after the call; otherwise temp_arg_name_0 keeps its value.
			if (pbArgs[0].Style == ParameterStyle.ByRef)
				temp_arg_name_0 = (PBString)pbArgs[0].Value;
			return pbRtn;
		}
		
		// ======= Control initialization ========
		private void _init()
		{
			this.X = 91;
			this.Y = 2148;
			this.Width = 402;
			this.Height = 112;
			this.TabOrder = 170;
			this.TextSize = -10;
			this.Weight = 400;
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.Text = "Save";
		}
		
		// Constructors
		public c__cb_save() 
		{
			this._init();
			ClickedEvent += new PBM_EventHandler(this.clicked);
			
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.gb_permissions // gb_permissions
	[PBFieldInfoCollection("X", 91, typeof(PBInt), "Y", 420, typeof(PBInt), "Width", 1010, typeof(PBInt), "Height", 1228, typeof(PBInt), "TextSize", (int)-8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Permissions", typeof(PBString))]

	public class c__gb_permissions: PBGroupBox
	{
		// ======= Control initialization ========
		private void _init()
		{
			// The group box spans X 91 to 1101 and Y 420 to 1648, framing the controls between the
			// edits and the buttons.
			this.X = 91;
			this.Y = 420;
			this.Width = 1010;
			this.Height = 1228;
			this.TextSize = -8;
			this.Weight = 400;
			FontCharSet = PBFontCharSet.RUSSIAN;
			FontPitch = PBFontPitch.VARIABLE;
			FontFamily = PBFontFamily.SWISS;
			FaceName = "Tahoma";
			this.TextColor = 33554432;
			this.BackColor = 67108864;
			this.Text = "Permissions";
		}
		
		// Constructors
		public c__gb_permissions() 
		{
			this._init();
			this.OnInitialUpdate();
		}
	}

	// .w_edit_user_manager.dw_sales_rep // dw_sales_rep
	[PBFieldInfoCollection("X", 485, typeof(PBInt), "Y", 960, typeof(PBInt), "Width", 571, typeof(PBInt), "Height", 72, typeof(PBInt), "TabOrder", 100, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "Enabled", false, typeof(PBBoolean), "Title", "none", typeof(PBString), "DataObject", "d_edit_user_manager", typeof(PBString), "Border", false, typeof(PBBoolean))]

	public class c__dw_sales_rep: PBDataWindow
	{
		// ======= Event Implementations for this control =======
		
		// itemchanged event
		[PBEventToken(PBEventTokens.ITEMCHANGED)]
		[PBEventAttribute("itemchanged")]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			PBLong returnval = (PBLong)0; // initialized to the returntype default value
			// PostMethod queues uf_set_filter_customers to run after this event finishes, not
			// inline. Returning 0 accepts the new value, so the posted call works with the
			// accepted data.
			PBSession.CurrentSession.PostMethod(((c__w_edit_user_manager)Parent), "uf_set_filter_customers", new PBArgument[0]);
			return returnval;
		}
		
		// losefocus event
		[PBEventToken(PBEventTokens.LOSEFOCUS)]
		[PBEventAttribute("losefocus")]
		public override PBLong losefocus()
		{
			PBLong returnval = (PBLong)0;	// initialized to the returntype default value
			// AcceptText moves any text still in the edit into the DataWindow buffer when focus
			// leaves, so a typed value is kept even without pressing Enter.
			AcceptText();
			return returnval;
		}
		
		// ======= Control initialization ========
		private void _init()
		{
			// The DataWindow at X 485 to 1056 and Y 960 to 1032 lies inside the group box's area.
			this.X = 485;
			this.Y = 960;
			this.Width = 571;
			this.Height = 72;
			this.TabOrder = 100;
			// BringToTop keeps the DataWindow drawn above gb_permissions, which overlaps it.
			this.BringToTop = true;
			// It starts disabled, so it takes no input until Enabled is set true.
			this.Enabled = false;
			this.Title = "none";
			this.DataObject = "d_edit_user_manager";
			this.Border = false;
		}
		
		// Constructors
		public c__dw_sales_rep() 
		{
			this._init();
			// Item changes and focus loss are both wired here, so the filter update and the text
			// commit run without further setup.
			ItemChangedEvent += new PBM_EventHandler_dwn_ldws(this.itemchanged);
			LoseFocusEvent += new PBM_EventHandler(this.losefocus);
			
			this.OnInitialUpdate();
		}
	}
}
