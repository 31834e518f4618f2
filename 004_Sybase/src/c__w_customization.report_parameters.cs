/*
 * Saves one edited report setting from one of four list DataWindows back through the application's
 * SQL transaction and then refreshes the preview. uf_setreportparameter picks the list by part
 * name and hands it to SavePartParameter, which writes visibility, title or order for the row's
 * named element. Saving an order rewrites the order column of both the columns and progcols lists
 * from the stored values. Every save ends with an SQL check that can stop the preview.
 */
using Sybase.PowerBuilder;

public partial class c__w_customization : Sybase.PowerBuilder.Win.PBWindow
{
    public virtual void uf_setreportparameter(PBString as_part, PBString as_name, PBLong al_row)
    {
        // Header and footer are saved without ordering, while columns and progcols pass true so
        // order changes apply to them. Any other part name saves nothing but still reaches the
        // preview.
        if ((bool)(as_part == new PBString("header")))
        {
            if (!SavePartParameter((PBDWObject)idw_list_header.Object, as_name, al_row, false))
            {
                // A failed save has already called ue_back, so the preview is skipped.
                return;
            }
        }
        else if ((bool)(as_part == new PBString("columns")))
        {
            if (!SavePartParameter((PBDWObject)idw_list_columns.Object, as_name, al_row, true))
            {
                return;
            }
        }
        else if ((bool)(as_part == new PBString("progcols")))
        {
            if (!SavePartParameter((PBDWObject)idw_list_progcols.Object, as_name, al_row, true))
            {
                return;
            }
        }
        else if ((bool)(as_part == new PBString("footer")))
        {
            if (!SavePartParameter((PBDWObject)idw_list_footer.Object, as_name, al_row, false))
            {
                return;
            }
        }
        uf_preview();
    }

    private bool SavePartParameter(PBDWObject dwObject, PBString as_name, PBLong al_row, bool ordered)
    {
        if ((bool)(as_name == new PBString("isprint")))
        {
            // Visibility goes under the element name plus ".screen". For ordered lists, a print
            // change also stores that row's order.
            c__imdesktop.GetCurrentApplication().sqlca.setreportparametervisible(is_report_id, GetName(dwObject, al_row) + new PBString(".screen"), (PBDecimal)GetItem(dwObject, "isprint", al_row));
            if (ordered)
            {
                SaveOrder(dwObject, al_row);
            }
        }
        else if ((bool)(as_name == new PBString("title")))
        {
            // The title is stored wrapped in single quotes; tildes and quotes inside the title text
            // are escaped with a tilde.
            c__imdesktop.GetCurrentApplication().sqlca.setreportparameter(is_report_id, GetName(dwObject, al_row) + new PBString(".text"), new PBString("'") + new PBString(PBSystemFunctions.String(GetItem(dwObject, "title", al_row)).ToString().Replace("~", "~~").Replace("'", "~'")) + new PBString("'"));
        }
        else if (ordered && (bool)(as_name == new PBString("order")))
        {
            SaveOrder(dwObject, al_row);
        }

        // The check runs after every branch, even when nothing was written.
        if ((bool)!c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0)))
        {
            ue_back();
            return false;
        }
        return true;
    }

    private void SaveOrder(PBDWObject dwObject, PBLong al_row)
    {
        c__imdesktop.GetCurrentApplication().sqlca.setreportorder(is_report_id, GetName(dwObject, al_row), (PBLong)PBSystemFunctions.Int((PBDouble)GetItem(dwObject, "order", al_row)));
        // Both ordered lists are reloaded whatever list the row came from, so each shows the order
        // values now stored.
        ReloadOrder((PBDWObject)idw_list_columns.Object, idw_list_columns.RowCount());
        ReloadOrder((PBDWObject)idw_list_progcols.Object, idw_list_progcols.RowCount());
    }

    private void ReloadOrder(PBDWObject dwObject, PBLong rowCount)
    {
        // Rows are 1-based, so a list with zero rows loops zero times.
        for (PBLong row = (PBLong)1; (bool)(row <= rowCount); row += (PBLong)1)
        {
            // Each row's order is read back from its "<name>.order" parameter and converted to a
            // long.
            PBUnboundedLongArray rows = new PBUnboundedLongArray(new PBLong[] { row });
            ((PBExtObject)dwObject)[new PBString("order"), new PBUInt((ushort)1), rows] = (PBAny)PBSystemFunctions.Long((PBAny)c__imdesktop.GetCurrentApplication().sqlca.getreportparameter(is_report_id, GetName(dwObject, row) + new PBString(".order")));
        }
    }

    private PBString GetName(PBDWObject dwObject, PBLong row)
    {
        return PBSystemFunctions.String(GetItem(dwObject, "name", row));
    }

    private PBAny GetItem(PBDWObject dwObject, string column, PBLong row)
    {
        // Reads the given row's value of the named column through the DataWindow's object syntax.
        return ((PBExtObject)dwObject)[new PBString(column), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { row }), PBBoolean.True];
    }
}
