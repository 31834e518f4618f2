/*
 * Escapes a string for use inside a PowerBuilder expression by putting a tilde before every tilde,
 * single quote and double quote. For example, a'b becomes a~'b. An empty string is returned
 * unchanged.
 */
using Sybase.PowerBuilder;
using static Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("gf_preparestringforsearching", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_preparestringforsearching : PBFunction_Object
{
    [PBFunction("gf_preparestringforsearching", new string[] { "string" }, PBModifier.NA, PBFunctionType.Function)]
    public static PBString gf_preparestringforsearching(PBString as_input)
    {
        PBLong ll_pos = (PBLong)0;
        PBLong ll_final_length = (PBLong)0;
        ll_final_length = Len(as_input);
        if (ll_final_length > 0)
        {
            // Tildes are doubled first; otherwise the tildes inserted for the quotes below would
            // themselves be doubled.
            ll_pos = Pos(as_input, "~", 1);
            while (ll_pos > 0 & ll_pos <= ll_final_length)
            {
                // One character is replaced by two, so the length is recomputed before the next
                // search.
                as_input = Replace(as_input, ll_pos, 1, "~~");
                ll_final_length = Len(as_input);
                // Searching resumes two characters on, which skips the pair just inserted and
                // avoids matching the same tilde again.
                ll_pos = Pos(as_input, "~", ll_pos + 2);
            }

            ll_pos = Pos(as_input, "'", 1);
            while (ll_pos > 0 & ll_pos <= ll_final_length)
            {
                // The search restarts after the inserted "~'" pair, so the escaped quote is not
                // matched a second time.
                as_input = Replace(as_input, ll_pos, 1, "~'");
                ll_final_length = Len(as_input);
                ll_pos = Pos(as_input, "'", ll_pos + 2);
            }

            ll_pos = Pos(as_input, "\"", 1);
            while (ll_pos > 0 & ll_pos <= ll_final_length)
            {
                // Double quotes are escaped the same way, and the search skips the inserted pair
                // by its length of two.
                as_input = Replace(as_input, ll_pos, 1, "~\"");
                ll_final_length = Len(as_input);
                ll_pos = Pos(as_input, "\"", ll_pos + Len("~\""));
            }
        }

        return as_input;
    }
}
