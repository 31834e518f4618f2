/*
 * Counts the tokens in as_1, where a token is a run of characters none of which appear in the
 * delimiter set as_2. For example, "ab,,c" with "," gives 2.
 */
using Sybase.PowerBuilder;
using static Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("gf_numtoken", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_numtoken : PBFunction_Object
{
    [PBFunction("gf_numtoken", new string[] { "string", "string" }, PBModifier.NA, PBFunctionType.Function)]
    public static PBInt gf_numtoken(PBString as_1, PBString as_2)
    {
        PBLong li_pos = (PBLong)0;
        PBLong li_counter = (PBLong)0;
        PBBoolean ib_value = new PBBoolean(true);
        // A null input or null delimiter set returns 0, and so does an empty string.
        if (IsNull(as_1) | IsNull(as_2))
        {
            return 0;
        }

        if (as_1 == "")
        {
            return 0;
        }

        // A string that starts with a non-delimiter counts its first token here and clears the
        // flag, so the loop does not count that token again.
        if (Pos(as_2, Mid(as_1, 1, 1)) == 0)
        {
            li_counter += 1;
            ib_value = new PBBoolean(false);
        }

        li_pos = 1;
        while (li_pos <= Len(as_1))
        {
            // A delimiter re-arms the flag, and the next non-delimiter then starts and counts a
            // new token.
            if (Pos(as_2, Mid(as_1, li_pos, 1)) != 0)
            {
                ib_value = new PBBoolean(true);
            }
            else if (ib_value == new PBBoolean(true))
            {
                li_counter += 1;
                ib_value = new PBBoolean(false);
            }

            li_pos += 1;
        }

        return (PBInt)li_counter;
    }
}
