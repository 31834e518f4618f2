/*
 * Save button of the transfer editor; a click raises ue_save on the window that holds the editor,
 * which carries out the save.
 */
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PB = Sybase.PowerBuilder;
public partial class c__uo_edit_transfer_ml {

[PB.PBFieldInfoCollection("X", 992, typeof(PBInt), "Y", 2108, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 20, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "Text", "Save", typeof(PBString))]
public class c__cb_save : PBCommandButton {
	#region ---------- Constructors and Destructors ----------

	public c__cb_save() {
		this._init();
	}

	#endregion // ---------- Constructors and Destructors ----------

	#region ---------- Methods ----------

	/// <summary>
	/// No validation runs at this level; the click only raises ue_save one level above the editor.
	/// </summary>
	[PB.PBEvent("clicked")]
	[PB.PBEventToken(PB.PBEventTokens.pbm_bnclicked)]
	public override PBLong clicked() {
		((PBPowerObject)((c__uo_edit_transfer_ml)this.Parent)).GetParent().TriggerEvent("ue_save");
		return 0;
	}

	#endregion ---------- Methods ---------- 

	#region ---------- Private Methods ----------

	private void _init() {
		this.X = 992;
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
		this.Text = "Save";
		this.ClickedEvent += this.clicked;
		this.OnInitialUpdate();
	}

	#endregion ---------- Private Methods ---------- 

}

}
