/*
 * Creates, tears down and opens a form whose 24 child controls are built in a fixed order and
 * appended to the inherited Control array after whatever the ancestor already placed there. The
 * open handler then fills the form from configuration and the database. It seeds a date range
 * around today, picks one of two list layouts from a bin-tracking setting, loads location names
 * from a datastore into a dropdown and selects a first entry. Tax and country settings are read
 * last, just before uf_visible_f_n is called. Create must run before open, because open uses the
 * controls that create instantiates.
 */
using System;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using PBSession = Sybase.PowerBuilder.Win.PBSession;
using PBDataStore = Sybase.PowerBuilder.Win.PBDataStore;

public partial class c__w_generate_po : c__uo_window
{
    /// <summary>
    /// The ancestor's create runs first, so its own controls already fill the low positions of
    /// Control before this window's 24 controls are built and registered.
    /// </summary>
    [PBEvent("create")]
    public override void create() {
      // index ends up holding the count of controls already in Control, and every new entry is
      // placed relative to it.
      PBInt index = PBInt.DefaultValue;
      base.create();
      // Each control is built by its nested class name through CreateInstance, with this window as
      // parent; the cast must match the class named in the string or it throws at run time.
      this.cb_export = (c__w_generate_po.c__cb_export) this.CreateInstance((PBPowerObject) this, "c__cb_export");
      this.cbx_checkall = (c__w_generate_po.c__cbx_checkall) this.CreateInstance((PBPowerObject) this, "c__cbx_checkall");
      this.rb_desired_qoh = (c__w_generate_po.c__rb_desired_qoh) this.CreateInstance((PBPowerObject) this, "c__rb_desired_qoh");
      this.em_exclude_weeks_total = (c__w_generate_po.c__em_exclude_weeks_total) this.CreateInstance((PBPowerObject) this, "c__em_exclude_weeks_total");
      this.st_ml_2 = (c__w_generate_po.c__st_ml_2) this.CreateInstance((PBPowerObject) this, "c__st_ml_2");
      this.em_exclude_weeks = (c__w_generate_po.c__em_exclude_weeks) this.CreateInstance((PBPowerObject) this, "c__em_exclude_weeks");
      this.cbx_exclude_inventory = (c__w_generate_po.c__cbx_exclude_inventory) this.CreateInstance((PBPowerObject) this, "c__cbx_exclude_inventory");
      this.em_finish_date = (c__w_generate_po.c__em_finish_date) this.CreateInstance((PBPowerObject) this, "c__em_finish_date");
      this.cbx_include_future_needs = (c__w_generate_po.c__cbx_include_future_needs) this.CreateInstance((PBPowerObject) this, "c__cbx_include_future_needs");
      this.rb_sales_rates = (c__w_generate_po.c__rb_sales_rates) this.CreateInstance((PBPowerObject) this, "c__rb_sales_rates");
      this.st_ml_1 = (c__w_generate_po.c__st_ml_1) this.CreateInstance((PBPowerObject) this, "c__st_ml_1");
      this.cb_print = (c__w_generate_po.c__cb_print) this.CreateInstance((PBPowerObject) this, "c__cb_print");
      this.st_location = (c__w_generate_po.c__st_location) this.CreateInstance((PBPowerObject) this, "c__st_location");
      this.uo_progressctl = (c__w_generate_po.c__uo_progressctl) this.CreateInstance((PBPowerObject) this, "c__uo_progressctl");
      this.cb_cancel = (c__w_generate_po.c__cb_cancel) this.CreateInstance((PBPowerObject) this, "c__cb_cancel");
      this.cb_generate_po = (c__w_generate_po.c__cb_generate_po) this.CreateInstance((PBPowerObject) this, "c__cb_generate_po");
      this.cb_retrieve = (c__w_generate_po.c__cb_retrieve) this.CreateInstance((PBPowerObject) this, "c__cb_retrieve");
      this.dw_list = (c__w_generate_po.c__dw_list) this.CreateInstance((PBPowerObject) this, "c__dw_list");
      this.ddlb_location = (c__w_generate_po.c__ddlb_location) this.CreateInstance((PBPowerObject) this, "c__ddlb_location");
      this.gb_ml_1 = (c__w_generate_po.c__gb_ml_1) this.CreateInstance((PBPowerObject) this, "c__gb_ml_1");
      this.rb_avg_sales = (c__w_generate_po.c__rb_avg_sales) this.CreateInstance((PBPowerObject) this, "c__rb_avg_sales");
      this.em_last_weeks = (c__w_generate_po.c__em_last_weeks) this.CreateInstance((PBPowerObject) this, "c__em_last_weeks");
      this.em_start_date = (c__w_generate_po.c__em_start_date) this.CreateInstance((PBPowerObject) this, "c__em_start_date");
      this.em_future_weeks = (c__w_generate_po.c__em_future_weeks) this.CreateInstance((PBPowerObject) this, "c__em_future_weeks");
      // Appending instead of writing from position 1 keeps the ancestor's controls; if the
      // ancestor left 3 entries, UpperBound returns 3 and the new controls take positions 4
      // through 27.
      index = (PBInt) PBSystemFunctions.UpperBound((PBAny) (PBArray) this.Control);
      // Extend is given each target position in turn, so the order of these lines sets each
      // control's slot in Control.
      this.Control[this.Control.Extend((int) (index + new PBInt(1)))] = (object) this.cb_export;
      this.Control[this.Control.Extend((int) (index + new PBInt(2)))] = (object) this.cbx_checkall;
      this.Control[this.Control.Extend((int) (index + new PBInt(3)))] = (object) this.rb_desired_qoh;
      this.Control[this.Control.Extend((int) (index + new PBInt(4)))] = (object) this.em_exclude_weeks_total;
      this.Control[this.Control.Extend((int) (index + new PBInt(5)))] = (object) this.st_ml_2;
      this.Control[this.Control.Extend((int) (index + new PBInt(6)))] = (object) this.em_exclude_weeks;
      this.Control[this.Control.Extend((int) (index + new PBInt(7)))] = (object) this.cbx_exclude_inventory;
      this.Control[this.Control.Extend((int) (index + new PBInt(8)))] = (object) this.em_finish_date;
      this.Control[this.Control.Extend((int) (index + new PBInt(9)))] = (object) this.cbx_include_future_needs;
      this.Control[this.Control.Extend((int) (index + new PBInt(10)))] = (object) this.rb_sales_rates;
      this.Control[this.Control.Extend((int) (index + new PBInt(11)))] = (object) this.st_ml_1;
      this.Control[this.Control.Extend((int) (index + new PBInt(12)))] = (object) this.cb_print;
      this.Control[this.Control.Extend((int) (index + new PBInt(13)))] = (object) this.st_location;
      this.Control[this.Control.Extend((int) (index + new PBInt(14)))] = (object) this.uo_progressctl;
      this.Control[this.Control.Extend((int) (index + new PBInt(15)))] = (object) this.cb_cancel;
      this.Control[this.Control.Extend((int) (index + new PBInt(16)))] = (object) this.cb_generate_po;
      this.Control[this.Control.Extend((int) (index + new PBInt(17)))] = (object) this.cb_retrieve;
      this.Control[this.Control.Extend((int) (index + new PBInt(18)))] = (object) this.dw_list;
      this.Control[this.Control.Extend((int) (index + new PBInt(19)))] = (object) this.ddlb_location;
      this.Control[this.Control.Extend((int) (index + new PBInt(20)))] = (object) this.gb_ml_1;
      this.Control[this.Control.Extend((int) (index + new PBInt(21)))] = (object) this.rb_avg_sales;
      this.Control[this.Control.Extend((int) (index + new PBInt(22)))] = (object) this.em_last_weeks;
      this.Control[this.Control.Extend((int) (index + new PBInt(23)))] = (object) this.em_start_date;
      this.Control[this.Control.Extend((int) (index + new PBInt(24)))] = (object) this.em_future_weeks;
    }

