/*
 * Rebuilds an expression string by walking it character by character, treating "(", ")", ",",
 * space and "=" as separators that are copied through unchanged. Each word between separators that
 * contains a dot (and, except for the final word, is not a number once double quotes are stripped)
 * is swapped for a value. The value comes first from gf_getreportparameter over ads_parameter,
 * then from ads_eval.Describe; if neither gives one, the word is kept as written. For example,
 * "f(t.c, 2)" keeps "f", "(", ", ", "2" and ")" and resolves only "t.c".
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static c__gf_replace;
using static c__gf_empty;
using static c__gf_token;
using static c__gf_getreportparameter;
using PBDataStore = Sybase.PowerBuilder.PBDataStore;

[PBGroup("gf_getevalstring", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_getevalstring : PBFunction_Object
{
    [PBFunction("gf_getevalstring", new string[] { "ref datastore", "ref datawindow", "string", "string" }, PBModifier.NA, PBFunctionType.Function)]
    public static PBString gf_getevalstring<T0, T1>(ref T0 ads_parameter, ref T1 ads_eval, PBString as_eval, PBString as_report_id)
        where T0 : PBDataStore
        where T1 : PBDataWindow
    {
        // Every character of this set ends the word being built; the separator itself is copied
        // into the result after that word is resolved.
        PBString ls_separator = new PBString("(), =");
        PBString e_value = new PBString("");
        PBString v_name = new PBString("");
        PBString s_value = default(PBString);
        PBInt li_count = default(PBInt);
        // True while characters are being gathered into v_name, so a separator knows there is a
        // pending word to flush; runs of separators therefore add no empty words.
        PBBoolean lb_string = new PBBoolean(false);
        li_count = 1;
        while (li_count <= Len(as_eval))
        {
            if (Pos(ls_separator, Mid(as_eval, li_count, 1)) > 0)
            {
                if (lb_string)
                {
                    // A dot marks a candidate column or parameter name; the IsNumber test keeps a
                    // decimal such as "1.5" as literal text.
                    if (Pos(v_name, ".") > 0 & !IsNumber(gf_replace(v_name, "\"", "")))
                    {
                        s_value = gf_getreportparameter<T0>(ref ads_parameter, gf_replace(v_name, "\"", ""));
                        if (!gf_empty(s_value))
                        {
                            // Single quotes in a parameter value become double quotes before the
                            // value is spliced into the expression.
                            s_value = gf_replace(s_value, "'", "\"");
                            e_value += s_value;
                        }
                        else
                        {
                            // Describe is asked about the raw word, quotes included, and its reply
                            // is passed through gf_token with double quote and tab delimiters,
                            // item 1.
                            s_value = gf_token(ads_eval.Describe(v_name), "\"\t", 1);
                            // "!" and "?" are Describe's replies when it cannot give a value, so
                            // either one means the original word is kept.
                            if (s_value != "!" & s_value != "?")
                            {
                                e_value += s_value;
                            }
                            else
                            {
                                e_value += v_name;
                            }
                        }
                    }
                    else
                    {
                        e_value += v_name;
                    }
                    // Clears the word and the flag so the next non-separator character starts a
                    // fresh name.
                    v_name = "";
                    lb_string = new PBBoolean(false);
                }

                e_value += Mid(as_eval, li_count, 1);
            }
            else
            {
                lb_string = new PBBoolean(true);
                v_name += Mid(as_eval, li_count, 1);
            }

            li_count += 1;
        }

        // A word that runs to the end of the string is never followed by a separator, so it is
        // resolved here; this test checks only for a dot, not for a number.
        if (!gf_empty(v_name))
        {
            if (Pos(v_name, ".") > 0)
            {
                s_value = gf_getreportparameter<T0>(ref ads_parameter, gf_replace(v_name, "\"", ""));
                if (!gf_empty(s_value))
                {
                    s_value = gf_replace(s_value, "'", "\"");
                    e_value += s_value;
                }
                else
                {
                    s_value = gf_token(ads_eval.Describe(v_name), "\"\t", 1);
                    if (s_value != "!" & s_value != "?")
                    {
                        e_value += s_value;
                    }
                    else
                    {
                        e_value += v_name;
                    }
                }
            }
            else
            {
                e_value += v_name;
            }
        }

        return e_value;
    }
}
