/*
 * Add Item button of the transfer editor, placed below the line grid next to Delete Item; a click
 * appends a blank line through the details DataWindow.
 */
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("X", 3209, typeof(PBInt), "Y", 1684, typeof(PBInt), "Width", 297, typeof(PBInt), "Height", 92, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "BringToTop", true, typeof(PBBoolean), "TextSize", -8, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Add Item", typeof(PBString))]
public class c__cb_add_line : PBCommandButton {

	#region ---------- Constructors and Destructors ----------

	public c__cb_add_line() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// ue_add_row appends the row, seeds quantity 0, an empty parent and a line id, then focuses
	/// it; ue_postopen disables this button in read-only or receive mode.
	/// </summary>
	[PB.PBEvent("clicked")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked() {
		((c__uo_edit_transfer_ml)this.Parent).dw_details.ue_add_row();
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	/// <summary>
	/// Repeats the layout, font and caption from the class attribute, then wires ClickedEvent to
	/// clicked().
	/// </summary>
	private void _init() {
		this.X = 3209;
		this.Y = 1684;
		this.Width = 297;
		this.Height = 92;
		this.TabOrder = 10;
		this.BringToTop = true;
		this.TextSize = -8;
		this.Weight = 400;
		this.FontCharSet = PBFontCharSet.RussianCharSet;
		this.FontPitch = PBFontPitch.Variable;
		this.FontFamily = PBFontFamily.Swiss;
		this.FaceName = "Tahoma";
		this.Text = "Add Item";
		this.ClickedEvent += this.clicked;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
