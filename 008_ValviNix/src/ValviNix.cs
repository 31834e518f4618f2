/*
 * Converts a source definition made of lines such as datawindow(...), column(...) and table(...)
 * into a reduced text that keeps only selected properties. Parse_SRD walks the input one line at a
 * time and classifies each line by its first word. Known element lines go to Parse_SRD_Element,
 * which removes the "kind(" prefix and the closing ")" and passes the body to
 * Parse_SRD_Properties. That method keeps only the name=value pairs named in the whitelist for
 * that kind, in whitelist order. A "table" line and the unrecognised lines after it are buffered
 * and later emitted verbatim. The methods are static, share no state, and treat the string
 * helpers' positions as 1-based, with 0 from Pos meaning "not found".
 */
using System.Collections;
using System.Text;

namespace ValviNix
{
    /// <summary>
    /// Groups the static parsing methods; no instance fields exist, so nothing is shared between
    /// calls.
    /// </summary>
    public class ValviNix
    {
        /// <summary>
        /// Has nothing to initialise; the static methods below can be called without creating an
        /// instance.
        /// </summary>
        public ValviNix()
        {
        }

        /// <summary>
        /// Rewrites one element string, given either as a single line or, for a table, as the
        /// buffered table text. The first word selects the element kind and its whitelist. The text
        /// after "kind(" has one trailing ')' removed, is filtered by Parse_SRD_Properties, and is
        /// rewrapped as "kind(...)" plus CRLF. For example, "datawindow(units=0 color=16777215
        /// processing=0 print.preview=no)" becomes "datawindow(units=0 color=16777215
        /// processing=0)\r\n", because print.preview is not in the whitelist. Table text is
        /// returned unchanged plus CRLF. An unknown or empty first word gives an empty string.
        /// </summary>
        public static string Parse_SRD_Element(string as_element)
        {
            // v1.0
            string ls_parsed;
            string ls_token;
            // Each whitelist is a ';'-separated list with a leading and a trailing ';'.
            // Parse_SRD_Properties walks it by index, so the order here is the order in which kept
            // properties are written. Adding a name here is enough to let that property through
            // for datawindow elements.
            const string mls_datawindow_enabled_properties = ";" +
              "units" + ";" +
              "timer_interval" + ";" +
              "color" + ";" +
              "processing" + ";" +
              "print.documentname" + ";" +
              "print.orientation" + ";" +
              "print.margin.left" + ";" +
              "print.margin.right" + ";" +
              "print.margin.top" + ";" +
              "print.margin.bottom" + ";" +
              "print.paper.size" + ";" +
              "print.paper.source" + ";" +
              "selected.mouse" + ";" +
              "";

            // Whitelist for detail elements. Any property not named here is dropped from the
            // output without any report.
            const string mls_detail_enabled_properties = ";" +
              "height" + ";" +
              "color" + ";" +
              "height.autosize" + ";" +
              "";

            // Header, summary and footer carry identical two-entry lists, but they are separate
            // constants, so widening one band's list leaves the others unchanged.
            const string mls_header_enabled_properties = ";" +
              "height" + ";" +
              "color" + ";" +
              "";

            // Whitelist for summary elements; same content as the header list.
            const string mls_summary_enabled_properties = ";" +
              "height" + ";" +
              "color" + ";" +
              "";

            // Whitelist for footer elements; same content as the header list.
            const string mls_footer_enabled_properties = ";" +
              "height" + ";" +
              "color" + ";" +
              "";

            // Whitelist for text elements. The text value is often quoted and may hold spaces,
            // which survive only because Parse_SRD_Properties reads a quoted value up to its
            // closing quote.
            const string mls_text_enabled_properties = ";" +
              "name" + ";" +
              "visible" + ";" +
              "band" + ";" +
              "font.charset" + ";" +
              "font.face" + ";" +
              "font.family" + ";" +
              "font.height" + ";" +
              "font.pitch" + ";" +
              "font.weight" + ";" +
              "font.italic" + ";" +
              "font.underline" + ";" +
              "font.strikethrough" + ";" +
              "background.mode" + ";" +
              "background.color" + ";" +
              "color" + ";" +
              "alignment" + ";" +
              "border" + ";" +
              "x" + ";" +
              "y" + ";" +
              "height" + ";" +
              "width" + ";" +
              "text" + ";" +
              "";

           // Rectangles are placed by x, y, height and width. Lines, below, are placed by two end
           // points instead.
           const string mls_rectangle_enabled_properties = ";" +
              "name" + ";" +
              "visible" + ";" +
              "band" + ";" +
              "pen.style" + ";" +
              "pen.width" + ";" +
              "pen.color" + ";" +
              "brush.hatch" + ";" +
              "brush.color" + ";" +
              "background.mode" + ";" +
              "background.color" + ";" +
              "x" + ";" +
              "y" + ";" +
              "height" + ";" +
              "width" + ";" +
              "";

            // Lines keep the end-point coordinates x1, y1, x2 and y2 rather than x, y, height and
            // width.
            const string mls_line_enabled_properties = ";" +
              "name" + ";" +
              "visible" + ";" +
              "band" + ";" +
              "background.mode" + ";" +
              "background.color" + ";" +
              "pen.style" + ";" +
              "pen.width" + ";" +
              "pen.color" + ";" +
              "x1" + ";" +
              "y1" + ";" +
              "x2" + ";" +
              "y2" + ";" +
              "";

            // Matching uses exact, case-sensitive Hashtable keys, so each name here must be
            // spelled exactly as it appears in the input, for example edit.autohscroll.
            const string mls_column_enabled_properties = ";" +
              "name" + ";" +
              "visible" + ";" +
              "height.autosize" + ";" +
              "band" + ";" +
              "id" + ";" +
              "x" + ";" +
              "y" + ";" +
              "height" + ";" +
              "width" + ";" +
              "color" + ";" +
              "border" + ";" +
              "alignment" + ";" +
              "format" + ";" +
              "edit.focusrectangle" + ";" +
              "edit.siponfocus" + ";" +
              "edit.autohscroll" + ";" +
              "edit.autoselect" + ";" +
              "edit.autovscroll" + ";" +
              "edit.case" + ";" +
              "edit.codetable" + ";" +
              "edit.displayonly" + ";" +
              "edit.hscrollbar" + ";" +
              "edit.inputeditmode" + ";" +
              "edit.limit" + ";" +
              "edit.password" + ";" +
              "edit.vscrollbar" + ";" +
              "edit.validatecode" + ";" +
              "edit.nilisnull" + ";" +
              "edit.required" + ";" +
              "criteria.required" + ";" +
              "criteria.override_edit" + ";" +
              "crosstab.repeat" + ";" +
              "background.mode" + ";" +
              "background.color" + ";" +
              "font.charset" + ";" +
              "font.face" + ";" +
              "font.family" + ";" +
              "font.height" + ";" +
              "font.pitch" + ";" +
              "font.weight" + ";" +
              "font.italic" + ";" +
              "font.underline" + ";" +
              "font.strikethrough" + ";" +
              "tabsequence" + ";" +
              "";

            // Whitelist for bitmap elements, including the filename property.
            const string mls_bitmap_enabled_properties = ";" +
              "name" + ";" +
              "visible" + ";" +
              "band" + ";" +
              "filename" + ";" +
              "x" + ";" +
              "y" + ";" +
              "height" + ";" +
              "width" + ";" +
              "border" + ";" +
              "";

            // An expression value that contains spaces is kept whole only when it is quoted, since
            // an unquoted value ends at the first space.
            const string mls_compute_enabled_properties = ";" +
              "name" + ";" +
              "visible" + ";" +
              "band" + ";" +
              "font.charset" + ";" +
              "font.face" + ";" +
              "font.family" + ";" +
              "font.height" + ";" +
              "font.pitch" + ";" +
              "font.weight" + ";" +
              "font.italic" + ";" +
              "font.underline" + ";" +
              "font.strikethrough" + ";" +
              "background.mode" + ";" +
              "background.color" + ";" +
              "color" + ";" +
              "x" + ";" +
              "y" + ";" +
              "height" + ";" +
              "width" + ";" +
              "format" + ";" +
              "expression" + ";" +
              "alignment" + ";" +
              "border" + ";" +
              "crosstab.repeat" + ";" +
              "";

            // Only the border property is kept for htmltable elements.
            const string mls_htmltable_enabled_properties = ";" +
              "border" + ";" +
              "";

            // These names are mixed-case and must match the input's case exactly, because the
            // lookup is case-sensitive.
            const string mls_htmlgen_enabled_properties = ";" +
              "clientComputedFields" + ";" +
              "clientEvents" + ";" +
              "clientFormatting" + ";" +
              "clientScriptable" + ";" +
              "clientValidation" + ";" +
              "generateJavaScript" + ";" +
              "netscapeLayers" + ";" +
              "";

            // The loop body either returns or breaks on its first pass, so it runs at most once.
            // An input whose Alltrim result is empty skips it and gets an empty string.
            while (as_element.Alltrim().Length > 0)
            {
                // Trimming first means the "kind(" prefix starts at position 1, which the Mid
                // offsets below depend on.
                as_element = as_element.Alltrim();
                // Cutting at '(' or a space isolates the element kind, such as column from
                // column(band=detail ...).
                ls_token = as_element.Token("( ");
                // Each branch compares the kind exactly and pairs it with its own whitelist.
                if (ls_token.Equal("datawindow"))
                {
                    // The output reuses the same kind name and opening parenthesis.
                    ls_parsed = "datawindow(";
                    // Starts at 1-based position "datawindow(".Length + 1 = 12, which skips the
                    // kind and its '('. This requires the '(' to follow the kind directly, with no
                    // space between them.
                    as_element = as_element.Mid("datawindow(".Length + 1);
                    // Mid from position Length yields only the last character. If that character
                    // is ')', it is cut off so it does not become part of the last property value.
                    // Only one ')' is removed.
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    // Only whitelisted pairs come back, already space-separated and trimmed.
                    ls_parsed += Parse_SRD_Properties(as_element, mls_datawindow_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("header"))
                {
                    // Header, summary, footer and detail follow the same prefix-strip, ')'-strip
                    // and filter steps as datawindow, each with its own whitelist.
                    ls_parsed = "header(";
                    as_element = as_element.Mid("header(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_header_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("summary"))
                {
                    // Same steps as header, using the summary whitelist.
                    ls_parsed = "summary(";
                    as_element = as_element.Mid("summary(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_summary_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("footer"))
                {
                    // Same steps as header, using the footer whitelist.
                    ls_parsed = "footer(";
                    as_element = as_element.Mid("footer(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_footer_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("detail"))
                {
                    // Same steps as header, with the detail whitelist, which also keeps
                    // height.autosize.
                    ls_parsed = "detail(";
                    as_element = as_element.Mid("detail(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_detail_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("table"))
                {
                    // Table text is passed through untouched, with no property filtering, and one
                    // CRLF is added after it.
                    ls_parsed = as_element;
                    ls_parsed += "\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("text"))
                {
                    // For example, text(band=header text="Id" x=10 y=4 foo=1) gives
                    // text(band=header x=10 y=4 text="Id") plus CRLF. Here foo is dropped, and
                    // text moves last because it is last in the whitelist.
                    ls_parsed = "text(";
                    as_element = as_element.Mid("text(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_text_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("rectangle"))
                {
                    // Same steps, using the rectangle whitelist.
                    ls_parsed = "rectangle(";
                    as_element = as_element.Mid("rectangle(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_rectangle_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("line"))
                {
                    // Same steps, using the line whitelist.
                    ls_parsed = "line(";
                    as_element = as_element.Mid("line(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_line_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("column"))
                {
                    // Column elements go through the longest whitelist; every property outside it
                    // is removed.
                    ls_parsed = "column(";
                    as_element = as_element.Mid("column(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_column_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("bitmap"))
                {
                    // Same steps, using the bitmap whitelist.
                    ls_parsed = "bitmap(";
                    as_element = as_element.Mid("bitmap(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_bitmap_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("compute"))
                {
                    // Same steps, using the compute whitelist.
                    ls_parsed = "compute(";
                    as_element = as_element.Mid("compute(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_compute_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("htmltable"))
                {
                    // Same steps; only border can survive for htmltable.
                    ls_parsed = "htmltable(";
                    as_element = as_element.Mid("htmltable(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_htmltable_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else if (ls_token.Equal("htmlgen"))
                {
                    // Same steps, using the htmlgen whitelist.
                    ls_parsed = "htmlgen(";
                    as_element = as_element.Mid("htmlgen(".Length + 1);
                    if (as_element.Mid(as_element.Length).Equal(")"))
                        as_element = as_element.Mid(1, as_element.Length - 1);
                    ls_parsed += Parse_SRD_Properties(as_element, mls_htmlgen_enabled_properties);
                    ls_parsed += ")\r\n"; // carriage return for next element
                    return ls_parsed;
                }
                else
                {
                    // Any other first word, including an empty one, leaves the loop and reaches
                    // the empty result, so that element vanishes from Parse_SRD's output.
                    break;
                }
            }
            return "";
        }

        /// <summary>
        /// Splits a property body such as x=5 y=10 text="Name" into pairs and stores them in a
        /// Hashtable keyed by name. It then emits "name=value" for each whitelist entry that is
        /// present, separated by single spaces. For example, "foo=1 y=10 x=5 color=255" with the
        /// text whitelist gives "color=255 x=5 y=10": foo is dropped, and the order follows the
        /// whitelist rather than the input. An empty body or an empty whitelist returns an empty
        /// string.
        /// </summary>
        public static string Parse_SRD_Properties(string element, string enabled_properties)
        {
            // Accumulates "name=value " pieces; the final Alltrim removes the trailing space.
            StringBuilder li_return = new StringBuilder("");
            // Holds every parsed pair, whether whitelisted or not; filtering happens only after
            // parsing ends.
            Hashtable properties_hashtable = new Hashtable();
            string ls_token;
            string ls_property_name = "";
            string ls_property_value = "";
            string ls_enabled_property = "";

            if (element.Empty())
                return "";
            if (enabled_properties.Empty())
                return "";
            int li_pos;
            // Each pass consumes one name=value pair from the front of element. The loop ends when
            // no name is left or nothing follows an '='.
            while (true)
            {
                element = element.Alltrim();
                // The name ends at the first space or '='. An empty name means the body is used
                // up, and because of this check no empty key is ever stored.
                ls_token = element.Token(" =");
                if (ls_token.Empty())
                    break;
                ls_property_name = ls_token;
                // Pos gives a 1-based index, so adding 1 moves the remainder to just past the
                // first '='.
                li_pos = element.Pos("=") + 1;
                element = element.Mid(li_pos);
                // A final name that has '=' but no value ends parsing, and that name is not
                // stored.
                if (element.Empty())
                    break;
                element = element.Alltrim();
                // A value that opens with a double quote runs to its closing quote, so spaces
                // inside it stay part of the value.
                if (element.Mid(1, 1).Equal("\"")) // Next property is between double-quotes
                {
                    // The search starts at position 2, just after the opening quote, so that quote
                    // is not taken as the closing one.
                    li_pos = 2;
                    int li_pos2;
                    // need to check for string like ,"yellow"~r~nwhite"
                    while (true) // for ~" problem
                    {
                        // Example: for the input "a~"b" x=1, the quote at position 4 follows '~'
                        // and is skipped. The search resumes at 6 and finds the quote there after
                        // 'b', so the value becomes the first six characters.
                        li_pos2 = element.Pos("\"", li_pos);
                        // no double-quote ending
                        if (li_pos2 == 0)
                        {
                            // Without a closing quote, the whole rest of the body becomes this
                            // value and element is emptied. The next pass then finds no name and
                            // the loop ends.
                            ls_property_value = element;
                            element = "";
                            break;
                        }
                        else
                        {
                            // A quote preceded by '~' is escaped and belongs to the value; any
                            // other quote closes it.
                            if (!element.Mid(li_pos2 - 1, 1).Equal("~"))
                                break;
                            // Resumes two positions past the escaped quote, so the same quote is
                            // not found again.
                            li_pos = li_pos2 + 2;
                        }
                    }
                    // li_pos2 is 0 only in the unterminated case, where the value and element were
                    // already set above.
                    if (li_pos2 != 0)
                    {
                        // Takes everything from the opening quote through the closing quote, with
                        // both quotes kept in the value.
                        ls_property_value = element.Mid(1, li_pos2);
                        // The value sits at the start of element, so this drops it and leaves the
                        // remainder starting just after the closing quote.
                        element = element.Mid(element.Pos(ls_property_value) + ls_property_value.Length);
                    }
                }
                else
                {
                    // An unquoted value ends at the first space, so a value such as 0~tIf(...)
                    // with spaces would be cut short.
                    ls_property_value = element.Token(" ");
                    // Since element was trimmed, the value is found at position 1, and the
                    // remainder starts right after it.
                    element = element.Mid(element.Pos(ls_property_value) + ls_property_value.Length);
                }
                // Hashtable.Add throws ArgumentException if the same name occurs twice in one
                // body, so a duplicated property aborts the whole call.
                properties_hashtable.Add(ls_property_name, ls_property_value);
            }
            // Walking the whitelist rather than the Hashtable fixes the output order and leaves
            // out every unlisted property.
            int li_count = enabled_properties.Numtoken(";");
            for (int li_i = 1; li_i <= li_count; li_i++)
            {
                ls_enabled_property = enabled_properties.Token(";", li_i);
                // The lookup is exact and case-sensitive. Any empty token from the leading or
                // trailing ';' matches nothing, since no empty name is ever stored.
                if (properties_hashtable.ContainsKey(ls_enabled_property))
                    li_return.Append(ls_enabled_property + "=" + properties_hashtable[ls_enabled_property] + " ");

            }
            // Removes the trailing separator space. The result is empty when no whitelisted
            // property was present.
            element = li_return.ToString().Alltrim();
            return element;
        }

        /// <summary>
        /// Processes the whole source text line by line and returns the joined output of
        /// Parse_SRD_Element for the lines it keeps. Known element lines are converted at once. A
        /// table line opens a pending buffer that also collects each later unrecognised line.
        /// Header, generator and export/import lines produce no output. Most branches flush the
        /// pending buffer before handling their line, so a table's text is written just before the
        /// element that follows it.
        /// </summary>
        public static string Parse_SRD(string as_srd)
        {
            // v1.0
            int li_curr_pos;
            string ls_token;
            // Pending table text. The table line is stored as is, and each later unrecognised line
            // is appended followed by " \r\n". It is empty when nothing is pending.
            string ls_table_element = "";
            string ls_element;
            // Collects converted elements in the order their branches run.
            StringBuilder lblob_parsed = new StringBuilder("");

            // Leading and trailing whitespace are removed, so a blank input skips the loop and
            // returns an empty string.
            as_srd = as_srd.Alltrim();
            // Processing continues while any input remains, including a final line with no newline.
            while (!as_srd.Empty())
            {
                if (as_srd.Empty())
                    break;
                // Takes the first line of the remainder; TrimNoPrint then cleans it before it is
                // classified.
                ls_token = as_srd.Token("\r\n");
                ls_token = ls_token.TrimNoPrint();
                // A blank line, or a remainder whose first token comes out empty, is skipped up to
                // just past the next '\n'. Without any '\n' left, the loop ends.
                if (ls_token.Empty())
                {
                    li_curr_pos = as_srd.Pos("\n");
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + 1);
                    continue;
                }

                // The first word, cut at '(' or a space, selects the branch below. The full line
                // in ls_token is what gets converted or buffered.
                ls_element = ls_token.Token("( ");

                // Matched anywhere in the line rather than by first word. The line is skipped up
                // to the next '\n' with no output, and the pending buffer is left untouched.
                if (ls_token.Pos("PBExportHeader") > 0)
                {
                    li_curr_pos = as_srd.Pos("\n");
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + 1);
                }
                else if (ls_element.Equal("release"))
                {
                    // The output always declares release 9, whatever number the input line
                    // carries, and the pending buffer is not flushed here.
                    lblob_parsed.Append("release 9" + ";\r\n");
                    // Pos finds the first occurrence of the line's text, which is the current line
                    // since it begins the remainder. When the cleaned text cannot be found, the
                    // loop stops. The line break after it is left for the next pass to step over.
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("datawindow"))
                {
                    // Any pending table is written first so it precedes this element in the
                    // output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Only this one line is given to Parse_SRD_Element, which reads the element
                    // from it alone.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("header"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps as datawindow, applied to a header line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("summary"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a summary line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("footer"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a footer line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("detail"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a detail line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("table"))
                {
                    // A new table first flushes any earlier pending table. Then it starts a fresh
                    // buffer with this line. Nothing is written yet, because the unrecognised
                    // lines that follow still belong to this buffer.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    ls_table_element = ls_token;
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("text"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a text line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("rectangle"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a rectangle line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("column"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a column line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("bitmap"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a bitmap line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("compute"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a compute line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("line"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to a line element.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("htmltable"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to an htmltable line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("htmlgen"))
                {
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    // Same flush-then-convert steps, applied to an htmlgen line.
                    lblob_parsed.Append(Parse_SRD_Element(ls_token));
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("xhtmlgen"))
                {
                    // Generator and export/import lines are dropped: the pending table is flushed,
                    // then the line is skipped without any output of its own.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("xmlgen"))
                {
                    // Flushes, then skips the xmlgen line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("xsltgen"))
                {
                    // Flushes, then skips the xsltgen line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("jsgen"))
                {
                    // Flushes, then skips the jsgen line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("export.xml"))
                {
                    // Flushes, then skips the export.xml line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("import.xml"))
                {
                    // Flushes, then skips the import.xml line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("export.pdf"))
                {
                    // Flushes, then skips the export.pdf line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else if (ls_element.Equal("export.xhtml"))
                {
                    // Flushes, then skips the export.xhtml line without output.
                    if (!(ls_table_element.Empty()))
                    {
                        lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
                        ls_table_element = "";
                    }
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
                else
                {
                    // Any line whose first word matches no branch is appended to the pending text,
                    // even if no table line has been seen. On flush, Parse_SRD_Element checks only
                    // the first word of the whole buffer, so a buffer that does not begin with
                    // table or another known kind produces no output.
                    ls_table_element = ls_table_element + ls_token + " \r\n"; // carriage return as saving table summary line.
                    li_curr_pos = as_srd.Pos(ls_token);
                    if (li_curr_pos <= 0)
                        break;
                    as_srd = as_srd.Mid(li_curr_pos + ls_token.Length);
                }
            }
            // Flushes a table still pending at the end of input, including one followed only by
            // unrecognised lines.
            if (!(ls_table_element.Empty()))
                lblob_parsed.Append(Parse_SRD_Element(ls_table_element));
            // Returns an empty string when no line produced output.
            return lblob_parsed.ToString();
        }

    }
}
