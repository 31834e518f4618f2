/*
 * Resolves dotted names inside an expression by replacing them in place in the string rather than
 * rebuilding it. Words between "(", ")", ",", space and "=" are counted with gf_numtoken and read
 * one by one with gf_token. Each dotted word is looked up as a report parameter through the
 * application's sqlca for as_report_id, with a fallback to adw_eval.Describe. A word with no value
 * from either source is left untouched.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static c__gf_replace;
using static c__gf_empty;
using static c__gf_token;
using static c__gf_numtoken;
using static c__imdesktop;

[PBGroup("gf_getevalstring_full", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_getevalstring_full : PBFunction_Object
{
    [PBFunction("gf_getevalstring_full", new string[] { "ref datawindow", "string", "string" }, PBModifier.NA, PBFunctionType.Function)]
    public static PBString gf_getevalstring_full<T0>(ref T0 adw_eval, PBString as_eval, PBString as_report_id)
        where T0 : PBDataWindow
    {
        PBString lv_value = new PBString("");
        PBString ls_eval = default(PBString);
        PBString ls_token = default(PBString);
        PBLong li_count = default(PBLong);
        PBLong li_num = default(PBLong);
        // Words are read from this unchanged copy while replacements go into as_eval, so
        // substitutions cannot shift the word positions used by gf_token.
        ls_eval = as_eval;
        li_num = (PBLong)gf_numtoken(ls_eval, "(), =");
        li_count = 1;
        while (li_count <= li_num)
        {
            ls_token = gf_token(ls_eval, "(), =", (PBInt)li_count);
            if (Pos(ls_token, ".") > 0)
            {
                lv_value = GetCurrentApplication().sqlca.getreportparameter(as_report_id, gf_replace(ls_token, "\"", ""));
                if (!gf_empty(lv_value))
                {
                    lv_value = gf_replace(lv_value, "'", "\"");
                    // The parameter value, with single quotes turned into double quotes, is put in
                    // place of the word through gf_replace.
                    as_eval = gf_replace(as_eval, ls_token, lv_value);
                }
                else
                {
                    lv_value = gf_token(adw_eval.Describe(ls_token), "\"\t", 1);
                    // "!" and "?" mean Describe had no value, so as_eval keeps the word.
                    if (lv_value != "!" & lv_value != "?")
                    {
                        as_eval = gf_replace(as_eval, ls_token, lv_value);
                    }
                }
            }

            li_count += 1;
        }

        return as_eval;
    }
}
