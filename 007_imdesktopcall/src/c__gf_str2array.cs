/*
 * Splits szstr at each occurrence of szseparator, appends the pieces after any elements already in
 * dim, and returns dim's new upper bound.
 */
using Sybase.PowerBuilder;

[PBGroup("gf_str2array", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__gf_str2array : PBFunction_Object
{
	[PBFunction("gf_str2array", new string[] {"character", "character", "ref string"}, PBModifier.Null, PBFunctionType.System)]
	public static PBLong gf_str2array([PBReadOnly()] [PBArray(typeof(PBChar))] PBUnboundedCharArray szstr, [PBArray(typeof(PBChar))] PBUnboundedCharArray szseparator, [PBArray(typeof(PBString))] ref PBUnboundedStringArray dim)
	{
		PBLong jj = PBLong.DefaultValue;
		PBLong ii = 0;

		jj = 1;

		ii = PBSystemFunctions.Pos((PBString)szstr, (PBString)szseparator, jj);

		while (ii > 0) 
		{
			// Two adjacent separators yield an empty element, because the Mid length ii - jj is
			// then 0.
			dim[((PBUnboundedArray)dim).Extend(PBSystemFunctions.UpperBound(dim) + 1)] = PBSystemFunctions.Mid((PBString)szstr, jj, ii - jj);

			jj = ii + 1;

			ii = PBSystemFunctions.Pos((PBString)szstr, (PBString)szseparator, jj);
		}

		// The trailing piece is added only if at least one separator was found and the piece is
		// not empty. With "a,b" and ",", the loop adds "a" and this step adds "b". A string with
		// no separator adds nothing.
		if (jj > 1 && !c__gf_empty.gf_empty(PBSystemFunctions.Mid((PBString)szstr, jj))) 
		{
			dim[((PBUnboundedArray)dim).Extend(PBSystemFunctions.UpperBound(dim) + 1)] = PBSystemFunctions.Mid((PBString)szstr, jj);
		}

		return PBSystemFunctions.UpperBound(dim);
	}
}
