/*
 * Builds a panel with a size drop-down and five checkboxes that choose which parts of a barcode
 * label (company name, item name, sales description, unit of measure, sales price) are printed or
 * exported. uf_print_from_application reuses a single-row DataWindow as the label. For each row of
 * a caller's datastore it fills that row, then prints it as many times as the row's copynumber
 * column asks, after hiding and shifting label sections for unchecked boxes.
 * uf_print_from_idautomation writes one flat row per copy, saves it as an Excel file or, failing
 * that, as CSV, and then starts an external program with a label file. uf_set_size and
 * uf_save_size load and store the chosen size in the Config table under 'Item.Label.Size'. All
 * database work goes through the application's shared sqlca transaction.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

[PBGroup("uo_label_selection_items", PBGroupType.Win, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null), PBFieldInfoCollection(new object[] { "Width", 850, typeof(PBInt), "Height", 920, typeof(PBInt), "BackColor", 0x4000000, typeof(PBLong), "Text", "none", typeof(PBString), "TabTextColor", 0x2000000, typeof(PBLong), "PictureMaskColor", 0x20000000, typeof(PBLong) })]
public partial class c__uo_label_selection_items : PBUserObject
{
    // The text of this drop-down ("Normal" or "Large") selects both the label DataWindow and the
    // vertical step used when sections are hidden while printing.
    public c__uo_label_selection_items.c__ddlb_size ddlb_size;
    public c__uo_label_selection_items.c__st_2 st_2;
    public c__uo_label_selection_items.c__st_1 st_1;
    // The five checkboxes below are read by the print, export and uf_is_any_checked methods. Each
    // one controls a single label section, and each starts checked.
    public c__uo_label_selection_items.c__cbx_company cbx_company;
    public c__uo_label_selection_items.c__cbx_item cbx_item;
    public c__uo_label_selection_items.c__cbx_desc cbx_desc;
    public c__uo_label_selection_items.c__cbx_um cbx_um;
    public c__uo_label_selection_items.c__cbx_price cbx_price;

    // Returns true when at least one of the five checkboxes is ticked. It combines every box with
    // a non-short-circuit OR, so all five are read each time. A caller can use it to refuse to
    // print a label with nothing on it.
    [PBFunction("uf_is_any_checked", new string[0], PBModifier.Public, PBFunctionType.None)]
    public virtual PBBoolean uf_is_any_checked()
    {
        PBBoolean num = cbx_company.Checked;
        num |= cbx_item.Checked;
        num |= cbx_desc.Checked;
        num |= cbx_um.Checked;
        return num | cbx_price.Checked;
    }

    // Prints labels for every row of ids_param with copynumber of 1 or more. It builds a one-row
    // label datastore, adjusts the layout once for the unchecked boxes, and reads the company name
    // from the database. Then, for each source row, it overwrites the same label row and prints it
    // copynumber times into one print job. Rows whose barcode is longer than 18 characters are
    // reported and skipped.
    [PBFunction("uf_print_from_application", new string[] { "uo_datastore" }, PBModifier.Public, PBFunctionType.None)]
    public virtual void uf_print_from_application(c__uo_datastore ids_param)
    {
        c__uo_datastore cuodatastore = null;
        PBLong size = PBLong.DefaultValue;
        PBLong printJobNumber = PBLong.DefaultValue;
        PBLong num5 = PBLong.DefaultValue;
        PBLong num6 = PBLong.DefaultValue;
        PBLong num7 = PBLong.DefaultValue;
        PBString s = PBString.DefaultValue;
        PBString itemName = PBString.DefaultValue;
        PBString pBString3 = PBString.DefaultValue;
        PBString pBString4 = PBString.DefaultValue;
        PBString pBString5 = PBString.DefaultValue;
        PBString pBString6 = PBString.DefaultValue;
        // Holds the sales price of the current source row, which is reassigned for each row before
        // printing.
        PBDecimal num = new PBDecimal(0);
        PBInt num8 = PBInt.DefaultValue;
        // The layout and step are fixed for the whole call, so changing the drop-down during
        // printing has no effect until the next call.
        pBString5 = ddlb_size.Text;
        if ((pBString5 == "Large"))
        {
            pBString6 = "d_name_description_price_large";
            // Large labels move sections up by 94 units per hidden section; any other text,
            // including "Normal", uses 48.
            num8 = new PBInt(0x5e);
        }
        else
        {
            pBString6 = "d_name_description_price";
            num8 = new PBInt(0x30);
        }
        // This datastore is created per call and destroyed once the print job is closed or
        // cancelled.
        cuodatastore = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
        cuodatastore.DataObject = pBString6;
        // The label needs a transaction object even though its data is set in code rather than
        // retrieved.
        cuodatastore.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // Appends one empty row. Its number, kept in size, is the only row that every later write
        // targets, so each print shows just the current item.
        size = cuodatastore.InsertRow(0);
        // An insert result below 1 means no row exists to fill, so nothing is printed and only an
        // error box is shown.
        if ((size < new PBInt(1)))
        {
            PBWinFunctions.MessageBox("Error", "Fail to print label!", PBIcon.Exclamation);
        }
        else
        {
            PBLong num9;
            // Each hidden section moves every section below it up by the step. With a Normal label
            // and both company and item unchecked, salesdesc.Y is reduced twice by 48, so 300
            // becomes 204. Header.Width is also reduced by the step for each hidden section.
            if (!cbx_company.Checked)
            {
                cuodatastore.Modify("t_company_name.Visible= '0'");
                // Describe returns the current value as text. It is converted to an integer,
                // reduced by the step and written back with Modify, so these adjustments stack
                // across the blocks that follow.
                cuodatastore.Modify(((("name.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("name.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("salesdesc.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("salesdesc.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("bar.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("bar.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("barcode.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("barcode.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("salesprice.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("salesprice.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("ab.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("ab.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("Header.Width = '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("Header.Width")) - num8)) + "'")));
            }
            // Same pattern as the company block, but applied only to the sections below the item
            // name.
            if (!cbx_item.Checked)
            {
                cuodatastore.Modify("name.Visible= '0'");
                cuodatastore.Modify(((("salesdesc.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("salesdesc.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("bar.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("bar.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("barcode.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("barcode.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("salesprice.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("salesprice.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("ab.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("ab.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("Header.Width = '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("Header.Width")) - num8)) + "'")));
            }
            // Only the barcode, price and unit of measure sections sit below the description, so
            // only they are shifted.
            if (!cbx_desc.Checked)
            {
                cuodatastore.Modify("salesdesc.Visible= '0'");
                cuodatastore.Modify(((("bar.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("bar.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("barcode.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("barcode.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("salesprice.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("salesprice.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("ab.Y= '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("ab.Y")) - num8)) + "'")));
                cuodatastore.Modify(((("Header.Width = '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("Header.Width")) - num8)) + "'")));
            }
            // Price and unit of measure share one line. If both are off, both are hidden and the
            // header shrinks by the step plus 4 (52 for Normal). If only one is on, it takes the
            // full line at X 0 with width 1010. If both are on, the layout is left unchanged.
            if (!cbx_um.Checked & !cbx_price.Checked)
            {
                cuodatastore.Modify("salesprice.Visible= '0'");
                cuodatastore.Modify("ab.Visible= '0'");
                cuodatastore.Modify(((("Header.Width = '" + PBSystemFunctions.String(PBSystemFunctions.Integer(cuodatastore.Describe("Header.Width")) - num8 - new PBInt(4))) + "'")));
            }
            else if (!cbx_um.Checked & cbx_price.Checked)
            {
                cuodatastore.Modify("ab.Visible= '0'");
                cuodatastore.Modify("salesprice.X= '0'");
                cuodatastore.Modify("salesprice.Width= '1010'");
            }
            else if (cbx_um.Checked & !cbx_price.Checked)
            {
                cuodatastore.Modify("salesprice.Visible= '0'");
                cuodatastore.Modify("ab.X= '0'");
                cuodatastore.Modify("ab.Width= '1010'");
            }
            IPBValue[] values = new IPBValue[] { pBString4 };
            IPBValue[] ivaluearray1 = values;
            nint value10 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
            // Embedded SQL reads one company name, and isnull turns a NULL name into an empty
            // string. The value comes back through the values array, which is why it is read from
            // values[0] after the call.
            string[] sqlstatement = new string[] { "select first isnull (\"CompanyName\",'')    from \"Company\"    " };
            PBDataType[] pbtypes = new PBDataType[] { PBDataType.PBString };
            PBSQL.Select(value10, new DBStatement(new DBStatement(sqlstatement, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, ivaluearray1, pbtypes, c__imdesktop.GetCurrentApplication().sqlca);
            pBString4 = (PBString)values[0];
            ((PBExtObject)cuodatastore.Object["t_company_name", PBBoolean.False].Value)["text"] = (PBAny)pBString4;
            num7 = ids_param.RowCount();
            // A single job collects every copy of every item. A negative job number makes the
            // method return before anything is printed.
            printJobNumber = PBSystemFunctions.PrintOpen("Print Barcode Label", true);
            if ((printJobNumber < new PBInt(0)))
            {
                return;
            }
            // Source rows are 1-based, running from 1 to the row count. A row count of 0 opens the
            // job but prints nothing.
            for (num9 = new PBInt(1); num9 <= num7; num9 += 1)
            {
                PBLong[] args = new PBLong[] { num9 };
                num6 = (PBLong)ids_param.Object["copynumber", 1, new PBUnboundedLongArray(args), PBBoolean.True];
                // A null or below-1 copynumber skips the row completely, so none of its fields are
                // read.
                if (!(PBSystemFunctions.IsNull(num6) | (num6 < new PBInt(1))))
                {
                    PBLong[] numArray2 = new PBLong[] { num9 };
                    itemName = (PBString)ids_param.Object["name", 1, new PBUnboundedLongArray(numArray2), PBBoolean.True];
                    if (!c__gf_empty.gf_empty(itemName))
                    {
                        PBLong[] numArray3 = new PBLong[] { size };
                        // Writes into the single label row (size), not the source row number, so
                        // each item overwrites the previous item's values.
                        cuodatastore.Object["name", 1, new PBUnboundedLongArray(numArray3)] = itemName;
                    }
                    else
                    {
                        PBLong[] numArray4 = new PBLong[] { size };
                        cuodatastore.Object["name", 1, new PBUnboundedLongArray(numArray4)] = pBString3;
                    }
                    PBLong[] numArray5 = new PBLong[] { num9 };
                    s = (PBString)ids_param.Object["salesdesc", 1, new PBUnboundedLongArray(numArray5), PBBoolean.True];
                    if (!c__gf_empty.gf_empty(s))
                    {
                        PBLong[] numArray6 = new PBLong[] { size };
                        // A non-empty description passes through gf_check_string before it reaches
                        // the label.
                        cuodatastore.Object["salesdesc", 1, new PBUnboundedLongArray(numArray6)] = c__gf_check_string.gf_check_string(s);
                    }
                    else
                    {
                        PBLong[] numArray7 = new PBLong[] { size };
                        cuodatastore.Object["salesdesc", 1, new PBUnboundedLongArray(numArray7)] = pBString3;
                    }
                    PBLong[] numArray8 = new PBLong[] { num9 };
                    s = (PBString)ids_param.Object["barcode", 1, new PBUnboundedLongArray(numArray8), PBBoolean.True];
                    // Barcodes longer than 18 characters (0x12) are reported, and the item is not
                    // printed at all, whatever its copynumber.
                    if (PBSystemFunctions.Len(s) > new PBInt(0x12))
                    {
                        PBWinFunctions.MessageBox("Not supported barcode length for the item " + itemName + ".", "Length of the barcode you are trying to print is greater than 18 symbols");
                    }
                    else
                    {
                        if (!c__gf_empty.gf_empty(s))
                        {
                            PBLong[] numArray12 = new PBLong[] { size };
                            // The bar column gets the gf_getbarcodestring form of the barcode,
                            // while the barcode column keeps the raw text for the readable line.
                            cuodatastore.Object["bar", 1, new PBUnboundedLongArray(numArray12)] = c__gf_getbarcodestring.gf_getbarcodestring(s);
                            PBLong[] numArray15 = new PBLong[] { size };
                            cuodatastore.Object["barcode", 1, new PBUnboundedLongArray(numArray15)] = s;
                        }
                        else
                        {
                            PBLong[] numArray11 = new PBLong[] { size };
                            cuodatastore.Object["bar", 1, new PBUnboundedLongArray(numArray11)] = pBString3;
                            PBLong[] numArray13 = new PBLong[] { size };
                            cuodatastore.Object["barcode", 1, new PBUnboundedLongArray(numArray13)] = pBString3;
                            // An empty barcode still lets the item print with blank bar and
                            // barcode fields, after this message is shown.
                            PBWinFunctions.MessageBox("Not assigned barcode for the item " + itemName + ".", "Barcode is not assigned for selected item");
                        }
                        PBLong[] numArray14 = new PBLong[] { num9 };
                        s = (PBString)ids_param.Object["unitofmeasure_ab", 1, new PBUnboundedLongArray(numArray14), PBBoolean.True];
                        // The unit of measure is shown only when it is non-empty and not "NONE" in
                        // any letter case; otherwise the ab column is overwritten.
                        if (!c__gf_empty.gf_empty(s) & (PBSystemFunctions.Upper(s) != "NONE"))
                        {
                            PBLong[] numArray16 = new PBLong[] { size };
                            cuodatastore.Object["ab", 1, new PBUnboundedLongArray(numArray16)] = s;
                        }
                        else
                        {
                            PBLong[] numArray17 = new PBLong[] { size };
                            cuodatastore.Object["ab", 1, new PBUnboundedLongArray(numArray17)] = pBString3;
                        }
                        // numArray8 still holds the current source row, so the price is read from
                        // the same row as the barcode.
                        num.AssignFrom((PBDecimal)ids_param.Object["salesprice", 1, new PBUnboundedLongArray(numArray8), PBBoolean.True]);
                        if (!PBSystemFunctions.IsNull(num))
                        {
                            PBLong[] numArray18 = new PBLong[] { size };
                            cuodatastore.Object["salesprice", 1, new PBUnboundedLongArray(numArray18)] = num;
                        }
                        else
                        {
                            PBLong[] numArray19 = new PBLong[] { size };
                            // A null price is printed as zero with two decimal places, that is
                            // 0.00.
                            cuodatastore.Object["salesprice", 1, new PBUnboundedLongArray(numArray19)] = new PBDecimal(new decimal(0, 0, 0, false, 2));
                        }
                        PBLong num10 = new PBInt(1);
                        // Prints the filled label num6 times; a copynumber of 3 gives three
                        // PrintDataWindow calls. num5 keeps only the result of the last call,
                        // which decides below whether the job is closed or cancelled.
                        while (num10 <= num6)
                        {
                            num5 = PBSystemFunctions.PrintDataWindow(printJobNumber, cuodatastore);
                            num10 += 1;
                        }
                    }
                }
            }
            // The job is closed when the last print call returned a positive value, otherwise it
            // is cancelled.
            if (num5 > new PBInt(0))
            {
                PBSystemFunctions.PrintClose(printJobNumber);
            }
            else
            {
                PBSystemFunctions.PrintCancel(printJobNumber);
            }
            ((IPBSession)PBSession.CurrentSession).DestroyObject(cuodatastore);
        }
    }

    // Exports labels for an external labelling program instead of printing them. Each copy of each
    // source row becomes its own row in a d_barcodes_csv datastore, holding only the fields whose
    // boxes are checked plus the barcode. The datastore is saved to as_documentsdir, first as an
    // Excel file and then as CSV if that fails. as_path is then run with the matching label file
    // name in quotes as its argument.
    [PBFunction("uf_print_from_idautomation", new string[] { "string", "uo_datastore", "string", "string", "string" }, PBModifier.Public, PBFunctionType.None)]
    public virtual void uf_print_from_idautomation(PBString as_path, c__uo_datastore ids_param, PBString as_documentsdir, PBString as_label_name, PBString as_label_name_xls)
    {
        c__uo_datastore cuodatastore;
        PBLong size = PBLong.DefaultValue;
        PBLong num2 = PBLong.DefaultValue;
        PBLong num3 = PBLong.DefaultValue;
        PBLong num4 = PBLong.DefaultValue;
        PBLong num5 = PBLong.DefaultValue;
        PBString pBString1 = PBString.DefaultValue;
        PBString pBString2 = PBString.DefaultValue;
        PBString pBString3 = PBString.DefaultValue;
        PBDecimal num = new PBDecimal(0, 4);
        // Becomes true only when the Excel save succeeds, and it blocks the CSV fallback.
        bool dialogResult = new PBBoolean(false);
        cuodatastore = (c__uo_datastore)this.CreateInstance(typeof(c__uo_datastore));
        cuodatastore.DataObject = "d_barcodes_csv";
        cuodatastore.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        IPBValue[] values = new IPBValue[] { pBString1 };
        IPBValue[] ivaluearray1 = values;
        nint value11 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        // Reads the company name the same way as the printing method; it is written only to rows
        // where the company box is checked.
        string[] sqlstatement = new string[] { "select first isnull (\"CompanyName\",'')    from \"Company\" " };
        PBDataType[] pbtypes = new PBDataType[] { PBDataType.PBString };
        PBSQL.Select(value11, new DBStatement(new DBStatement(sqlstatement, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, ivaluearray1, pbtypes, c__imdesktop.GetCurrentApplication().sqlca);
        pBString1 = (PBString)values[0];
        num4 = ids_param.RowCount();
        // Source rows are visited from 1 to the row count; rows whose copynumber is null or below
        // 1 add nothing to the export.
        for (num2 = new PBInt(1); num2 <= num4; num2 += 1)
        {
            num5 = (PBLong)ids_param.GetItemNumber(num2, "copynumber");
            if (!(PBSystemFunctions.IsNull(num5) | (num5 < new PBInt(1))))
            {
                // One export row is inserted per copy. For example, a copynumber of 2 yields two
                // identical rows, so the external program sees each copy as its own record.
                for (num3 = new PBInt(1); num3 <= num5; num3 += 1)
                {
                    size = cuodatastore.InsertRow(0);
                    // An insert result of -1 means no row was added, so this copy is silently
                    // skipped.
                    if (size != -1)
                    {
                        if (cbx_company.Checked)
                        {
                            cuodatastore.SetItem((long)size, "company_name", pBString1);
                        }
                        if (cbx_item.Checked)
                        {
                            // pBString2 is refreshed only when the item box is checked, and the
                            // barcode messages below show whatever it holds.
                            pBString2 = ids_param.GetItemString((long)num2, "name");
                            if (!c__gf_empty.gf_empty(pBString2))
                            {
                                cuodatastore.SetItem((long)size, "inventory", pBString2);
                            }
                            else
                            {
                                cuodatastore.SetItem((long)size, "inventory", "");
                            }
                        }
                        if (cbx_desc.Checked)
                        {
                            pBString3 = ids_param.GetItemString((long)num2, "salesdesc");
                            if (!c__gf_empty.gf_empty(pBString3))
                            {
                                // A non-empty description is passed through gf_check_string, as it
                                // is when printing.
                                cuodatastore.SetItem((long)size, "salesdesc", c__gf_check_string.gf_check_string(pBString3));
                            }
                            else
                            {
                                cuodatastore.SetItem((long)size, "salesdesc", "");
                            }
                        }
                        // The barcode is read for every copy whatever the checkboxes say, because
                        // it decides whether the row is kept.
                        pBString3 = ids_param.GetItemString((long)num2, "barcode");
                        if (PBSystemFunctions.Len(pBString3) <= new PBInt(0x12))
                        {
                            if (!c__gf_empty.gf_empty(pBString3))
                            {
                                // Unlike the printing path, both bar and barcode receive the raw
                                // barcode text here.
                                cuodatastore.SetItem((long)size, "bar", pBString3);
                                cuodatastore.SetItem((long)size, "barcode", pBString3);
                            }
                            else
                            {
                                cuodatastore.SetItem((long)size, "bar", "");
                                cuodatastore.SetItem((long)size, "barcode", "");
                                PBWinFunctions.MessageBox("Not assigned barcode for the item " + pBString2 + ".", "Barcode is not assigned for selected item");
                            }
                            if (cbx_um.Checked)
                            {
                                pBString3 = ids_param.GetItemString((long)num2, "unitofmeasure_ab");
                                if (!c__gf_empty.gf_empty(pBString3) & (PBSystemFunctions.Upper(pBString3) != "NONE"))
                                {
                                    cuodatastore.SetItem((long)size, "unitofmeasure", pBString3);
                                }
                                else
                                {
                                    cuodatastore.SetItem((long)size, "unitofmeasure", "");
                                }
                            }
                            // Unchecked unit of measure or price boxes leave those columns unset
                            // in the export row.
                            if (cbx_price.Checked)
                            {
                                num.AssignFrom((PBDecimal)ids_param.GetItemNumber((long)num2, "salesprice"));
                                if (!PBSystemFunctions.IsNull(num))
                                {
                                    // The price is exported as text with two decimals, so 12.5
                                    // becomes "12.50"; a null price becomes "0.00".
                                    cuodatastore.SetItem((long)size, "salesprice", PBSystemFunctions.String(num, "###0.00"));
                                }
                                else
                                {
                                    cuodatastore.SetItem((long)size, "salesprice", "0.00");
                                }
                            }
                        }
                        else
                        {
                            // A barcode over 18 characters shows this message and removes the row
                            // just inserted, once for each copy of the item.
                            PBWinFunctions.MessageBox("Not supported barcode length for the item " + pBString2 + ".", "Length of the barcode you are trying to print is greater than 18 symbols");
                            cuodatastore.DeleteRow(size);
                        }
                    }
                }
            }
        }
        try
        {
            // Save with column headings to the application's Excel file name; a return of 1 means
            // success, and only then is the Excel label file opened.
            if (cuodatastore.SaveAs(as_documentsdir + @"\" + c__imdesktop.GetCurrentApplication().gs_barcodesxls, new PBSaveAsTypeValue(PBSaveAsType.Excel5), true) == 1)
            {
                dialogResult = true;
                PBWinFunctions.Run(as_path + " \"" + as_documentsdir + @"\" + as_label_name_xls + "\"");
            }
            if (!dialogResult)
            {
                // The CSV save is tried only after the Excel save fails. If it also fails, an
                // error box is shown and no program is started.
                if (cuodatastore.SaveAs(as_documentsdir + @"\" + c__imdesktop.GetCurrentApplication().gs_barcodescsv, new PBSaveAsTypeValue(PBSaveAsType.CSV), true) == 1)
                {
                    PBWinFunctions.Run(as_path + " \"" + as_documentsdir + @"\" + as_label_name + "\"");
                }
                else
                {
                    PBWinFunctions.MessageBox("Could not export", "Failed to export barcodes data, an internal error occured.", PBIcon.Exclamation);
                }
            }
        }
        catch (DivideByZeroException)
        {
            // Each caught .NET exception is re-raised as the matching PowerBuilder runtime error.
            PBRuntimeError.Throw(RuntimeErrorCode.IntegerDivideByZero);
            throw new Exception();
        }
        catch (NullReferenceException)
        {
            PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
            throw new Exception();
        }
        catch (IndexOutOfRangeException)
        {
            PBRuntimeError.Throw(RuntimeErrorCode.SubscriptOutsideArrayBounds);
            throw new Exception();
        }
        finally
        {
            // The datastore is destroyed here whether the export succeeded or threw.
            if (PBSystemFunctions.IsValid(cuodatastore))
            {
                ((IPBSession)PBSession.CurrentSession).DestroyObject(cuodatastore);
            }
        }
    }

    // Loads the saved label size from Config and selects it in the drop-down. A SQL error is shown
    // but the method continues. An empty value or "Normal" selects Normal, "Large" selects Large,
    // and any other value leaves the current selection unchanged. It returns 1 in every case.
    [PBFunction("uf_set_size", new string[0], PBModifier.Public, PBFunctionType.None)]
    public virtual PBInt uf_set_size()
    {
        PBString s = PBString.DefaultValue;
        IPBValue[] values = new IPBValue[] { s };
        IPBValue[] ivaluearray1 = values;
        nint value21 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        string[] sqlstatement = new string[] { "select value     from Config    where \"Name\" ='Item.Label.Size'    " };
        PBDataType[] pbtypes = new PBDataType[] { PBDataType.PBString };
        PBSQL.Select(value21, new DBStatement(new DBStatement(sqlstatement, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) }), null, ivaluearray1, pbtypes, c__imdesktop.GetCurrentApplication().sqlca);
        s = (PBString)values[0];
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBInt(0))
        {
            PBWinFunctions.MessageBox("SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
        }
        // A missing row leaves s empty, which gf_empty treats as Normal, so the default size is
        // Normal.
        if (c__gf_empty.gf_empty(s) | (s == "Normal"))
        {
            ddlb_size.SelectItem("Normal", new PBInt(0));
        }
        else if (s == "Large")
        {
            ddlb_size.SelectItem("Large", new PBInt(0));
        }
        return new PBInt(1);
    }

    // Stores the drop-down text under 'Item.Label.Size' with an insert that updates the row when
    // it already exists. It runs inside a transaction opened on the shared sqlca, shows the SQL
    // error text and rolls back on failure, and returns 1 in every case.
    [PBFunction("uf_save_size", new string[0], PBModifier.Public, PBFunctionType.None)]
    public virtual PBInt uf_save_size()
    {
        c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
        // The drop-down text is the single bound value in the insert statement.
        IPBValue[] values = new IPBValue[] { ddlb_size.Text };
        IPBValue[] ivaluearray1 = values;
        IPBValue[] ivaluearray2 = values;
        nint value29 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        string[] sqlstatement = new string[] { "insert into Config (\"Name\",\"Value\")" + "on existing update    values ('Item.Label.Size',", ")   " };
        PBSQL.Insert(value29, new DBStatement(sqlstatement, ivaluearray1), ivaluearray2, c__imdesktop.GetCurrentApplication().sqlca);
        if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode < new PBInt(0))
        {
            PBWinFunctions.MessageBox("SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
        }
        // uf_commit is called after the insert whether or not the rollback branch ran.
        c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
        return new PBInt(1);
    }

    // Creates the eight child controls and registers them in the Control array with bounds 1 to 8,
    // which is how the user object holds its children.
    [PBEvent("create")]
    public override void create()
    {
        this.ddlb_size = (c__uo_label_selection_items.c__ddlb_size)this.CreateInstance(this, "c__ddlb_size");
        this.st_2 = (c__uo_label_selection_items.c__st_2)this.CreateInstance(this, "c__st_2");
        this.st_1 = (c__uo_label_selection_items.c__st_1)this.CreateInstance(this, "c__st_1");
        this.cbx_company = (c__uo_label_selection_items.c__cbx_company)this.CreateInstance(this, "c__cbx_company");
        this.cbx_item = (c__uo_label_selection_items.c__cbx_item)this.CreateInstance(this, "c__cbx_item");
        this.cbx_desc = (c__uo_label_selection_items.c__cbx_desc)this.CreateInstance(this, "c__cbx_desc");
        this.cbx_um = (c__uo_label_selection_items.c__cbx_um)this.CreateInstance(this, "c__cbx_um");
        this.cbx_price = (c__uo_label_selection_items.c__cbx_price)this.CreateInstance(this, "c__cbx_price");
        base.Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 8 }), new PBDragObject[] { this.ddlb_size, this.st_2, this.st_1, this.cbx_company, this.cbx_item, this.cbx_desc, this.cbx_um, this.cbx_price }));
    }

    // Releases each child control created in create.
    [PBEvent("destroy")]
    public override void destroy()
    {
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.ddlb_size);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_2);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.st_1);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_company);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_item);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_desc);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_um);
        ((IPBSession)PBSession.CurrentSession).DestroyObject(this.cbx_price);
    }

    // Applies the user object's initial settings through _init.
    public c__uo_label_selection_items()
    {
        _init();
    }

    // Size picker whose two items, "Normal" and "Large", are the exact strings compared by
    // uf_set_size and uf_print_from_application.
    [PBFieldInfoCollection(new object[] { "X", 0x25, typeof(PBInt), "Y", 0x6c, typeof(PBInt), "Width", 0x300, typeof(PBInt), "Height", 0x138, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong) })]
    public class c__ddlb_size : PBDropDownListBox
    {
        private void _init()
        {
            this.X = 0x25;
            this.Y = 0x6c;
            this.Width = 0x300;
            this.Height = 0x138;
            this.TabOrder = 10;
            // A negative TextSize gives the font size in points.
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            // The item list is a bounded array with bounds 1 to 2, so only these two sizes can be
            // chosen.
            this.Item.AssignFrom(new PBBoundedStringArray(new PBArray.ArrayBounds(new int[] { 1, 2 }), new PBString[] { "Normal", "Large" }));
            this.BorderStyle = PBBorderStyle.StyleLowered;
            base.OnInitialUpdate();
        }

        public c__ddlb_size()
        {
            _init();
        }
    }

    // Caption shown above the size drop-down.
    [PBFieldInfoCollection(new object[] { "X", 0x29, typeof(PBInt), "Y", 0x18, typeof(PBInt), "Width", 0x192, typeof(PBInt), "Height", 0x40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Size:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_2 : PBStaticText
    {
        private void _init()
        {
            this.X = 0x29;
            this.Y = 0x18;
            this.Width = 0x192;
            this.Height = 0x40;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Size:";
            this.FocusRectangle = false;
            base.OnInitialUpdate();
        }

        public c__st_2()
        {
            _init();
        }
    }

    // Caption above the checkbox list.
    [PBFieldInfoCollection(new object[] { "X", 0x20, typeof(PBInt), "Y", 0x10c, typeof(PBInt), "Width", 0x2b7, typeof(PBInt), "Height", 0x40, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Select information to print", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_1 : PBStaticText
    {
        private void _init()
        {
            this.X = 0x20;
            this.Y = 0x10c;
            this.Width = 0x2b7;
            this.Height = 0x40;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Ansi;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Select information to print";
            this.FocusRectangle = false;
            base.OnInitialUpdate();
        }

        public c__st_1()
        {
            _init();
        }
    }

    // Decides whether the company name is printed or exported. Starting checked means labels show
    // every section unless the user clears boxes.
    [PBFieldInfoCollection(new object[] { "X", 0x25, typeof(PBInt), "Y", 0x170, typeof(PBInt), "Width", 0x26e, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Company Name", typeof(PBString), "Checked", true, typeof(PBBoolean) })]
    public class c__cbx_company : PBCheckBox
    {
        private void _init()
        {
            this.X = 0x25;
            this.Y = 0x170;
            this.Width = 0x26e;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Company Name";
            this.Checked = true;
            base.OnInitialUpdate();
        }

        public c__cbx_company()
        {
            _init();
        }
    }

    // Decides whether the item name is printed or exported.
    [PBFieldInfoCollection(new object[] { "X", 0x25, typeof(PBInt), "Y", 0x1dc, typeof(PBInt), "Width", 0x26e, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Item Name", typeof(PBString), "Checked", true, typeof(PBBoolean) })]
    public class c__cbx_item : PBCheckBox
    {
        private void _init()
        {
            this.X = 0x25;
            this.Y = 0x1dc;
            this.Width = 0x26e;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Item Name";
            this.Checked = true;
            base.OnInitialUpdate();
        }

        public c__cbx_item()
        {
            _init();
        }
    }

    // Decides whether the sales description is printed or exported.
    [PBFieldInfoCollection(new object[] { "X", 0x25, typeof(PBInt), "Y", 0x248, typeof(PBInt), "Width", 0x26e, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Sales Description", typeof(PBString), "Checked", true, typeof(PBBoolean) })]
    public class c__cbx_desc : PBCheckBox
    {
        private void _init()
        {
            this.X = 0x25;
            this.Y = 0x248;
            this.Width = 0x26e;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Sales Description";
            this.Checked = true;
            base.OnInitialUpdate();
        }

        public c__cbx_desc()
        {
            _init();
        }
    }

    // Decides whether the unit of measure is printed or exported. With the price box, it also
    // decides how the shared price line is laid out when printing.
    [PBFieldInfoCollection(new object[] { "X", 0x25, typeof(PBInt), "Y", 0x2b4, typeof(PBInt), "Width", 0x26e, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Unit of Measure", typeof(PBString), "Checked", true, typeof(PBBoolean) })]
    public class c__cbx_um : PBCheckBox
    {
        private void _init()
        {
            this.X = 0x25;
            this.Y = 0x2b4;
            this.Width = 0x26e;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Unit of Measure";
            this.Checked = true;
            base.OnInitialUpdate();
        }

        public c__cbx_um()
        {
            _init();
        }
    }

    // Decides whether the sales price is printed or exported.
    [PBFieldInfoCollection(new object[] { "X", 0x25, typeof(PBInt), "Y", 800, typeof(PBInt), "Width", 0x26e, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 0x2000000, typeof(PBLong), "BackColor", 0x4000000, typeof(PBLong), "Text", "Sales Price", typeof(PBString), "Checked", true, typeof(PBBoolean) })]
    public class c__cbx_price : PBCheckBox
    {
        private void _init()
        {
            this.X = 0x25;
            this.Y = 800;
            this.Width = 0x26e;
            this.Height = 80;
            this.TextSize = -10;
            this.Weight = 400;
            this.FontCharSet = PBFontCharSet.Russian;
            this.FontPitch = PBFontPitch.Variable;
            this.FontFamily = PBFontFamily.Swiss;
            this.FaceName = "Tahoma";
            this.TextColor = 0x2000000;
            this.BackColor = 0x4000000;
            this.Text = "Sales Price";
            this.Checked = true;
            base.OnInitialUpdate();
        }

        public c__cbx_price()
        {
            _init();
        }
    }
}
