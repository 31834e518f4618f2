/*
 * Implements the report-type dropdown, which ue_postopen fills. Picking a type loads its templates
 * into the list after any pending changes are saved or discarded.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	[PBFieldInfoCollection(new object[] { "X", 485, typeof(PBInt), "Y", 100, typeof(PBInt), "Width", 1001, typeof(PBInt), "Height", 432, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong) })]
	public class c__ddlb_reports : global::Sybase.PowerBuilder.Win.PBDropDownListBox
	{
		public c__ddlb_reports()
		{
			this._init();
		}

		// Runs only when the picked text differs from is_current_report. The very first pick,
		// while is_current_report is empty, skips the save prompt.
		public override PBLong selectionchanged(PBInt index)
		{
			PBString ls_current = default(PBString);
			try
			{
				ls_current = this.text(index);
				if ((PBBoolean)(((c__w_customize_reports)this.Parent).is_current_report != ls_current))
				{
					// When uf_change_templates returns false (Cancel or a failed save), the
					// previous type is reselected and the list keeps its rows and unsaved state.
					if ((PBBoolean)!c__gf_empty.gf_empty(((c__w_customize_reports)this.Parent).is_current_report) && !(PBBoolean)((c__w_customize_reports)this.Parent).uf_change_templates())
					{
						this.SelectItem(((c__w_customize_reports)this.Parent).is_current_report, new PBInt(1));
						return new PBLong(0);
					}

					((c__w_customize_reports)this.Parent).is_current_report = ls_current;
					((c__w_customize_reports)this.Parent).cbx_inactive.Enabled = new PBBoolean(true);
					((c__w_customize_reports)this.Parent).uf_retrieve_template();
				}

				return new PBLong(0);
			}
			finally
			{
			}
		}

		private void _init()
		{
			this.X = new PBInt(485);
			this.Y = new PBInt(100);
			this.Width = new PBInt(1001);
			this.Height = new PBInt(432);
			this.TabOrder = new PBInt(10);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			this.BorderStyle = (PBBorderStyleValue)PBBorderStyle.InsetLowered;
			// Routes SelectionChanged to the handler above.
			this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
			this.OnInitialUpdate();
		}
	}
}
