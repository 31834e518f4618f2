/*
 * Implements the Save button, which commits the template changes through the window's ue_save.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__cb_save : global::Sybase.PowerBuilder.Win.PBCommandButton
	{
		public c__cb_save()
		{
			this._init();
		}

		/// <summary>
		/// The result of ue_save is ignored here, because on failure uf_check_templates has already
		/// shown the user an error message.
		/// </summary>
		public override PBLong clicked()
		{
			try
			{
				((c__w_customize_reports)this.Parent).ue_save();
				return new PBLong(0);
			}
			finally
			{
			}
		}

		private void _init()
		{
			this.X = new PBInt(3301);
			this.Y = new PBInt(1896);
			this.Width = new PBInt(402);
			this.Height = new PBInt(112);
			this.TabOrder = new PBInt(70);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.Text = new PBString("Save");
			this.ClickedEvent += new PBM_EventHandler(this.clicked);
			this.OnInitialUpdate();
		}
	}
}
