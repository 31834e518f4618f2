/*
 * Strips every leading and trailing character whose code is 32 or below, such as spaces, tabs and
 * line breaks, and returns "" for a null or all-blank string.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
[PBGroupAttribute("gf_alltrim", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_alltrim: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_alltrim", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBString gf_alltrim(PBString ls_str)
	{
		PBBoolean lb_null = new PBBoolean(true);
		PBLong il_len = PBLong.DefaultValue;
		if ((bool) PBSystemFunctions.IsNull(ls_str))
		{
			return new PBString("");
		}
		il_len = new PBInt(1);
		while ((bool) (il_len <= PBSystemFunctions.Len(ls_str)))
		{
			// Cuts the string from the first character above code 32. For "  ab\t" that is
			// position 3, which leaves "ab\t".
			if ((bool) (PBSystemFunctions.Asc(PBSystemFunctions.Mid(ls_str, il_len, new PBInt(1))) > new PBInt(32)))
			{
				lb_null = new PBBoolean(false);
				ls_str = PBSystemFunctions.Mid(ls_str, il_len);
				break;
			}

			il_len += 1;
		}

		// Still true when no character passed the test, and that includes an empty input.
		if ((bool) (lb_null))
		{
			return new PBString("");
		}

		il_len = PBSystemFunctions.Len(ls_str);
		while ((bool) (il_len >= new PBInt(1)))
		{
			if ((bool) (PBSystemFunctions.Asc(PBSystemFunctions.Mid(ls_str, il_len, new PBInt(1))) > new PBInt(32)))
			{
				// Keeps the first il_len characters, so "ab\t", whose last visible character is at
				// 2, becomes "ab".
				ls_str = PBSystemFunctions.Mid(ls_str, new PBInt(1), il_len);
				break;
			}

			il_len += new PBInt(-1);
		}

		return ls_str;
	}

}
