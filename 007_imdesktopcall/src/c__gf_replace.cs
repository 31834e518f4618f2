/*
 * Replaces every occurrence of as_replace_it in as_initial_string with as_replace_with, scanning
 * left to right, and returns "" when any argument is null.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("gf_replace", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__gf_replace : PBFunction_Object
{
	[PBFunction("gf_replace", new string[] {"string", "string", "string"}, PBModifier.Null, PBFunctionType.System)]
	public static PBString gf_replace(PBString as_initial_string, PBString as_replace_it, PBString as_replace_with)
	{
		PBLong ll_found = PBLong.DefaultValue;

		PBString ls_return = PBString.DefaultValue;

		if (PBSystemFunctions.IsNull(as_initial_string)) 
		{
			return (PBString)"";
		}

		if (PBSystemFunctions.IsNull(as_replace_it)) 
		{
			return (PBString)"";
		}

		if (PBSystemFunctions.IsNull(as_replace_with)) 
		{
			return (PBString)"";
		}

		ls_return = as_initial_string;

		ll_found = 1;

		ll_found = PBSystemFunctions.Pos(ls_return, as_replace_it, ll_found);

		while (ll_found > 0) 
		{
			ls_return = PBSystemFunctions.Replace(ls_return, ll_found, PBSystemFunctions.Len(as_replace_it), as_replace_with);

			// The next search starts just after the inserted text, so the replacement is never
			// rescanned: replacing "a" with "aa" in "aa" finds 1 ("aaa"), then searches from 3 and
			// finds 3 ("aaaa"), then searches from 5 and finds nothing.
			ll_found = PBSystemFunctions.Pos(ls_return, as_replace_it, ll_found + PBSystemFunctions.Len(as_replace_with));
		}

		return ls_return;
	}
}
