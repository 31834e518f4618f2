/*
 * Flattens text to one line: every line feed becomes a space, then every carriage return is
 * deleted, so "a\r\nb" ends up as "a b".
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
[PBGroupAttribute("gf_check_string", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_check_string: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_check_string", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBString gf_check_string(PBString as_string)
	{
		// Each pass searches again from the start and replaces one occurrence, looping until Pos
		// returns 0.
		while ((bool) (PBSystemFunctions.Pos(as_string, new PBString("\n")) > new PBInt(0)))
		{
			as_string = PBSystemFunctions.Replace(as_string, PBSystemFunctions.Pos(as_string, new PBString("\n")), new PBInt(1), new PBString(" "));
		}

		// Runs after the line-feed pass, so a CR-LF pair collapses to one space rather than two.
		while ((bool) (PBSystemFunctions.Pos(as_string, new PBString("\r")) > new PBInt(0)))
		{
			as_string = PBSystemFunctions.Replace(as_string, PBSystemFunctions.Pos(as_string, new PBString("\r")), new PBInt(1), new PBString(""));
		}

		return as_string;
	}

}
