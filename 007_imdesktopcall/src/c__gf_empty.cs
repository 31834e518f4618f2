/*
 * Treats a null string, or one that Trim reduces to "", as empty and everything else as not empty.
 * The null test runs first, so Trim never receives a null.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
[PBGroupAttribute("gf_empty", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_empty: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_empty", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBBoolean gf_empty(PBString ls_s)
	{
		if ((bool) PBSystemFunctions.IsNull(ls_s))
		{
			return new PBBoolean(true);
		}

		if ((bool) (PBSystemFunctions.Trim(ls_s) == new PBString("")))
		{
			return new PBBoolean(true);
		}

		return new PBBoolean(false);
	}

}
