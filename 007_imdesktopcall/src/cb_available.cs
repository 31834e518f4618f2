/*
 * "Transfer available" button of the transfer editor: created hidden and disabled, it runs the
 * editor's uf_transfer_available, which cuts line quantities down to free stock at the source
 * location.
 */
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("Visible", false, typeof(PBBoolean), "X", 1806, typeof(PBInt), "Y", 1684, typeof(PBInt), "Width", 439, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Enabled", false, typeof(PBBoolean), "Text", "Transfer available", typeof(PBString))]
public class c__cb_available : PBCommandButton {

	#region ---------- Constructors and Destructors ----------

	public c__cb_available() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// uf_transfer_available asks the user for confirmation itself, so the click needs no guard
	/// here.
	/// </summary>
	[PB.PBEvent("clicked")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked() {
		((c__uo_edit_transfer_ml)this.Parent).uf_transfer_available();
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	private void _init() {
		// Stays hidden and disabled until dw_details.ue_check_button_status shows it for fill
		// transfers and enables it when some line has an item and a positive quantity.
		this.Visible = false;
		this.X = 1806;
		this.Y = 1684;
		this.Width = 439;
		this.Height = 92;
		this.TabOrder = 20;
		this.BringToTop = true;
		this.TextSize = -8;
		this.Weight = 400;
		this.FontCharSet = PBFontCharSet.RussianCharSet;
		this.FontPitch = PBFontPitch.Variable;
		this.FontFamily = PBFontFamily.Swiss;
		this.FaceName = "Tahoma";
		this.Enabled = false;
		this.Text = "Transfer available";
		this.ClickedEvent += this.clicked;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
