using System;
using System.Drawing;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

/// <summary>
/// Tooltips for the controls of a window (uo_window creates one with every window). of_addtool
/// attaches a tip text to a control; the colours, the wrap width and the delay before a tip
/// shows apply to all of them.
/// </summary>
[PBGroup("uo_tooltip", PBGroupType.UserObject, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public partial class c__uo_tooltip : PBNonVisualObject
{
	// Delay kinds of of_setdelaytime (the Windows TTDT_ values).
	public static readonly PBInt ttdt_automatic = new PBInt(0);
	public static readonly PBInt ttdt_reshow = new PBInt(1);
	public static readonly PBInt ttdt_autopop = new PBInt(2);
	public static readonly PBInt ttdt_initial = new PBInt(3);
	// Flag of of_addtool: the tip follows the control's own mouse messages (TTF_SUBCLASS).
	public static readonly PBInt ttf_subclass = new PBInt(16);

	ToolTip i_tooltip = new ToolTip();
	PBLong il_maxwidth = new PBLong(0);
	PBLong il_bkcolor = PBLong.NullValue;
	PBLong il_textcolor = PBLong.NullValue;

	[PBFunction("of_setmaxwidth", new string[] { "long" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt of_setmaxwidth(PBLong al_width)
	{
		il_maxwidth = al_width;
		return new PBInt(1);
	}

	[PBFunction("of_settipbkcolor", new string[] { "long" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt of_settipbkcolor(PBLong al_color)
	{
		il_bkcolor = al_color;
		uf_apply_colors();
		return new PBInt(1);
	}

	[PBFunction("of_settiptextcolor", new string[] { "long" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt of_settiptextcolor(PBLong al_color)
	{
		il_textcolor = al_color;
		uf_apply_colors();
		return new PBInt(1);
	}

	/// <summary>Sets one delay in milliseconds; ttdt_automatic derives the others from it.</summary>
	[PBFunction("of_setdelaytime", new string[] { "integer", "integer" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt of_setdelaytime(PBInt ai_type, PBInt ai_time)
	{
		switch ((int)ai_type)
		{
			case 0: i_tooltip.AutomaticDelay = (int)ai_time; break;
			case 1: i_tooltip.ReshowDelay = (int)ai_time; break;
			case 2: i_tooltip.AutoPopDelay = (int)ai_time; break;
			case 3: i_tooltip.InitialDelay = (int)ai_time; break;
			default: return new PBInt(-1);
		}
		return new PBInt(1);
	}

	/// <summary>Attaches the tip text to the control; returns 1, or -1 for no control.</summary>
	[PBFunction("of_addtool", new string[] { "dragobject", "string", "integer" }, PBModifier.Public, PBFunctionType.Function)]
	public virtual PBInt of_addtool(PBWindowObject ado_object, PBString as_tiptext, PBInt ai_flags)
	{
		if (ado_object == null || PBSystemFunctions.IsNull(as_tiptext))
		{
			return new PBInt(-1);
		}
		i_tooltip.SetToolTip(ado_object, uf_wrap(as_tiptext.Value));
		foreach (Control l_inner in ado_object.Controls)
		{
			i_tooltip.SetToolTip(l_inner, uf_wrap(as_tiptext.Value));
		}
		return new PBInt(1);
	}

	/// <summary>Breaks the text into lines no wider than the maximum width (in pixels).</summary>
	string uf_wrap(string as_text)
	{
		if (il_maxwidth <= new PBLong(0))
		{
			return as_text;
		}
		System.Text.StringBuilder l_result = new System.Text.StringBuilder();
		string ls_line = "";
		foreach (string ls_word in as_text.Split(' '))
		{
			string ls_try = ls_line.Length == 0 ? ls_word : ls_line + " " + ls_word;
			if (ls_line.Length > 0 && TextRenderer.MeasureText(ls_try, SystemFonts.StatusFont).Width > (int)il_maxwidth)
			{
				l_result.Append(ls_line).Append('\n');
				ls_try = ls_word;
			}
			ls_line = ls_try;
		}
		return l_result.Append(ls_line).ToString();
	}

	void uf_apply_colors()
	{
		if (!PBSystemFunctions.IsNull(il_bkcolor))
		{
			i_tooltip.BackColor = uf_color(il_bkcolor);
		}
		if (!PBSystemFunctions.IsNull(il_textcolor))
		{
			i_tooltip.ForeColor = uf_color(il_textcolor);
		}
	}

	/// <summary>A PowerBuilder colour (red + 256 * green + 65536 * blue) as a Windows Forms colour.</summary>
	static Color uf_color(PBLong al_color)
	{
		long ll_color = (long)al_color;
		return Color.FromArgb((int)(ll_color & 0xFF), (int)((ll_color >> 8) & 0xFF), (int)((ll_color >> 16) & 0xFF));
	}

	[PBEvent("destroy")]
	public override void destroy()
	{
		i_tooltip.Dispose();
		base.destroy();
	}
}
