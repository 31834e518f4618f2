/*
 * Returns the ai_1-th token of as_1, counting from 1. A token is a run of characters none of which
 * occur in as_2, so any single character of as_2 acts as a separator. The result is "" when either
 * string is null or when as_1 has fewer tokens than ai_1.
 */
using Sybase.PowerBuilder;

[PBGroup("gf_token", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__gf_token : PBFunction_Object
{
	[PBFunction("gf_token", new string[] {"string", "string", "integer"}, PBModifier.Null, PBFunctionType.System)]
	public static PBString gf_token(PBString as_1, PBString as_2, PBInt ai_1)
	{
		PBLong ll_into_string_index = 0;
		PBLong ll_toke = 0;
		PBLong ll_w = PBLong.DefaultValue;
		PBBoolean ll_separator = true;

		PBString ls_value = "";

		if (PBSystemFunctions.IsNull(as_1) | PBSystemFunctions.IsNull(as_2)) 
		{
			return (PBString)"";
		}

		// A leading non-separator starts token 1 before the scan. When ai_1 is 1, that token is
		// copied up to the first separator or the end of the string.
		if (PBSystemFunctions.Pos(as_2, PBSystemFunctions.Mid(as_1, 1, 1)) == 0) 
		{
			ll_toke++;

			ll_separator = false;
			if (ll_toke == ai_1) 
			{
				ll_w = 1;

				while (ll_w <= PBSystemFunctions.Len(as_1)) 
				{
					if (PBSystemFunctions.Pos(as_2, PBSystemFunctions.Mid(as_1, ll_w, 1)) != 0) 
					{
						return (PBString)ls_value;
					}

					ls_value = (PBString)(PBString)ls_value + (PBString)PBSystemFunctions.Mid(as_1, ll_w, 1);

					ll_w++;
				}
			}
		}

		// ll_separator records that the previous character was a separator, so a token is counted
		// only at its first character. With "ab,,cd", "," and ai_1 2, "ab" is token 1, the count
		// reaches 2 at "c", and the result is "cd".
		ll_into_string_index = 1;

		while (ll_into_string_index <= PBSystemFunctions.Len(as_1)) 
		{
			if (PBSystemFunctions.Pos(as_2, PBSystemFunctions.Mid(as_1, ll_into_string_index, 1)) != 0) 
			{
				ll_separator = true;
				if (ll_toke == ai_1) 
				{
					for (ll_w = ll_into_string_index; ll_w <= PBSystemFunctions.Len(as_1); ll_w++) 
					{
						if (PBSystemFunctions.Pos(as_2, PBSystemFunctions.Mid(as_1, ll_w, 1)) != 0) 
						{
							return (PBString)ls_value;
						}

						ls_value = (PBString)(PBString)ls_value + (PBString)PBSystemFunctions.Mid(as_1, ll_w, 1);
					}
				}
			}
			else
			{
				if (ll_separator == true) 
				{
					ll_toke++;

					ll_separator = false;
					if (ll_toke == ai_1) 
					{
						for (ll_w = ll_into_string_index; ll_w <= PBSystemFunctions.Len(as_1); ll_w++) 
						{
							if (PBSystemFunctions.Pos(as_2, PBSystemFunctions.Mid(as_1, ll_w, 1)) != 0) 
							{
								return (PBString)ls_value;
							}

							ls_value = (PBString)(PBString)ls_value + (PBString)PBSystemFunctions.Mid(as_1, ll_w, 1);
						}
					}
				}
			}

			ll_into_string_index++;
		}

		return ls_value;
	}
}
