/*
 * Nested control classes of the w_basic_customization window: a Cancel command button and six
 * checkboxes for company details. Each control's constructor calls _init, which assigns position,
 * size, tab order, font and caption, attaches the clicked override to ClickedEvent, and then calls
 * OnInitialUpdate. Clicking Cancel closes the parent window. Clicking any checkbox passes that
 * box's Tag string and its Checked state to the parent's uf_company_info_visible, so the Tag is
 * the only thing telling that method which box was clicked. The checkboxes sit in two columns at X
 * 105 and 937, with rows at Y 1344, 1448 and 1552.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_basic_customization : PBWindow
{		//w_basic_customization
	/// <summary>
	/// The array holds triples of property name, value and type, and each value matches an
	/// assignment in _init (X 3310, Y 1732, Text "Cancel"), so a layout change must be made in both
	/// places.
	/// </summary>
	[PBFieldInfoCollection(new object[] { "X", 3310, typeof(PBInt), "Y", 1732, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 150, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Cancel", typeof(PBString) })]
	public class c__cb_cancel : Sybase.PowerBuilder.Win.PBCommandButton
	{		//w_basic_customization.cb_cancel
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.clicked)]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;
			// The cast requires the button's Parent to be a c__w_basic_customization. Closing that
			// parent window is the button's only effect, and the handler returns 0 after the call.
			PBSystemFunctions.Close((c__w_basic_customization)this.Parent);
			return new PBLong(0);
		}

		// Runs from the constructor. The properties come first, then the event hookup, and
		// OnInitialUpdate comes last, after every property and the handler are set.
		private void _init()
		{
			X = new PBInt(3310);
			Y = new PBInt(1732);
			Width = new PBInt(402);
			Height = new PBInt(112);
			TabOrder = new PBInt(150);
			// The same TextSize, Weight, character set, pitch, family and Tahoma face are repeated
			// in every control of this file, so a font change must be applied to each of them.
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			Text = new PBString("Cancel");
			// Adds the clicked override to ClickedEvent before OnInitialUpdate runs. The checkbox
			// classes below do the same.
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cb_cancel()
		{
			this._init();
		}
	}

	/// <summary>
	/// The Tag "label_website" in this array is the key passed to uf_company_info_visible, and it
	/// matches the Tag assigned in _init.
	/// </summary>
	[PBFieldInfoCollection(new object[] { "Tag", "label_website", typeof(PBString), "X", 937, typeof(PBInt), "Y", 1552, typeof(PBInt), "Width", 562, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 120, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Web Site Address", typeof(PBString) })]
	public class c__cbx_website : PBCheckBox
	{		//w_basic_customization.cbx_website
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.clicked)]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;

			((c__w_basic_customization)this.Parent).uf_company_info_visible(this.Tag, this.Checked);
			return new PBLong(0);
		}

		private void _init()
		{
			// Changing this string changes the key the parent window receives on every click of
			// this box.
			Tag = new PBString("label_website");
			// Right column, bottom row: X 937 and Y 1552, below email at 1448 and phone at 1344,
			// so the rows are 104 units apart.
			X = new PBInt(937);
			Y = new PBInt(1552);
			Width = new PBInt(562);
			Height = new PBInt(80);
			// Tab stops for the six boxes run from 70 to 120 in steps of 10, ahead of Cancel at
			// 150.
			TabOrder = new PBInt(120);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Web Site Address");
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cbx_website()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "Tag", "label_email", typeof(PBString), "X", 937, typeof(PBInt), "Y", 1448, typeof(PBInt), "Width", 494, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 110, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "E-mail Address", typeof(PBString) })]
	public class c__cbx_email : PBCheckBox
	{		//w_basic_customization.cbx_email
		[PBEventToken(PBEventTokens.clicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;

			((c__w_basic_customization)this.Parent).uf_company_info_visible(this.Tag, this.Checked);
			return new PBLong(0);
		}

		private void _init()
		{
			Tag = new PBString("label_email");
			X = new PBInt(937);
			// Middle row of the right column, between phone at 1344 and website at 1552.
			Y = new PBInt(1448);
			Width = new PBInt(494);
			Height = new PBInt(80);
			TabOrder = new PBInt(110);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("E-mail Address");
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cbx_email()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "Tag", "label_phone", typeof(PBString), "X", 937, typeof(PBInt), "Y", 1344, typeof(PBInt), "Width", 485, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 100, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Phone Number", typeof(PBString) })]
	public class c__cbx_phone : PBCheckBox
	{		//w_basic_customization.cbx_phone
		[PBEventToken(PBEventTokens.clicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;

			((c__w_basic_customization)this.Parent).uf_company_info_visible(this.Tag, this.Checked);
			return new PBLong(0);
		}

		private void _init()
		{
			Tag = new PBString("label_phone");
			X = new PBInt(937);
			// Top row of the right column, level with the company name box at X 105.
			Y = new PBInt(1344);
			Width = new PBInt(485);
			Height = new PBInt(80);
			TabOrder = new PBInt(100);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Phone Number");
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cbx_phone()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "Tag", "label_fax", typeof(PBString), "X", 105, typeof(PBInt), "Y", 1552, typeof(PBInt), "Width", 416, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 90, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Fax Number", typeof(PBString) })]
	public class c__cbx_fax : PBCheckBox
	{		//w_basic_customization.cbx_fax
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.clicked)]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;

			((c__w_basic_customization)this.Parent).uf_company_info_visible(this.Tag, this.Checked);
			return new PBLong(0);
		}

		private void _init()
		{
			Tag = new PBString("label_fax");
			// Bottom row of the left column, level with the website box on the right.
			X = new PBInt(105);
			Y = new PBInt(1552);
			Width = new PBInt(416);
			Height = new PBInt(80);
			TabOrder = new PBInt(90);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Fax Number");
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cbx_fax()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "Tag", "comp_addr", typeof(PBString), "X", 105, typeof(PBInt), "Y", 1448, typeof(PBInt), "Width", 571, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Company Address", typeof(PBString) })]
	public class c__cbx_comp_addr : PBCheckBox
	{		//w_basic_customization.cbx_comp_addr
		[PBEvent("clicked")]
		[PBEventToken(PBEventTokens.clicked)]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;

			((c__w_basic_customization)this.Parent).uf_company_info_visible(this.Tag, this.Checked);
			return new PBLong(0);
		}

		private void _init()
		{
			// The Tag here, in the attribute array, and in the key handled by
			// uf_company_info_visible must all stay the same string.
			Tag = new PBString("comp_addr");
			X = new PBInt(105);
			Y = new PBInt(1448);
			// Width 571 is the widest of the six boxes. Widths range from 416 for fax to 571 here,
			// and every box has a height of 80.
			Width = new PBInt(571);
			Height = new PBInt(80);
			TabOrder = new PBInt(80);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Company Address");
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cbx_comp_addr()
		{
			this._init();
		}
	}

	[PBFieldInfoCollection(new object[] { "Tag", "comp_name", typeof(PBString), "X", 105, typeof(PBInt), "Y", 1344, typeof(PBInt), "Width", 512, typeof(PBInt), "Height", 80, typeof(PBInt), "TabOrder", 70, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Company Name", typeof(PBString) })]
	public class c__cbx_comp_name : PBCheckBox
	{		//w_basic_customization.cbx_comp_name
		[PBEventToken(PBEventTokens.clicked)]
		[PBEvent("clicked")]
		public override PBLong clicked()
		{
			PBLong retval = PBLong.DefaultValue;

			((c__w_basic_customization)this.Parent).uf_company_info_visible(this.Tag, this.Checked);
			return new PBLong(0);
		}

		private void _init()
		{
			Tag = new PBString("comp_name");
			// Top row of the left column, at X 105 and Y 1344.
			X = new PBInt(105);
			Y = new PBInt(1344);
			Width = new PBInt(512);
			Height = new PBInt(80);
			// Tab order 70 is the lowest of the six boxes, so keyboard focus reaches this box
			// before phone at 100 and website at 120.
			TabOrder = new PBInt(70);
			TextSize = new PBInt(-10);
			Weight = new PBInt(400);
			FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
			FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
			FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
			FaceName = new PBString("Tahoma");
			TextColor = new PBLong(33554432);
			BackColor = new PBLong(67108864);
			Text = new PBString("Company Name");
			ClickedEvent	+= clicked;
			OnInitialUpdate();
		}


		public c__cbx_comp_name()
		{
			this._init();
		}
	}
}
