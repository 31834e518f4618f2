/*
 * Implements the zoom dropdown. Picking a percentage writes the bare number to em_zoom and applies
 * it to the preview through uf_set_zoom.
 */
using System.Runtime.CompilerServices;
using System.Drawing;
using Sybase.PowerBuilder;
public partial class c__w_customize_reports : global::Sybase.PowerBuilder.Win.PBWindow
{
	public class c__ddlb_zoom : global::Sybase.PowerBuilder.Win.PBDropDownListBox
	{
		public c__ddlb_zoom()
		{
			this._init();
		}

		public override PBLong selectionchanged(PBInt index)
		{
			try
			{
				// "Custom" leaves em_zoom unchanged so the user can type a value there.
				if ((PBBoolean)((PBString)this.Item[index] != new PBString("Custom")))
				{
					((c__w_customize_reports)this.Parent).em_zoom.Text = c__gf_replace.gf_replace((PBString)this.Item[index], new PBString("%"), new PBString(""));
					((c__w_customize_reports)this.Parent).uf_set_zoom();
				}

				return new PBLong(0);
			}
			finally
			{
			}
		}

		private void _init()
		{
			this.X = new PBInt(2103);
			this.Y = new PBInt(96);
			this.Width = new PBInt(343);
			this.Height = new PBInt(828);
			this.TabOrder = new PBInt(20);
			this.TextSize = new PBInt(-10);
			this.Weight = new PBInt(400);
			this.FontCharSet = (PBFontCharSetValue)PBFontCharSet.RussianCharSet;
			this.FontPitch = (PBFontPitchValue)PBFontPitch.Variable;
			this.FontFamily = (PBFontFamilyValue)PBFontFamily.Swiss;
			this.FaceName = new PBString("Tahoma");
			this.TextColor = new PBLong(33554432);
			// Unsorted, so the entries keep the order listed below, with "Custom" last.
			this.Sorted = new PBBoolean(false);
			this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 7 }), new PBString[] 
			{
				new PBString("20%"), new PBString("50%"), new PBString("75%"), new PBString("100%"), new PBString("150%"), new PBString("200%"), 
				new PBString("Custom")
			}));
			this.BorderStyle = (PBBorderStyleValue)PBBorderStyle.InsetLowered;
			this.SelectionChangedEvent += new PBM_EventHandler_i(this.selectionchanged);
			this.OnInitialUpdate();
		}
	}
}
