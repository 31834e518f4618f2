/*
 * Judges the last statement run on the application's shared sqlca and tells the user about a
 * failure. It reads SQLCode and SQLErrText, so it must be called right after the statement it
 * checks, before anything else uses sqlca. It returns true on success or no rows, and false after
 * any message box.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
[PBGroupAttribute("gf_checksql", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_checksql: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_checksql", new string[] {@"string", @"integer"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBBoolean gf_checksql(PBString as_text, PBInt ai_mode)
	{
		PBString ls_error = new PBString("");
		PBLong ll_pos_p = new PBInt(1);
		// SQLCode 100 is PowerBuilder's no-rows result and counts as success here.
		if ((bool) (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBInt(100)))
		{
			return new PBBoolean(true);
		}

		if ((bool) (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
		{
			ls_error = c__imdesktop.GetCurrentApplication().sqlca.SQLErrText;
			// Tabs, then line feeds, in the error text become spaces, one occurrence per pass, so
			// the message reads on one line.
			while ((bool) new PBBoolean(true))
			{
				ll_pos_p = PBSystemFunctions.Pos(ls_error, new PBString("\t"));
				if ((bool) (ll_pos_p == new PBInt(0)))
				{
					break;
				}

				ls_error = PBSystemFunctions.Replace(ls_error, ll_pos_p, PBSystemFunctions.Len(new PBString("\t")), new PBString(" "));
			}

			while ((bool) new PBBoolean(true))
			{
				ll_pos_p = PBSystemFunctions.Pos(ls_error, new PBString("\n"));
				if ((bool) (ll_pos_p == new PBInt(0)))
				{
					break;
				}

				ls_error = PBSystemFunctions.Replace(ls_error, ll_pos_p, PBSystemFunctions.Len(new PBString("\n")), new PBString(" "));
			}

			// Mode 0 shows as_text above the error text, or the error alone when as_text is blank.
			// Mode 1 shows only as_text and stays silent when it is blank. Any other mode behaves
			// like mode 0.
			if ((bool) (ai_mode == new PBInt(0)))
			{
				if ((bool) (c__gf_empty.gf_empty(as_text)))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(@"SQL error", ls_error, new PBIconValue(PBIcon.Exclamation), new PBButtonValue(PBButton.Ok));
				}
				else
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(@"SQL error", (PBString)(as_text + new PBString("\n") + ls_error), new PBIconValue(PBIcon.Exclamation), new PBButtonValue(PBButton.Ok));
				}
			}
			else if ((bool) (ai_mode == new PBInt(1)))
			{
				if ((bool) (!(bool) (c__gf_empty.gf_empty(as_text))))
				{
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(@"SQL error", as_text, new PBIconValue(PBIcon.Exclamation), new PBButtonValue(PBButton.Ok));
				}
			}
			else if ((bool) (c__gf_empty.gf_empty(as_text)))
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(@"SQL error", ls_error, new PBIconValue(PBIcon.Exclamation), new PBButtonValue(PBButton.Ok));
			}
			else
			{
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(@"SQL error", (PBString)(as_text + new PBString("\n") + ls_error), new PBIconValue(PBIcon.Exclamation), new PBButtonValue(PBButton.Ok));
			}

			// Returns false for every nonzero code other than 100, whether or not a box was shown.
			return new PBBoolean(false);
		}

		return new PBBoolean(true);
	}

}