    /// <summary>
    /// The ancestor's destroy runs first, then each child built in create is destroyed through the
    /// current session.
    /// </summary>
    [PBEvent("destroy")]
    public override void destroy() {
      base.destroy();
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cb_export);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cbx_checkall);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.rb_desired_qoh);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.em_exclude_weeks_total);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.st_ml_2);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.em_exclude_weeks);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cbx_exclude_inventory);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.em_finish_date);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cbx_include_future_needs);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.rb_sales_rates);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.st_ml_1);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cb_print);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.st_location);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.uo_progressctl);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cb_cancel);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cb_generate_po);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.cb_retrieve);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.dw_list);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.ddlb_location);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.gb_ml_1);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.rb_avg_sales);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.em_last_weeks);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.em_start_date);
      ((IPBSession) PBSession.CurrentSession).DestroyObject((object) this.em_future_weeks);
    }

    /// <summary>
    /// Returns 0 whether or not the location load succeeds.
    /// </summary>
    [PBEventToken((PBEventTokens) 453)]
    [PBEvent("open")]
    public override PBLong open() {
      PBLong selectedIndex = PBLong.DefaultValue;
      // The icon path comes from the executable's folder, so main.ico must sit next to the
      // executable.
      this.Icon = (PBString) System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + new PBString("\\main.ico");
      PBString installationDate = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("InstallationDate"));
      // The configured installation date string is converted once and kept in an instance field.
      this.id_installationdate = PBSystemFunctions.Date(installationDate);
      // The default range runs from seven days before today to one day after it, in dd-MMM-yy
      // form; if today were the 10th, start would show the 3rd and finish the 11th.
      this.em_start_date.Text = PBSystemFunctions.String((PBAny) PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), new PBInt(-7)), new PBString("dd-MMM-yy"));
      this.em_finish_date.Text = PBSystemFunctions.String((PBAny) PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), new PBInt(1)), new PBString("dd-MMM-yy"));
      // These copies are taken after formatting, so they match the edit field texts exactly.
      this.is_start_date = this.em_start_date.Text;
      this.is_end_date = this.em_finish_date.Text;
      // When the application's version code equals "SL", the location label and dropdown are
      // hidden, but the dropdown is still filled and a selection is still made below.
      if ((bool) (c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("SL"))) {
        this.st_location.Visible = new PBBoolean(false);
        this.ddlb_location.Visible = new PBBoolean(false);
      }
      // The bin-location flag sets the list's DataObject before any retrieval, and further down it
      // also decides which dropdown entry starts selected.
      this.ib_qbtrackbinlocation = c__gf_getqbtrackbinlocation.gf_getqbtrackbinlocation();
      if ((bool) this.ib_qbtrackbinlocation)
        this.dw_list.DataObject = new PBString("d_generate_po_bin");
      else
        this.dw_list.DataObject = new PBString("d_generate_po");
      // The location datastore is created for this window and bound to the application's shared
      // SQLCA transaction, so it runs on that connection.
      this.ids_locations = (PBDataStore) this.CreateInstance(typeof (PBDataStore));
      this.ids_locations.DataObject = new PBString("d_location_reservation");
      this.ids_locations.SetTransObject((PBTransaction) c__imdesktop.GetCurrentApplication().sqlca);
      // Only a negative Retrieve result counts as failure; zero rows leaves the dropdown empty and
      // the loop below does nothing.
      if ((bool) ((PBLong) this.ids_locations.Retrieve() < new PBInt(0))) {
        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Fail to retrieve sites"), new PBIconValue((PBIcon) 2));
        // Leaving here skips the dropdown selection and the tax, country and visibility setup that
        // follow.
        return new PBLong(0);
      }
      // Datastore rows are numbered from 1, so the loop runs from 1 through RowCount and adds each
      // row's name column in retrieval order.
      long row = (long) new PBInt(1);
      while ((bool) ((PBLong) row <= this.ids_locations.RowCount()))
      {
        this.ddlb_location.AddItem(this.ids_locations.GetItemString(row, new PBString("name")));
        row += (long) new PBInt(1);
      }
      // With bin tracking, the first retrieved location is selected; otherwise the list is
      // searched from its start for the entry whose text is Main.
      if ((bool) this.ib_qbtrackbinlocation)
        selectedIndex = new PBLong(1);
      else
        selectedIndex = (PBLong) this.ddlb_location.FindItem(new PBString("Main"), new PBInt(0));
      this.ddlb_location.SelectItem((PBInt) selectedIndex);
      // The selectionchanged event is called directly with the same index, so its handler runs for
      // this choice made in code.
      this.ddlb_location.selectionchanged((PBInt) selectedIndex);
      // The tax flag is set only when the configured value compares equal to the text true.
      this.ib_taxenabled = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("IsSalesTaxEnabled")) == new PBString("true");
      this.qbcountry = c__gf_getconfigvalue.gf_getconfigvalue(new PBString("QuickBooksCountry"));
      // uf_visible_f_n is called only after the tax and country values are in place.
      this.uf_visible_f_n();
      return new PBLong(0);
    }
}
