/*
 * Adds the item quantities of each listed purchase order to the on-order totals in inventory, and
 * optionally in inventory bins, through the application's shared transaction object. Orders in
 * is_polistupdate are processed one at a time. Each is applied first to Inventory rows at
 * il_location_id, then to InventoryBin when ib_qbtrackbinlocation is set.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;

public partial class c__w_generate_po : c__uo_window {
	
	/// <summary>
	/// Returns 1 when every update succeeds, including when is_polistupdate is empty. Returns -1 at
	/// the first SQL error, and this method does not undo updates already run for earlier orders.
	/// </summary>
	public virtual PBLong uf_updateinventory ()
	{
		PBInt i = new PBInt ();
		
		// Indexes are 1-based, so a list of three orders runs i = 1, 2, 3.
		for (i = new PBInt (1); i <= PBSystemFunctions.UpperBound (is_polistupdate); i += new PBInt (1)) {
			IntPtr rtthis = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
			DBStatement stmt = new DBStatement (new String [] {
				"update \"inventory\"    set QuantityOnOrder = QuantityOnOrder + PurchaseOrderItem.Quantity    from PurchaseOrderItem    where PurchaseOrderItem.InventoryItem = Inventory.InventoryItem and    Inventory.LocationID = ", " and    PurchaseOrderItem.PurchaseOrder = ", "    "}, new IPBValue [] { il_location_id, is_polistupdate [is_polistupdate.Extend (i)] });
			
			PBSQL.Update (rtthis, stmt, new IPBValue [] { il_location_id, is_polistupdate [is_polistupdate.Extend (i)] }, c__imdesktop.GetCurrentApplication ().sqlca);
			if (c__imdesktop.GetCurrentApplication ().sqlca.SQLCode != new PBLong (0)) {
				Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox (new PBString ("Error"), new PBString ("Can not update inventory quantity. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication ().sqlca.SQLErrText, new PBIconValue (PBIcon.StopSign));
				return new PBLong (-1);
			}
			
			// Bin totals change only for order items whose LocatorID is not null and matches
			// InventoryBin.Bin, and this statement does not filter by location.
			if (ib_qbtrackbinlocation) {
				rtthis = Sybase.PowerBuilder.Win.PBSession.CurrentSession.rtthis;
				stmt = new DBStatement (new String [] {
					"update InventoryBin    set QuantityOnOrder = QuantityOnOrder + PurchaseOrderItem.Quantity    from PurchaseOrderItem    where PurchaseOrderItem.InventoryItem = InventoryBin.InventoryItem and    InventoryBin.Bin = PurchaseOrderItem.LocatorID and    PurchaseOrderItem.LocatorID is not NULL and    PurchaseOrderItem.PurchaseOrder = ", "    "}, new IPBValue [] { is_polistupdate [is_polistupdate.Extend (i)] });
				
				PBSQL.Update (rtthis, stmt, new IPBValue [] { is_polistupdate [is_polistupdate.Extend (i)] }, c__imdesktop.GetCurrentApplication ().sqlca);
				if (c__imdesktop.GetCurrentApplication ().sqlca.SQLCode != new PBLong (0)) {
					Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox (new PBString ("Error"), new PBString ("Can not update inventory bin quantity. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication ().sqlca.SQLErrText, new PBIconValue (PBIcon.StopSign));
					return new PBLong (-1);
				}
			}
		}
		return new PBLong (1);
	}
}
