/*
 * Print button of the transfer editor; the click calls the editor's ue_print, which raises
 * ue_print on the enclosing window.
 */
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("X", 1906, typeof(PBInt), "Y", 2108, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Print", typeof(PBString))]
public class c__cb_print : PBCommandButton {

	#region ---------- Constructors and Destructors ----------

	public c__cb_print() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// This button's own ue_print has no body, and clicking does not call it.
	/// </summary>
	[PB.PBEvent("ue_print")]
	public virtual void ue_print() {
	}

	/// <summary>
	/// Goes through the editor so printing is handled once, by the editor's parent window.
	/// </summary>
	[PB.PBEvent("clicked")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked() {
		((c__uo_edit_transfer_ml)this.Parent).ue_print();
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	private void _init() {
		this.X = 1906;
		this.Y = 2108;
		this.Width = 402;
		this.Height = 112;
		this.TabOrder = 20;
		this.TextSize = -10;
		this.Weight = 400;
		this.FontCharSet = PBFontCharSet.RussianCharSet;
		this.FontPitch = PBFontPitch.Variable;
		this.FontFamily = PBFontFamily.Swiss;
		this.FaceName = "Tahoma";
		this.Text = "Print";
		this.ClickedEvent += this.clicked;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
