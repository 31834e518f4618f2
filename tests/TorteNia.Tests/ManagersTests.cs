/*
 * Drives the desktop program's manager windows in-process, on the application object Desktop.Start
 * returns, and checks both what the windows show and what TestDb.Sql reads back. Response windows
 * and message boxes block the calling code until they close. So anything to be done inside one is
 * arranged before the step that opens it. When schedules actions on a response window through a UI
 * timer, which still ticks inside the modal loop. Answer clicks a message box button from a
 * background task through X11. Each test seeds and removes rows under its own id. Dispose closes
 * any manager window left open and disconnects sqlca.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;
using Xunit;

// The manager jobs of IMDesktop.exe (DeviceManager, MLManager, UserManager, Settings) through the
// windows' own functions and events, on the application's sqlca as the program connects it. Each test seeds
// rows of its own and removes them.
public class ManagersTests : IDisposable
{
    private readonly c__imdesktop app;
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own "MGR" id plus eight
    /// hex characters.
    /// </summary>
    private readonly string id = "MGR" + Guid.NewGuid().ToString("N").Substring(0, 8);

    public ManagersTests()
    {
        app = Desktop.Start();
        // These globals are set before any window opens.
        app.gs_torteniaversion = new PBString("ML");
        app.gl_device_number = new PBLong(100);
    }

    public void Dispose()
    {
        // Any of the four windows still valid is closed, including after a failed assertion, so
        // the next test starts without them.
        foreach (PBWindow w in new PBWindow[] { app.w_device_manager, app.w_locations_manager, app.w_user_manager, app.w_system_settings })
        {
            if (w != null && PBSystemFunctions.IsValid(w))
            {
                PBSystemFunctions.Close(w);
            }
        }
        // Pumping lets the close events run before the application's connection goes away.
        Desktop.Pump();
        app.sqlca.uf_disconnect();
    }

    // the user answers the message box the next step shows
    private static Task Answer(string title, string button = "OK")
    {
        // The click runs on a pool thread, because the UI thread is blocked inside the message box
        // while it is shown. The task is started just before the step that opens the box and is
        // not awaited.
        return Task.Run(() => X11.Click(X11.FindIn(X11.Find(title), button)));
    }

    // runs act on the response window T once it is open and has run its posted events, inside its modal loop
    private static void When<T>(Action<T> act) where T : PBWindow
    {
        // A Windows Forms timer ticks on the UI thread, so it also fires inside the response
        // window's modal loop and act runs there, 300 ms at a time until the window is found.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            // The windows are found as controls inside the open forms, so each form's controls are
            // searched for the first T.
            T w = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault();
            if (w == null) return;
            // Disposing before act stops further ticks, so act runs once even if it pumps messages
            // or opens another modal box.
            timer.Dispose();
            act(w);
        };
        timer.Start();
    }

    // DeviceManager: a registered device is listed; Change site gives it a mobile site and that site's prefix
    [Fact]
    public void ADeviceIsListedAndChangingItsSiteGivesItTheSiteAndAPrefix()
    {
        // The WorkPoint row is the device, and the Location row is an active site that is not the
        // default.
        TestDb.Sql("insert into WorkPoint (ListID, Name, IsActive) values (?, ?, 1)", id, "Device " + id);
        TestDb.Sql("insert into Location (Name, IsActive, IsDefaultSite) values (?, 1, 0)", "Site " + id);
        try
        {
            PBSystemFunctions.Open(ref app.w_device_manager);
            Desktop.Pump();
            c__w_device_manager w = app.w_device_manager;
            // Find returns the matching row number, and only a result above zero means the device
            // was listed.
            PBLong row = w.dw_list.Find(new PBString("deviceid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
            Assert.True((long)row > 0);
            Assert.Equal("Device " + id, w.dw_list.GetItemString(row, new PBString("devicename")).Value);

            When<c__w_change_location>(change =>
            {
                change.ddlb_location.SelectItem(change.ddlb_location.FindItem(new PBString("Site " + id), new PBInt(0)));
                // The Information box is answered from another thread because the OK click below
                // blocks on it.
                Answer("Information");
                change.cb_ok.clicked();
            });
            // uf_changelocation opens the change-location window and returns only after the
            // scheduled action has clicked OK, then reports success.
            Assert.True((bool)w.uf_changelocation(row));
            Desktop.Pump();
            // The row is looked up again rather than reused, because the list may have been
            // reloaded after the change.
            row = w.dw_list.Find(new PBString("deviceid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
            Assert.Equal("Site " + id, w.dw_list.GetItemString(row, new PBString("location")).Value);
            // The TransPrefix row written for the device must point at the new site's LocationID.
            Assert.Equal(TestDb.Sql("select LocationID from Location where Name = ?", "Site " + id),
                         TestDb.Sql("select LocationID from TransPrefix where WorkPointID = ?", id));
        }
        finally
        {
            // Prefix rows that refer to either the device or the site are removed before the
            // device and site themselves.
            TestDb.Sql("delete from TransPrefix where WorkPointID = ? or LocationID in (select LocationID from Location where Name = ?)", id, "Site " + id);
            TestDb.Sql("delete from WorkPoint where ListID = ?", id);
            TestDb.Sql("delete from Location where Name = ?", "Site " + id);
        }
    }

    // MLManager: a new site saved in Edit Site is listed with the sites; deleting it takes it off the list
    [Fact]
    public void ANewSiteIsSavedAndListedAndADeletedSiteLeavesTheList()
    {
        // shown captures the prefix the editor proposes, which the list must show after saving.
        string name = "Site " + id, shown = null;
        try
        {
            PBSystemFunctions.Open(ref app.w_locations_manager);
            Desktop.Pump();
            c__w_locations_manager w = app.w_locations_manager;
            When<c__w_edit_locations>(edit =>
            {
                // The prefix is read before the name is set and saved, so it is the editor's
                // proposal for a new site.
                shown = edit.dw_edit_location.GetItemString(new PBLong(1), new PBString("transprefix_transprefix")).Value;
                edit.dw_edit_location.SetItem(new PBLong(1), new PBString("location_name"), new PBString(name));
                edit.cb_save.clicked();
            });
            // uf_open_edit_window returns once the scheduled save has closed the editor.
            Assert.True((bool)w.uf_open_edit_window(new PBString("New")));
            Desktop.Pump();
            PBLong row = w.dw_locations_list.Find(new PBString("location_name = '" + name + "'"), new PBLong(1), w.dw_locations_list.RowCount());
            Assert.True((long)row > 0);
            Assert.Equal(shown, w.dw_locations_list.GetItemString(row, new PBString("transprefix_transprefix")).Value);
            // The row is read through TestDb's separate connection, so the saved site must be
            // visible outside the application's transaction, with IsActive 1.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Sql("select IsActive from Location where Name = ?", name)));

            w.dw_locations_list.SetRow(row);
            // "Yes" answers the delete confirmation that uf_delete_location shows.
            Answer("Delete site", "Yes");
            Assert.True((bool)w.uf_delete_location());
            Assert.True((long)w.dw_locations_list.Find(new PBString("location_name = '" + name + "'"), new PBLong(1), w.dw_locations_list.RowCount()) <= 0);
            // The application's connection is committed first, so the separate connection reads
            // the deactivated row.
            app.sqlca.uf_commit();
            // The site is not removed but marked inactive: IsActive 0 while the row remains.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Sql("select IsActive from Location where Name = ?", name)));
        }
        finally
        {
            // The cleanup removes the test's prefix and site rows.
            TestDb.Sql("delete from TransPrefix where LocationID in (select LocationID from Location where Name = ?)", name);
            TestDb.Sql("delete from Location where Name = ?", name);
        }
    }

    // MLManager: Cancel in a changed Edit Site asks whether to save with Yes, No and Cancel; No closes it unsaved
    [Fact]
    public void CancellingAChangedSiteAsksYesNoCancelAndNoLeavesItUnsaved()
    {
        string name = "Site " + id;
        // asked is set only when the Confirmation box has all three buttons: Yes, No and Cancel.
        bool asked = false;
        try
        {
            PBSystemFunctions.Open(ref app.w_locations_manager);
            Desktop.Pump();
            When<c__w_edit_locations>(edit =>
            {
                edit.dw_edit_location.SetItem(new PBLong(1), new PBString("location_name"), new PBString(name));
                // The clicks run off the UI thread, because the Cancel click leaves the UI thread
                // inside the confirmation box.
                Task.Run(() =>
                {
                    X11.Click(X11.FindIn(X11.Find("New Site"), "Cancel"));
                    IntPtr box = X11.Find("Confirmation"), no = X11.FindIn(box, "No");
                    asked = no != IntPtr.Zero && X11.FindIn(box, "Yes") != IntPtr.Zero && X11.FindIn(box, "Cancel") != IntPtr.Zero;
                    X11.Click(no != IntPtr.Zero ? no : X11.FindIn(box, "Retry"));   // else the second button, the one read as No
                });
            });
            // This call returns after No has closed the editor without saving.
            app.w_locations_manager.uf_open_edit_window(new PBString("New"));
            Desktop.Pump();
            Assert.True(asked);
            // No window titled "New Site" may remain after No.
            Assert.False(X11.Windows().Any(p => p.Key == "New Site"));
            // A count of zero shows the new name was never written.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Sql("select count(*) from Location where Name = ?", name)));
        }
        finally
        {
            TestDb.Sql("delete from TransPrefix where LocationID in (select LocationID from Location where Name = ?)", name);
            TestDb.Sql("delete from Location where Name = ?", name);
        }
    }

    // MLManager: Delete takes a site that came from the accounting host off the list as it does one made in TorteNia
    // ("Failed to clear site" when its prefix row is missing is closed and counted)
    [Fact]
    public void ASiteFromTheAccountingHostIsDeleted()
    {
        string name = "Host site " + id;
        // Setting QBListID marks the site as one that came from the accounting host.
        TestDb.Sql("insert into Location (QBListID, Name, IsActive, IsDefaultSite) values (?, ?, 1, 0)", id, name);
        int failed = 0;
        // The closer runs on the UI thread during the delete's modal boxes. It closes every form
        // titled "Error" and counts them, so an error box neither blocks the test nor goes
        // unnoticed.
        System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
        closer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Error").ToList())
            {
                failed++;
                f.Close();
            }
        };
        try
        {
            PBSystemFunctions.Open(ref app.w_locations_manager);
            Desktop.Pump();
            c__w_locations_manager w = app.w_locations_manager;
            // The site's row is made current, because the delete acts on the current row.
            w.dw_locations_list.SetRow(w.dw_locations_list.Find(new PBString("location_name = '" + name + "'"), new PBLong(1), w.dw_locations_list.RowCount()));
            Answer("Delete site", "Yes");
            closer.Start();
            // The click returns once the confirmation has been answered and any error boxes have
            // been closed.
            w.cb_delete.clicked();
            // Zero means no error box appeared during the delete.
            Assert.Equal(0, failed);
            app.sqlca.uf_commit();
            // The host site is deactivated just as a site made in TorteNia is.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Sql("select IsActive from Location where Name = ?", name)));
        }
        finally
        {
            // The timer is disposed even when an assertion fails, so it stops closing forms during
            // later tests.
            closer.Dispose();
            TestDb.Sql("delete from TransPrefix where LocationID in (select LocationID from Location where Name = ?)", name);
            TestDb.Sql("delete from Location where Name = ?", name);
        }
    }

    // UserManager (multi-location): the user editor shows Quick Transfers under Transfers
    [Fact]
    public void TheUserEditorShowsQuickTransfers()
    {
        // The functionality global is set before the manager opens, so the user editor is built
        // with it.
        app.gs_functionality = new PBString("INV");
        PBSystemFunctions.Open(ref app.w_user_manager);
        Desktop.Pump();
        bool shown = false;
        When<c__w_edit_user_manager>(edit =>
        {
            // shown is true when X11.Find returns a window handle for the text "Quick Transfers"
            // while the editor is open.
            shown = X11.Find("Quick Transfers") != IntPtr.Zero;
            edit.cb_close.clicked();
        });
        // cb_new opens the editor modally and returns after the scheduled Close click.
        app.w_user_manager.cb_new.clicked();
        Assert.True(shown);
    }

    // UserManager: the list shows the users' names and logins under their headings, and no password or id column
    [Fact]
    public void TheUserListShowsNoPasswordColumn()
    {
        PBSystemFunctions.Open(ref app.w_user_manager);
        Desktop.Pump();
        // The list is shown through a DataGridView hosted in dw_list. Its visible headers, in
        // order, must be exactly Name and Login.
        DataGridView grid = app.w_user_manager.dw_list.Controls.OfType<DataGridView>().First();
        Assert.Equal(new[] { "Name", "Login" }, grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText));
    }

    // Settings: a check box's text fits on its line beside the box ("Manager approval is required")
    [Fact]
    public void ASettingsCheckBoxTextFitsOnItsLine()
    {
        app.gs_ini_file = new PBString(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorteNia.ini"));   // beside the program
        // The window is opened with an empty string as its parameter.
        PBSystemFunctions.OpenWithParm(ref app.w_system_settings, new PBString(""));
        Desktop.Pump();
        // The CheckBox hosted inside the window's check box control is the one measured.
        CheckBox box = (CheckBox)app.w_system_settings.tab_settings.tabpage_general.cbx_managerapprovaladj.Controls[0];
        // The text is measured with word wrapping in the box width minus 16 pixels for the box
        // itself. A text that wraps to a second line measures taller than a box one line high.
        System.Drawing.Size text = TextRenderer.MeasureText(box.Text, box.Font, new System.Drawing.Size(box.Width - 16, 0), TextFormatFlags.WordBreak);
        Assert.True(text.Height <= box.Height, box.Text + " takes " + text.Height + " of " + box.Height + " pixels");
    }

    // UserManager: a user is listed, Edit loads its permissions and Save writes them back; Delete takes it off the list
    [Fact]
    public void AUsersPermissionsAreLoadedAndSavedAndADeletedUserLeavesTheList()
    {
        // An active user is seeded with the Admin setting, so the editor must load it as checked.
        TestDb.Sql("insert into SystemUser (ListID, Name, Login, Password, IsActive) values (?, ?, ?, 'pw', 1)", id, "User " + id, id);
        TestDb.Sql("insert into SystemUserSetting (SystemUser, Setting, BoolValue) values (?, 'Admin', 1)", id);
        try
        {
            PBSystemFunctions.Open(ref app.w_user_manager);
            Desktop.Pump();
            c__w_user_manager w = app.w_user_manager;
            PBLong row = w.dw_list.Find(new PBString("listid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount());
            Assert.True((long)row > 0);
            bool admin = false;
            // Inside the editor, the test reads Admin, turns on inventory counting, changes the
            // login and saves.
            When<c__w_edit_user_manager>(edit =>
            {
                admin = edit.cbx_admin.Checked;
                edit.cbx_inv_count.Checked = new PBBoolean(true);
                edit.sle_login.Text = new PBString("New" + id);
                edit.cb_save.clicked();
            });
            w.dw_list.SetRow(row);
            // cb_edit opens the editor for the current row and returns after the save.
            w.cb_edit.clicked();
            Assert.True(admin);
            Assert.Equal("New" + id, TestDb.Sql("select Login from SystemUser where ListID = ?", id));
            // Saving writes the Invcounting setting as 1 and keeps Admin as 1, so both the changed
            // and the unchanged permissions are written back.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Sql("select BoolValue from SystemUserSetting where SystemUser = ? and Setting = 'Invcounting'", id)));
            Assert.Equal(1L, Convert.ToInt64(TestDb.Sql("select BoolValue from SystemUserSetting where SystemUser = ? and Setting = 'Admin'", id)));

            // The row is found again, because the list may have been reloaded after the save.
            w.dw_list.SetRow(w.dw_list.Find(new PBString("listid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount()));
            // "Yes" answers the confirmation that the delete click shows.
            Answer("Confirmation", "Yes");
            w.cb_delete.clicked();
            Assert.True((long)w.dw_list.Find(new PBString("listid = '" + id + "'"), new PBLong(1), w.dw_list.RowCount()) <= 0);
            // The deleted user stays in SystemUser with IsActive 0.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Sql("select IsActive from SystemUser where ListID = ?", id)));
        }
        finally
        {
            // The settings are removed before the user they belong to.
            TestDb.Sql("delete from SystemUserSetting where SystemUser = ?", id);
            TestDb.Sql("delete from SystemUser where ListID = ?", id);
        }
    }

    // Settings: the settings in Config are shown; OK saves them with the serial/lot warning picked in "More" and
    // schedules the database backup (checkBackup) at the time set
    [Fact]
    public void SettingsAreShownAndSavedWithTheSerialLotWarningAndTheBackupSchedule()
    {
        app.gs_ini_file = new PBString(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorteNia.ini"));   // beside the program
        // The backup time in the ini file is saved first, with "00:00" when it is unset, and
        // written back in the finally block.
        string ini = app.gs_ini_file.Value, time = Sybase.PowerBuilder.Win.PBSystemFunctions.ProfileString(new PBString(ini), new PBString("Application"), new PBString("DBBackup"), new PBString("00:00")).Value;
        // Config is copied into a table named after the test id, and the finally block puts it
        // back in full after the save has overwritten settings.
        TestDb.Sql("create table \"Config" + id + "\" as select * from Config");
        // Two accounts are seeded, and Adjustment.Account points to the second, so the settings
        // window must show B rather than the first account.
        TestDb.Sql("insert into Account (ListID, Name, IsActive) values (?, 'A', 1), (?, 'B', 1)", id + "A", id + "B");
        TestDb.Sql("insert into Config (Name, Value) values ('Adjustment.Account', ?), ('HF.Tracking.Serial.Or.Lot', 'LotNumber') on duplicate key update Value = values(Value)", id + "B");
        try
        {
            PBSystemFunctions.OpenWithParm(ref app.w_system_settings, new PBString(""));
            Desktop.Pump();
            c__w_system_settings w = app.w_system_settings;
            Assert.Equal(id + "B", w.tab_settings.tabpage_general.dw_account.GetItemString(new PBLong(1), new PBString("listid")).Value);
            // A tracking value of LotNumber must show as the lot option selected.
            Assert.True((bool)w.tab_settings.tabpage_general.rb_enable_lot.Checked);

            When<c__w_additional_serial_lot_settings>(more =>
            {
                // Item 2 is selected, and selectionchanged is also called with it before the More
                // window's cb_1 is clicked.
                more.ddlb_lot_warning.SelectItem(new PBInt(2));
                more.ddlb_lot_warning.selectionchanged(new PBInt(2));
                more.cb_1.clicked();
            });
            // cb_more opens the More window modally and returns after cb_1 has closed it.
            w.tab_settings.tabpage_general.cb_more.clicked();
            w.tab_settings.tabpage_advanced.cbx_purchase_desc.Checked = new PBBoolean(true);
            w.tab_settings.tabpage_advanced.sle_backuppath.Text = new PBString("/tmp/" + id);
            ((PBMultiLineEdit)w.tab_settings.tabpage_advanced.em_backup_time).Text = new PBString("15:15");
            // OK saves the settings and closes the window, as the next check requires.
            w.cb_ok.clicked();
            Assert.False(PBSystemFunctions.IsValid(w));
            // The warning picked in More is stored as "false".
            Assert.Equal("false", TestDb.Sql("select Value from Config where Name = 'Warn.On.Problem.With.Item.Number'"));
            Assert.Equal("/tmp/" + id, TestDb.Sql("select Value from Config where Name = 'Backup.Path'"));
            // Saving creates the conso_backup event at the time entered, 15:15:00, running
            // checkBackup().
            Assert.Equal("15:15:00 call checkBackup()", TestDb.Sql("select concat(time(starts), ' ', event_definition) from information_schema.events where event_schema = database() and event_name = 'conso_backup'"));
            // A monthly backup event is also created, starting on day 1.
            Assert.Equal(1L, Convert.ToInt64(TestDb.Sql("select day(starts) from information_schema.events where event_schema = database() and event_name = 'conso_backup_monthly'")));
        }
        finally
        {
            // The finally block undoes everything in turn: both backup events, the two accounts,
            // the Config contents, the copy table, and the ini time.
            TestDb.Sql("drop event if exists conso_backup");
            TestDb.Sql("drop event if exists conso_backup_monthly");
            TestDb.Sql("delete from Account where ListID in (?, ?)", id + "A", id + "B");
            // All of Config is deleted and refilled from the copy, which also drops the values the
            // save added.
            TestDb.Sql("delete from Config");
            TestDb.Sql("insert into Config select * from \"Config" + id + "\"");
            TestDb.Sql("drop table \"Config" + id + "\"");
            Sybase.PowerBuilder.Win.PBSystemFunctions.SetProfileString(new PBString(ini), new PBString("Application"), new PBString("DBBackup"), new PBString(time));
        }
    }
}
