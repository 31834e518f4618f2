/*
 * Shows a small dialog that lets the user pick a site from a drop-down and returns the choice to
 * whoever opened it. On open, the drop-down retrieves sites through the application's sqlca and
 * preselects the current row's locationid. If there are no rows, OK is disabled. Picking an item
 * updates il_location_id. OK copies that id into ist_parameters, while Cancel marks ist_parameters
 * with mode "cancel". Both buttons then go through ue_close, which closes the window and hands
 * ist_parameters back as the return value.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;


[PBGroup("w_generate_po_select_location", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollection(new Object[]{"Width", 1609, typeof(PBInt), "Height", 616, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Generate P.O. - Select Site", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean)})]
public partial class c__w_generate_po_select_location : PBWindow
{
	// OK button. Because it is the Default button, Enter triggers it as well, and its click passes
	// control to the window's ue_ok.
	[PBFieldInfoCollection(new Object[]{"X", 338, typeof(PBInt), "Y", 316, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "OK", typeof(PBString), "Default", true, typeof(PBBoolean)})]
	public class c__cb_ok : PBCommandButton
	{
		[PBEvent("clicked"), PBEventToken(PBEventTokens.pbm_bnclicked)]
		public override PBLong clicked()
		{
			((c__w_generate_po_select_location)this.Parent).ue_ok();
			return new PBLong(0);
		}

		// Sets the same layout values the attribute lists, then wires clicked to ClickedEvent.
		// OnInitialUpdate is called last, after every property is set.
		void _init()
		{
			this.X = new PBInt(338);
			this.Y = new PBInt(316);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("OK");
			this.Default = new PBBoolean(true);
			this.ClickedEvent += clicked;
			this.OnInitialUpdate();
		}

		public c__cb_ok()
		{
			this._init();
		}
	}
	// Cancel button, which Esc also triggers because Cancel is true. It sets mode to "cancel"
	// without writing location_id, so the opener can tell a dismissal from a confirmed site.
	[PBFieldInfoCollection(new Object[]{"X", 901, typeof(PBInt), "Y", 316, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString), "Cancel", true, typeof(PBBoolean)})]
	public class c__cb_cancel : PBCommandButton
	{
		[PBEventToken(PBEventTokens.pbm_bnclicked), PBEvent("clicked")]
		public override PBLong clicked()
		{
			((c__w_generate_po_select_location)this.Parent).ist_parameters.mode = new PBString("cancel");
			((c__w_generate_po_select_location)this.Parent).ue_close();
			return new PBLong(0);
		}

		void _init()
		{
			this.X = new PBInt(901);
			this.Y = new PBInt(316);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Cancel");
			this.Cancel = new PBBoolean(true);
			this.ClickedEvent += clicked;
			this.OnInitialUpdate();
		}

		public c__cb_cancel()
		{
			this._init();
		}
	}
	// Drop-down of sites built on d_locations_dddw. Its TabOrder of 10 puts it ahead of both
	// buttons at 20.
	[PBFieldInfoCollection(new Object[]{"X", 242, typeof(PBInt), "Y", 140, typeof(PBInt), "Width", 1111, typeof(PBInt), "Height", 88, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "Title", "none", typeof(PBString), "DataObject", "d_locations_dddw", typeof(PBString), "LiveScroll", true, typeof(PBBoolean)})]
	public class c__dw_locations : PBDataWindow
	{
		// Converts the chosen value text to a long (for example "17" becomes 17) and keeps it as
		// the pending site id. Only ue_ok copies it into ist_parameters.
		[PBEvent("itemchanged"), PBEventToken(PBEventTokens.pbm_dwnitemchange)]
		public override PBLong itemchanged(PBLong row, PBDWObject dwo, PBString data)
		{
			((c__w_generate_po_select_location)this.Parent).il_location_id = PBSystemFunctions.Long(data);
			return new PBLong(0);
		}

		void _init()
		{
			this.X = new PBInt(242);
			this.Y = new PBInt(140);
			this.Width = new PBInt(1111);
			this.Height = new PBInt(88);
			this.TabOrder = new PBInt(10);
			this.Title = new PBString("none");
			this.DataObject = new PBString("d_locations_dddw");
			this.RichTextToolbarActivation = new PBRichTextToolbarActivationValue(PBRichTextToolbarActivation.RichTextToolbarActivationNever);
			this.LiveScroll = new PBBoolean(true);
			this.ItemChangedEvent += itemchanged;
			this.OnInitialUpdate();
		}

		public c__dw_locations()
		{
			this._init();
		}
	}
	// Right-aligned prompt above the drop-down. It handles no events.
	[PBFieldInfoCollection(new Object[]{"X", 119, typeof(PBInt), "Y", 32, typeof(PBInt), "Width", 1403, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Please select site for generating purchase orders", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean)})]
	public class c__st_select_location : PBStaticText
	{
		void _init()
		{
			this.X = new PBInt(119);
			this.Y = new PBInt(32);
			this.Width = new PBInt(1403);
			this.Height = new PBInt(64);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BackColor = new PBLong(67108864);
			this.Text = new PBString("Please select site for generating purchase orders");
			this.Alignment = new PBAlignmentValue(PBAlignment.Right);
			this.FocusRectangle = new PBBoolean(false);
			this.OnInitialUpdate();
		}

		public c__st_select_location()
		{
			this._init();
		}
	}
	public c__cb_ok cb_ok;
	public c__cb_cancel cb_cancel;
	public c__dw_locations dw_locations;
	public c__st_select_location st_select_location;



	// Result record shared by the buttons and ue_close. Cancel writes mode, ue_ok writes
	// location_id, and ue_close returns it through CloseWithReturn.
	[PBVariable(VariableTypeKind.Instance, "ist_parameters", null, "w_generate_po_select_location", null, null, PBModifier.None, "")]
	public c__st_param ist_parameters = (c__st_param)((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).CreateInstance(typeof(c__st_param));

	// Pending site id, set by open from the current row and by itemchanged. It stays 0 when the
	// retrieve returns no rows.
	[PBVariable(VariableTypeKind.Instance, "il_location_id", null, "w_generate_po_select_location", 0, typeof(PBInt), PBModifier.None, "il_location_id = 0")]
	public PBLong il_location_id = new PBInt(0);


	[PBEvent("ue_ok")]
	public virtual void ue_ok()
	{
		// A null id is replaced with 0, so the returned location_id is never null.
		if ((bool)(PBSystemFunctions.IsNull(il_location_id)))
		{
			il_location_id = new PBInt(0);
		}
		ist_parameters.location_id = il_location_id;
		this.ue_close();

	}

	[PBEvent("ue_close")]
	public virtual void ue_close()
	{
		// Passes ist_parameters, through PBClone, as the value the opener receives. Both buttons
		// end up here.
		Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, PBSystemFunctions.PBClone(this.ist_parameters));
	}

	[PBEvent("create")]
	public override void create()
	{
		// Each control is created with this window as its parent, which the controls' casts of
		// Parent rely on. The Control array is then filled in the same order, with bounds 1 to 4.
		this.cb_ok = (c__cb_ok)this.CreateInstance(this, "c__cb_ok");
		this.cb_cancel = (c__cb_cancel)this.CreateInstance(this, "c__cb_cancel");
		this.dw_locations = (c__dw_locations)this.CreateInstance(this, "c__dw_locations");
		this.st_select_location = (c__st_select_location)this.CreateInstance(this, "c__st_select_location");
		this.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[]{1, 4}), new PBDragObject[]{this.cb_ok, this.cb_cancel, this.dw_locations, this.st_select_location}));

	}

	// Releases, through the current session, the four controls that create made.
	[PBEvent("destroy")]
	public override void destroy()
	{
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_ok);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.cb_cancel);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.dw_locations);
		((Sybase.PowerBuilder.IPBSession)Sybase.PowerBuilder.Win.PBSession.CurrentSession).DestroyObject(this.st_select_location);

	}

	[PBEvent("open"), PBEventToken(PBEventTokens.pbm_open)]
	public override PBLong open()
	{
		// SetTransObject must come before Retrieve so that the drop-down reads through the
		// application's sqlca transaction.
		this.dw_locations.SetTransObject((PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		this.dw_locations.Retrieve();
		// With rows, the current row's locationid becomes the default choice, so pressing OK
		// without touching the drop-down still returns a site. With no rows, OK is disabled and
		// only Cancel or the control menu can close the window.
		if ((bool)(this.dw_locations.RowCount() > new PBInt(0)))
		{
			il_location_id = (PBLong)((PBExtObject)this.dw_locations.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[]{this.dw_locations.GetRow()}), PBBoolean.True];
		}
		else
		{
			this.cb_ok.Enabled = new PBBoolean(false);
		}
		return new PBLong(0);

	}

	[PBEventToken(PBEventTokens.pbm_close), PBEvent("close")]
	public override PBLong close()
	{
		this.ue_close();
		return new PBLong(0);

	}

	public c__w_generate_po_select_location()
	{
		this._init();
	}
}
