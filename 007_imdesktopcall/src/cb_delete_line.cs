/*
 * Delete Item button of the transfer editor, below the line grid next to Add Item; a click deletes
 * the focused line together with the rows grouped under it.
 */
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("X", 3520, typeof(PBInt), "Y", 1684, typeof(PBInt), "Width", 302, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Delete Item", typeof(PBString))]
public class c__cb_delete_line : PBCommandButton {
	#region ---------- Constructors and Destructors ----------

	public c__cb_delete_line() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// ue_delete_item works on the current row, and child rows (non-empty parent) go together with
	/// their head row; ue_postopen disables this button in read-only or receive mode.
	/// </summary>
	[PB.PBEvent("clicked")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked() {
		((c__uo_edit_transfer_ml)this.Parent).dw_details.ue_delete_item();
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	private void _init() {
		this.X = 3520;
		this.Y = 1684;
		this.Width = 302;
		this.Height = 92;
		this.TabOrder = 10;
		this.BringToTop = true;
		this.TextSize = -8;
		this.Weight = 400;
		this.FontCharSet = PBFontCharSet.RussianCharSet;
		this.FontPitch = PBFontPitch.Variable;
		this.FontFamily = PBFontFamily.Swiss;
		this.FaceName = "Tahoma";
		this.Text = "Delete Item";
		this.ClickedEvent += this.clicked;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
