/*
 * Previews counting sessions and applies them as an inventory adjustment. ue_postopen copies the
 * caller's parameter object into instance fields and adjusts the header layout for the "SL"
 * version. When bin tracking is on it swaps both DataWindows to their _qbml variants. It then
 * loads the details and closes with -1 if there are no rows. uf_save runs uf_adjust_quantity and
 * then uf_load_to_qb inside one transaction on the application's sqlca, committing only when both
 * succeed and rolling back otherwise.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

[PBGroup("w_counting_application_preview", PBGroupType.Window, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
[PBFieldInfoCollection("Width", 3328, typeof(PBInt), "Height", 2348, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", "Apply Counting Sessions", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", "AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean))]
public partial class c__w_counting_application_preview : PBWindow
{
	public c__dw_bins dw_bins;

	public c__cbx_selectall cbx_selectall;

	public c__uo_progressctl uo_progressctl;

	public c__dw_details dw_details;

	public c__cb_cancel cb_cancel;

	public c__cb_save cb_save;

	public c__dw_header dw_header;

	[PBEvent("ue_postopen")]
	public virtual void ue_postopen()
	{
		PBLong ll_row;
		PBAny la_sitename;

		this.ib_isquickbooksmlenabled = c__gf_getqbmultilocationmode.gf_getqbmultilocationmode();
		// The parameter object is cloned, so the window works on its own copy of the message
		// parameter rather than on the shared message object.
		this.st_parameters = (c__st_param) (PBPowerObject) PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
		this.is_adjustment_account_id = this.st_parameters.list_id;
		// A null id is replaced with an empty string before Trim, because PowerBuilder string
		// functions return null for a null argument; the field therefore always ends up as a
		// non-null trimmed string.
		if ((bool) PBSystemFunctions.IsNull(this.is_adjustment_account_id))
		{
			this.is_adjustment_account_id = new PBString("");
		}
		this.is_adjustment_account_id = PBSystemFunctions.Trim(this.is_adjustment_account_id);
		this.is_adjustment_account_name = this.st_parameters.unit;
		if ((bool) PBSystemFunctions.IsNull(this.is_adjustment_account_name))
		{
			this.is_adjustment_account_name = new PBString("");
		}
		this.is_adjustment_account_name = PBSystemFunctions.Trim(this.is_adjustment_account_name);
		this.is_refnumber = this.st_parameters.refnumber;
		this.is_user_name = this.st_parameters.user_name;
		this.is_list_id = this.st_parameters.adjustment_ids;
		this.qb_location_id = this.st_parameters.qb_location_id;
		this.ib_qbtrackbinlocations = c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation();
		// In the "SL" version the site name label and column are hidden, and each following header
		// control is moved up by 100 units to close the gap.
		if ((bool) (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL")))
		{
			la_sitename = ((PBExtObject) this.dw_header.Object)[new PBString("sitename_t"), PBBoolean.False];
			((PBExtObject) la_sitename.Value)[new PBString("visible")] = (PBAny) new PBBoolean(false);
			((PBExtObject) ((PBExtObject) this.dw_header.Object)[new PBString("location_sitename"), PBBoolean.False].Value)[new PBString("visible")] = (PBAny) new PBBoolean(false);
			// Each shift reads the current Y with Describe, converts it to a number, subtracts 100
			// and writes it back with Modify; for example, a Y of 300 becomes 200.
			this.dw_header.Modify("adjustmentdate_t.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("adjustmentdate_t.Y")) - new PBInt(100)));
			this.dw_header.Modify("adjustmentdate.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("adjustmentdate.Y")) - new PBInt(100)));
			this.dw_header.Modify("refnumber_t.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("refnumber_t.Y")) - new PBInt(100)));
			this.dw_header.Modify("refnumber.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("refnumber.Y")) - new PBInt(100)));
			this.dw_header.Modify("t_user.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("t_user.Y")) - new PBInt(100)));
			this.dw_header.Modify("systemuser_name.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("systemuser_name.Y")) - new PBInt(100)));
			this.dw_header.Modify("t_warning.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("t_warning.Y")) - new PBInt(100)));
			this.dw_header.Modify("t_1.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("t_1.Y")) - new PBInt(100)));
			this.dw_header.Modify("account_fullname.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("account_fullname.Y")) - new PBInt(100)));
			// With the site row gone, the details grid is placed at a fixed Y of 420 and gains 80
			// units of height, and the select-all checkbox is aligned at 434.
			this.dw_details.Y = new PBInt(420);
			this.dw_details.Height += new PBInt(80);
			this.cbx_selectall.Y = new PBInt(434);
		}
		if ((bool) this.ib_qbtrackbinlocations)
		{
			// Assigning a new DataObject detaches the DataWindow from its transaction, so SetTrans
			// must follow each swap before any retrieval. The Modify calls come after the swap so
			// that they act on the new header layout.
			this.dw_header.DataObject = new PBString("d_inventory_adjustment_header_qbml");
			this.dw_header.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
			this.dw_details.DataObject = new PBString("d_inventory_counting_appl_preview_qbml");
			this.dw_details.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
			this.dw_header.Modify("bins_t.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("bins_t.Y")) - new PBInt(100)));
			this.dw_header.Modify("memo_t.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("memo_t.Y")) - new PBInt(100)));
			this.dw_header.Modify("inventoryadjustment_memo.Y=" + PBSystemFunctions.String(PBSystemFunctions.Long(this.dw_header.Describe("inventoryadjustment_memo.Y")) - new PBInt(100)));
			this.dw_bins.Visible = new PBBoolean(true);
			this.dw_bins.SetTrans(c__imdesktop.GetCurrentApplication().sqlca);
		}
		// The retrieval method depends on bin tracking: by adjustment ids when it is on, by
		// locations otherwise. The row count returned drives the close check below.
		if ((bool) this.ib_qbtrackbinlocations)
		{
			ll_row = this.dw_details.ue_retrieve_by_adjustmentids();
		}
		else
		{
			ll_row = this.dw_details.ue_retrieve_by_locations();
		}
		// If no rows are found, or retrieval returns an error value below 1, the window closes and
		// returns -1 to its opener. The return stops any further setup of the closed window.
		if ((bool) (ll_row < new PBInt(1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.CloseWithReturn(this, new PBInt(-1));
			return;
		}
		// The header is retrieved only after details exist. The details are scrolled to the top
		// before the window is made visible and brought to the front.
		this.dw_header.ue_retrieve();
		this.dw_details.ue_scroll(new PBUInt(0), new PBInt(0));
		this.Visible = new PBBoolean(true);
		this.BringToTop = new PBBoolean(true);
	}

	[PBFunction("uf_save", new string[] {  }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean uf_save()
	{
		// The progress range is 0 to 8. The grid and both buttons are disabled so the user cannot
		// edit the data or start a second save while it runs.
		this.uo_progressctl.hpb_progress.SetRange(new PBInt(0), new PBInt(8));
		this.uo_progressctl.hpb_progress.OffsetPos(new PBInt(0));
		this.uo_progressctl.st_status.Text = new PBString("Creating Inventory Adjustment...");
		this.uo_progressctl.Visible = new PBBoolean(true);
		this.dw_details.Enabled = new PBBoolean(false);
		this.cb_cancel.Enabled = new PBBoolean(false);
		this.cb_save.Enabled = new PBBoolean(false);
		// The transaction begins before either update step, so a failure in either step can roll
		// back everything written so far.
		c__imdesktop.GetCurrentApplication().sqlca.uf_begin_trans();
		this.uo_progressctl.hpb_progress.StepIt();
		this.uo_progressctl.st_status.Text = new PBString("Updating QOH...");
		// On failure the progress control is hidden and the grid and buttons are re-enabled, so
		// the user can retry or cancel. The rollback then discards the partial work, and the
		// function returns false.
		if ((bool) !this.uf_adjust_quantity())
		{
			this.uo_progressctl.Visible = new PBBoolean(false);
			this.dw_details.Enabled = new PBBoolean(true);
			this.cb_cancel.Enabled = new PBBoolean(true);
			this.cb_save.Enabled = new PBBoolean(true);
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(false);
		}
		this.uo_progressctl.hpb_progress.StepIt();
		if ((bool) !this.uf_load_to_qb())
		{
			this.uo_progressctl.Visible = new PBBoolean(false);
			this.dw_details.Enabled = new PBBoolean(true);
			this.cb_cancel.Enabled = new PBBoolean(true);
			this.cb_save.Enabled = new PBBoolean(true);
			c__imdesktop.GetCurrentApplication().sqlca.uf_rollback();
			return new PBBoolean(false);
		}
		// The commit is reached only when both steps succeed, in order: quantities first, then the
		// load.
		c__imdesktop.GetCurrentApplication().sqlca.uf_commit();
		return new PBBoolean(true);
	}

	[PBFunction("uf_show_item_information", new string[] { "string", "long" }, PBModifier.None, PBFunctionType.Function)]
	public virtual PBBoolean uf_show_item_information(PBString as_item_list_id, PBLong al_location_id)
	{
		return new PBBoolean(true);
	}
}
