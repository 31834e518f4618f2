/*
 * Saves the per-location new quantities entered in dw_list for one item, then stores the item's
 * new total on hand. uf_adjust_quantity loads the item's existing quantity rows into a local
 * DataStore. For each location it updates the matching row or inserts a new one, and saves the
 * DataStore. It then runs a direct SQL update with the total taken from st_totalnew. Both steps go
 * through the application's shared sqlca transaction, and the method itself issues no commit or
 * rollback.
 */
using System;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__w_adjust_quantity : Sybase.PowerBuilder.Win.PBWindow

{
    /// <summary>
    /// Returns true only when the DataStore save and the total update both succeed; on the first
    /// database error it shows sqlca's error text and returns false.
    /// </summary>
    [Sybase.PowerBuilder.PBFunctionAttribute("uf_adjust_quantity", new string[] {}, Sybase.PowerBuilder.PBModifier.Public, Sybase.PowerBuilder.PBFunctionType.PBSharedFunction)]
    public virtual PBBoolean uf_adjust_quantity()
    {
        PBLong pbl_row = PBLong.DefaultValue;
        PBLong pbl_find = PBLong.DefaultValue;
        PBLong pbl_insert = PBLong.DefaultValue;
        PBDecimal pbl_qoh = new Sybase.PowerBuilder.PBDecimal((System.Decimal)0);
        PBDecimal pbdc_total = new Sybase.PowerBuilder.PBDecimal((System.Decimal)0);
        PBInt pbl_locationid = PBInt.DefaultValue;
        PBInt pbi_rows_affected = PBInt.DefaultValue;
        Sybase.PowerBuilder.Win.PBDataStore pbds_qoh = null;
        // The total comes from the displayed text of st_totalnew, not from adding up the rows
        // below, so it must already agree with the grid when this runs.
        pbdc_total.AssignFrom((Sybase.PowerBuilder.PBDecimal)(Sybase.PowerBuilder.PBSystemFunctions.Dec((Sybase.PowerBuilder.PBAny)this.st_totalnew.Text)));
        pbds_qoh = (Sybase.PowerBuilder.Win.PBDataStore)(this.CreateInstance(typeof(Sybase.PowerBuilder.Win.PBDataStore)));
        pbds_qoh.DataObject = (Sybase.PowerBuilder.PBString)("d_inventory_qoh");
        pbds_qoh.SetTransObject((Sybase.PowerBuilder.PBTransaction)(c__imdesktop.GetCurrentApplication().sqlca));
        // Only rows for is_item_listid are retrieved, so the locationid search below finds rows
        // for this item only.
        pbds_qoh.Retrieve((Sybase.PowerBuilder.PBAny)this.is_item_listid, new Sybase.PowerBuilder.PBAny[0]);
        pbl_row = (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBInt)(1));
        // RowCount is re-read on every pass and rows are visited from 1 upward.
        for (; (bool)(pbl_row <= (Sybase.PowerBuilder.PBLong)(this.dw_list.RowCount())); pbl_row += (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBInt)(1)))
        {
            pbl_locationid = (Sybase.PowerBuilder.PBInt)(this.dw_list.Object["location_locationid", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_row), (PBBoolean)true]);
            pbl_qoh.AssignFrom((Sybase.PowerBuilder.PBDecimal)(this.dw_list.Object["newquantity", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_row), (PBBoolean)true]));
            // Rows with a null new quantity are skipped, so that location's stored quantity is
            // left as it was.
            if (!(bool)(Sybase.PowerBuilder.PBSystemFunctions.IsNull(pbl_qoh)))
            {
                // For location 7 the filter is "locationid = 7", searched over rows 1 to RowCount;
                // Find returns the row number, or 0 when nothing matches.
                pbl_find = (Sybase.PowerBuilder.PBLong)(pbds_qoh.Find((Sybase.PowerBuilder.PBString)((Sybase.PowerBuilder.PBString)("locationid = ") + (Sybase.PowerBuilder.PBString)(Sybase.PowerBuilder.PBSystemFunctions.String(pbl_locationid))), (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBInt)(1)), (Sybase.PowerBuilder.PBLong)(pbds_qoh.RowCount())));
                // Any result that is not positive, including a negative error return, takes the
                // insert branch.
                if ((bool)(pbl_find > (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBInt)(0))))
                {
                    pbds_qoh.Object["quantityonhand", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_find)] = (Sybase.PowerBuilder.PBAny)pbl_qoh;
                }
                else
                {
                    // InsertRow with 0 appends the new row after the last row and returns its
                    // number, which the following assignments use.
                    pbl_insert = (Sybase.PowerBuilder.PBLong)(pbds_qoh.InsertRow((Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBInt)(0))));
                    pbds_qoh.Object["locationid", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_insert)] = (Sybase.PowerBuilder.PBAny)pbl_locationid;
                    pbds_qoh.Object["inventoryitem", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_insert)] = (Sybase.PowerBuilder.PBAny)this.is_item_listid;
                    pbds_qoh.Object["quantityonhand", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_insert)] = (Sybase.PowerBuilder.PBAny)pbl_qoh;
                    // Decimal with value 0 and scale 2, i.e. 0.00, for both order quantities of a
                    // new location row.
                    pbds_qoh.Object["quantityonorder", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_insert)] = (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBDecimal(new System.Decimal(0, 0, 0, false, (System.Byte)2)));
                    pbds_qoh.Object["quantityonsalesorder", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_insert)] = (Sybase.PowerBuilder.PBAny)(new Sybase.PowerBuilder.PBDecimal(new System.Decimal(0, 0, 0, false, (System.Byte)2)));
                    pbds_qoh.Object["qbloaded", (Sybase.PowerBuilder.PBUInt)((Sybase.PowerBuilder.PBUInt)(1)), new PBUnboundedLongArray((Sybase.PowerBuilder.PBLong)pbl_insert)] = (Sybase.PowerBuilder.PBAny)((Sybase.PowerBuilder.PBString)"Y");
                }
            }
        }
        // Update(true, false) first accepts any pending edit and does not reset row status flags;
        // it sends both the modified and the inserted rows in one call.
        pbi_rows_affected = (Sybase.PowerBuilder.PBInt)((Sybase.PowerBuilder.PBInt)(pbds_qoh.Update((Sybase.PowerBuilder.PBBoolean)true, (Sybase.PowerBuilder.PBBoolean)false)));
        // -1 is Update's failure result; the total update below is then never attempted.
        if ((bool)(pbi_rows_affected == (Sybase.PowerBuilder.PBInt)(-1)))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString)("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            return (Sybase.PowerBuilder.PBBoolean)((Sybase.PowerBuilder.PBBoolean)(false));
        }
        System.IntPtr pbp_session = ((Sybase.PowerBuilder.PBSessionBase)Sybase.PowerBuilder.Win.PBSession.CurrentSession).rtthis;
        Sybase.PowerBuilder.DB.DBStatement pbsq_update = default(Sybase.PowerBuilder.DB.DBStatement);
        // The text fragments alternate with the bound values: set TotalQuantityOnHand to
        // pbdc_total where listid is is_item_listid.
        pbsq_update = (Sybase.PowerBuilder.DB.DBStatement)(new Sybase.PowerBuilder.DB.DBStatement(new string[] { "update inventoryDetails set TotalQuantityOnHand = ", " where listid = ", "    " }, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)pbdc_total, (Sybase.PowerBuilder.IPBValue)this.is_item_listid }));
        Sybase.PowerBuilder.DB.PBSQL.Update(pbp_session, pbsq_update, new Sybase.PowerBuilder.IPBValue[] { (Sybase.PowerBuilder.IPBValue)pbdc_total, (Sybase.PowerBuilder.IPBValue)this.is_item_listid }, (Sybase.PowerBuilder.PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
        // Any nonzero SQLCode counts as failure, including the not-found code 100 when no
        // inventoryDetails row has this listid, even though the per-location rows were already
        // saved.
        if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != (Sybase.PowerBuilder.PBLong)((Sybase.PowerBuilder.PBInt)(0))))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox((Sybase.PowerBuilder.PBString)("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
            return (Sybase.PowerBuilder.PBBoolean)((Sybase.PowerBuilder.PBBoolean)(false));
        }
        // Reached only after both database steps report success.
        return (Sybase.PowerBuilder.PBBoolean)((Sybase.PowerBuilder.PBBoolean)(true));
    }

}
