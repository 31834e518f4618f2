/*
 * Shows a read-only detail window for one inventory item, identified by a string id taken from the
 * application's message object. The open event sets the window icon and posts ue_postopen.
 * ue_postopen loads the per-location list into dw_list, then runs one embedded SELECT on the
 * application's sqlca for the item's name, description, unit of measure and three quantity totals,
 * and writes them into static texts. If the id is null or the list retrieves no rows, an error box
 * is shown and the window closes before the totals query runs. dw_list adds header-click sorting
 * that flips direction using a marker kept in each header text's border property, and it
 * re-selects the previously current location after the sort.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using System.IO;

[PBGroup("w_item_details", PBGroupType.Window, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
[PBFieldInfoCollection(new object[] { "Width", 2583, typeof(PBInt), "Height", 1256, typeof(PBInt), "TitleBar", true, typeof(PBBoolean), "Title", @"View Details", typeof(PBString), "ControlMenu", true, typeof(PBBoolean), "BackColor", 67108864, typeof(PBLong), "Icon", @"AppIcon!", typeof(PBString), "Center", true, typeof(PBBoolean) })]
public partial class c__w_item_details : PBWindow
{
    // Label fixed to "U/M:" that sits to the left of st_um on the same row (Y 212).
    public c__st_5 st_5;
    // Receives the item's unit of measure in ue_postopen; it stays blank when the unit is the
    // literal "NONE".
    public c__st_um st_um;
    // The only button. Its clicked event closes this window.
    public c__cb_close cb_close;
    // Receives the on-order total, formatted as #,##0.00. It shows "0.00" until ue_postopen
    // overwrites it.
    public c__st_totalonpo st_totalonpo;
    // Receives on hand minus on sales order, computed in ue_postopen rather than read from the
    // database.
    public c__st_total_av st_total_av;
    public c__st_totalonso st_totalonso;
    // Receives the on-hand total. The four total texts sit on one row at Y 896, 434 units apart.
    public c__st_totalonhand st_totalonhand;
    public c__st_3 st_3;
    // Receives either the purchase or the sales description, chosen inside the SQL by a
    // configuration row.
    public c__st_description st_description;
    // Receives the item's full name from the embedded SELECT.
    public c__st_name st_name;
    public c__st_2 st_2;
    public c__st_1 st_1;
    // DataWindow that lists the item's rows. Retrieve is given only the item id, so d_item_details
    // must take exactly one argument.
    public c__dw_list dw_list;
    // Runs after open has returned, because open posts it. Order: check the id, retrieve the list,
    // then run the totals query. Each failure before the query shows a message and closes the
    // window; after a SQL error it still fills the texts.
    [PBEvent("ue_postopen")]
    public virtual void ue_postopen()
    {
        PBString message_id = PBString.DefaultValue;
        PBString description = PBString.DefaultValue;
        PBString name = PBString.DefaultValue;
        PBString u_m = PBString.DefaultValue;
        PBDouble totalonhand = PBDouble.DefaultValue;
        PBDouble totalonso = PBDouble.DefaultValue;
        PBDouble totalonpo = PBDouble.DefaultValue;
        // The id arrives as the StringParm of the application-wide message object, so it must have
        // been set before this window was opened.
        message_id = c__imdesktop.GetCurrentApplication().message.StringParm;
        // A null id cannot key either query. Close plus return stops the event before
        // SetTransObject or Retrieve touch the database.
        if ((bool)Sybase.PowerBuilder.PBSystemFunctions.IsNull(message_id))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about inventory item"), new PBIconValue(PBIcon.StopSign));
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
            return;
        }
        // Binds the list to the shared application transaction. Without this call Retrieve would
        // have no connection to use.
        dw_list.SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
        // Retrieve returns the row count, or a negative value on failure. Anything under 1 (no
        // rows or an error) is treated as an unknown item and closes the window.
        if ((bool)(dw_list.Retrieve(message_id) < new PBInt(1)))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Cannot find information about inventory item"), new PBIconValue(PBIcon.StopSign));
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(this);
            return;
        }
        // The positions in this array must match the SELECT's column order: name, description, on
        // hand, on sales order, on order, unit. The default values are placed here so PBSQL.Select
        // can replace them.
        IPBValue[] outargs = new IPBValue[] { name, description, totalonhand, totalonso, totalonpo, u_m };
        // The statement is built from two text fragments with message_id bound between them, after
        // ListID =. The description column takes PurchaseDesc only when the configuration row
        // named 'Description.On.Transactions' has the value 'Purchase'. isnull maps a missing
        // configuration row to '', so in that case the sales description is used. The left join
        // keeps the item even when no base unit row exists; the unit is then null.
        DBStatement select_stmt = new DBStatement(new string[] { "select \"InventoryDetails\".\"FullName\",   (if isnull (\"Config\".\"Value\",'')='Purchase' then \"InventoryDetails\".\"PurchaseDesc\" else \"InventoryDetails\".\"SalesDesc\" endif),   \"InventoryDetails\".\"TotalQuantityOnHand\",   \"InventoryDetails\".\"TotalQuantityOnSalesOrder\",   \"InventoryDetails\".\"TotalQuantityOnOrder\",   \"UnitofMeasureSetItem\".\"UnitOfMeasure\"     from \"InventoryDetails\" left join \"Config\" on \"Config\".\"Name\" ='Description.On.Transactions'    left join \"UnitofMeasureSetItem\" on (\"InventoryDetails\".\"UnitofMeasureSet\" = \"UnitofMeasureSetItem\".\"UnitofMeasureSet\"    and \"UnitofMeasureSetItem\".\"BaseUnit\" = 1)   WHERE \"InventoryDetails\".\"ListID\" = ", "    " }, new IPBValue[] { message_id });
        // One output descriptor per selected column, six in all, matching the six entries of
        // outargs.
        DBOutputVarInfo[] outvars = new DBOutputVarInfo[] { 
      new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false)
     };
        DBStatement dbstmt = new DBStatement(select_stmt, outvars);
        IPBValue[] inargs = new IPBValue[] { message_id };
        // The declared output types must line up position for position with outargs. The three
        // quantities are fetched as doubles so that fractional amounts survive.
        PBDataType[] out_arg_types = new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.Double, PBDataType.Double, PBDataType.Double, PBDataType.String };
        // Runs the single-row SELECT on the same sqlca transaction that dw_list uses, and fills
        // outargs in place.
        PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, dbstmt, inargs, outargs, out_arg_types, c__imdesktop.GetCurrentApplication().sqlca);
        // The locals are re-read from outargs after the call, because the select fills the array
        // rather than the original local variables.
        name = (PBString)outargs[0];
        description = (PBString)outargs[1];
        totalonhand = (PBDouble)outargs[2];
        totalonso = (PBDouble)outargs[3];
        totalonpo = (PBDouble)outargs[4];
        u_m = (PBString)outargs[5];
        // The SQL status is checked only after the outputs have been copied. On error the message
        // is shown, but execution falls through and the labels are filled with whatever the
        // outputs hold.
        if ((bool)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode != new PBInt(0)))
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
        }
        // A unit stored as the literal text "NONE" is shown as an empty label instead.
        if ((bool)(u_m == new PBString("NONE")))
        {
            u_m = new PBString(@"");
        }
        st_name.Text = name;
        st_description.Text = description;
        st_um.Text = u_m;
        // The #,##0.00 mask adds group separators and two decimals: 1234.5 becomes "1,234.50".
        st_totalonhand.Text = Sybase.PowerBuilder.PBSystemFunctions.String(totalonhand, new PBString("#,##0.00"));
        st_totalonso.Text = Sybase.PowerBuilder.PBSystemFunctions.String(totalonso, new PBString("#,##0.00"));
        // Available is derived here, not selected from the database. Example: on hand 120 and on
        // sales order 20.5 give 99.5, shown as "99.50". A negative result is possible when more is
        // on sales orders than on hand.
        st_total_av.Text = Sybase.PowerBuilder.PBSystemFunctions.String(totalonhand - totalonso, new PBString("#,##0.00"));
        st_totalonpo.Text = Sybase.PowerBuilder.PBSystemFunctions.String(totalonpo, new PBString("#,##0.00"));
    }
    // Creates every child control and then registers all of them in the window's Control array.
    // The array is bounded 1 to 13, so adding or removing a control means changing its field, this
    // list, the array bounds and destroy together.
    [PBEvent("create")]
    public override void create()
    {
        st_5 = (c__st_5)CreateInstance(this, "c__st_5");
        st_um = (c__st_um)CreateInstance(this, "c__st_um");
        cb_close = (c__cb_close)CreateInstance(this, "c__cb_close");
        st_totalonpo = (c__st_totalonpo)CreateInstance(this, "c__st_totalonpo");
        st_total_av = (c__st_total_av)CreateInstance(this, "c__st_total_av");
        st_totalonso = (c__st_totalonso)CreateInstance(this, "c__st_totalonso");
        st_totalonhand = (c__st_totalonhand)CreateInstance(this, "c__st_totalonhand");
        st_3 = (c__st_3)CreateInstance(this, "c__st_3");
        st_description = (c__st_description)CreateInstance(this, "c__st_description");
        st_name = (c__st_name)CreateInstance(this, "c__st_name");
        st_2 = (c__st_2)CreateInstance(this, "c__st_2");
        st_1 = (c__st_1)CreateInstance(this, "c__st_1");
        dw_list = (c__dw_list)CreateInstance(this, "c__dw_list");
        Control.AssignFrom(new PBBoundedArray(typeof(PBDragObject), new PBArray.ArrayBounds(new int[] { 1, 13 }), new PBDragObject[] { st_5, st_um, cb_close, st_totalonpo, st_total_av, st_totalonso, st_totalonhand, st_3, st_description, st_name, st_2, st_1, dw_list }));
    }
    // Releases the same thirteen controls that create instantiated. Each field created there needs
    // a matching DestroyObject here.
    [PBEvent("destroy")]
    public override void destroy()
    {
        PBSession.CurrentSession.DestroyObject(st_5);
        PBSession.CurrentSession.DestroyObject(st_um);
        PBSession.CurrentSession.DestroyObject(cb_close);
        PBSession.CurrentSession.DestroyObject(st_totalonpo);
        PBSession.CurrentSession.DestroyObject(st_total_av);
        PBSession.CurrentSession.DestroyObject(st_totalonso);
        PBSession.CurrentSession.DestroyObject(st_totalonhand);
        PBSession.CurrentSession.DestroyObject(st_3);
        PBSession.CurrentSession.DestroyObject(st_description);
        PBSession.CurrentSession.DestroyObject(st_name);
        PBSession.CurrentSession.DestroyObject(st_2);
        PBSession.CurrentSession.DestroyObject(st_1);
        PBSession.CurrentSession.DestroyObject(dw_list);
    }
    // Sets the window icon from the executable's folder and posts ue_postopen. Posting lets the
    // window finish opening before the database work runs. Returning 0 lets the open continue.
    [PBEventToken(PBEventTokens.pbm_open)]
    [PBEvent("open")]
    public override PBLong open()
    {
        PBString icon = new PBString("main.ico");
        // Builds the icon path as the executable's directory followed by \main.ico, so the file is
        // looked up next to the running program and not in the working directory.
        icon = new PBString(Path.GetDirectoryName(Application.ExecutablePath)) + new PBString("\\main.ico");
        this.Icon = icon;
        ((PBSessionBase)PBSession.CurrentSession).PostMethod(this, "ue_postopen");
        return new PBLong(0);
    }
    // The constructor only delegates to _init.
    public c__w_item_details()
    {
        _init();
    }
    // The "U/M:" caption, left column, third row. The attribute's values repeat the ones assigned
    // in __init, so a layout change has to be made in both places.
    [PBFieldInfoCollection(new object[] { "X", 101, typeof(PBInt), "Y", 212, typeof(PBInt), "Width", 315, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"U/M:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_5 : PBStaticText
    {
        // Sets geometry, font and text. OnInitialUpdate is called last so that it sees the
        // finished property values; the same pattern repeats in every nested control.
        private void __init()
        {
            this.X = new PBInt(101);
            this.Y = new PBInt(212);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("U/M:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_5()
        {
            __init();
        }
    }
    // Value text for the unit of measure. It has no initial text and, unlike the caption texts,
    // sets no alignment. Its X of 434 and width of about 2100 match st_name and st_description.
    [PBFieldInfoCollection(new object[] { "X", 434, typeof(PBInt), "Y", 212, typeof(PBInt), "Width", 2098, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_um : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(434);
            this.Y = new PBInt(212);
            this.Width = new PBInt(2098);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_um()
        {
            __init();
        }
    }
    // Close button placed under the totals row. Default true makes it respond to the Enter key,
    // and it holds the only tab stop the window's own settings give.
    [PBFieldInfoCollection(new object[] { "X", 1056, typeof(PBInt), "Y", 1020, typeof(PBInt), "Width", 457, typeof(PBInt), "Height", 112, typeof(PBInt), "TabOrder", 10, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "Text", @"Close", typeof(PBString), "Default", true, typeof(PBBoolean) })]
    public class c__cb_close : PBCommandButton
    {
        // Closes the parent window by casting Parent to this window's class; the cast assumes the
        // button is never re-parented.
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        [PBEvent("clicked")]
        public override PBLong clicked()
        {
            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(((c__w_item_details)this.Parent));
            return new PBLong(0);
        }
        private void __init()
        {
            this.X = new PBInt(1056);
            this.Y = new PBInt(1020);
            this.Width = new PBInt(457);
            this.Height = new PBInt(112);
            this.TabOrder = new PBInt(10);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.Text = new PBString("Close");
            this.Default = new PBBoolean(true);
            // The handler is hooked to ClickedEvent here, in __init. Without this line the
            // override would not run when the button is pressed.
            this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            this.OnInitialUpdate();
        }
        public c__cb_close()
        {
            __init();
        }
    }
    // On-order total, rightmost of the four centred bold totals (weight 700). It starts as "0.00"
    // so that a value is visible before ue_postopen replaces it.
    [PBFieldInfoCollection(new object[] { "X", 2011, typeof(PBInt), "Y", 896, typeof(PBInt), "Width", 425, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"0.00", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_totalonpo : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(2011);
            this.Y = new PBInt(896);
            this.Width = new PBInt(425);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("0.00");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_totalonpo()
        {
            __init();
        }
    }
    // Available total at X 1577, between the sales-order and on-order texts, on the same Y 896
    // row.
    [PBFieldInfoCollection(new object[] { "X", 1577, typeof(PBInt), "Y", 896, typeof(PBInt), "Width", 425, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"0.00", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_total_av : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(1577);
            this.Y = new PBInt(896);
            this.Width = new PBInt(425);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("0.00");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_total_av()
        {
            __init();
        }
    }
    // On-sales-order total at X 1143. Its value is also the amount subtracted from on hand to give
    // the available figure.
    [PBFieldInfoCollection(new object[] { "X", 1143, typeof(PBInt), "Y", 896, typeof(PBInt), "Width", 425, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"0.00", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_totalonso : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(1143);
            this.Y = new PBInt(896);
            this.Width = new PBInt(425);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("0.00");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_totalonso()
        {
            __init();
        }
    }
    // On-hand total at X 709, the first value after the "TOTAL" caption.
    [PBFieldInfoCollection(new object[] { "X", 709, typeof(PBInt), "Y", 896, typeof(PBInt), "Width", 425, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"0.00", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_totalonhand : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(709);
            this.Y = new PBInt(896);
            this.Width = new PBInt(425);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("0.00");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_totalonhand()
        {
            __init();
        }
    }
    // Right-aligned bold "TOTAL" caption, so that its text ends next to the first total column at
    // X 709.
    [PBFieldInfoCollection(new object[] { "X", 160, typeof(PBInt), "Y", 896, typeof(PBInt), "Width", 402, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 700, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"TOTAL", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_3 : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(160);
            this.Y = new PBInt(896);
            this.Width = new PBInt(402);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("TOTAL");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_3()
        {
            __init();
        }
    }
    // Value text for the description on the second row (Y 120), beside the "Description:" caption.
    [PBFieldInfoCollection(new object[] { "X", 434, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 2098, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_description : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(434);
            this.Y = new PBInt(120);
            this.Width = new PBInt(2098);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_description()
        {
            __init();
        }
    }
    // Value text for the name on the first row (Y 28). Its width of 2094 is slightly narrower than
    // that of the other two value texts.
    [PBFieldInfoCollection(new object[] { "X", 434, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 2094, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_name : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(434);
            this.Y = new PBInt(28);
            this.Width = new PBInt(2094);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_name()
        {
            __init();
        }
    }
    // "Description:" caption in the left column at X 101, second row.
    [PBFieldInfoCollection(new object[] { "X", 101, typeof(PBInt), "Y", 120, typeof(PBInt), "Width", 315, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"Description:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_2 : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(101);
            this.Y = new PBInt(120);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Description:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_2()
        {
            __init();
        }
    }
    // "Name:" caption in the left column at X 101, first row.
    [PBFieldInfoCollection(new object[] { "X", 101, typeof(PBInt), "Y", 28, typeof(PBInt), "Width", 315, typeof(PBInt), "Height", 64, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", @"Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", @"Name:", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_1 : PBStaticText
    {
        private void __init()
        {
            this.X = new PBInt(101);
            this.Y = new PBInt(28);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Name:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Center);
            this.FocusRectangle = new PBBoolean(false);
            this.OnInitialUpdate();
        }
        public c__st_1()
        {
            __init();
        }
    }
    // Location list between the header rows and the totals row. It uses the d_item_details data
    // object, has a vertical scroll bar with live scrolling, and its title "none" is only a
    // property value.
    [PBFieldInfoCollection(new object[] { "X", 27, typeof(PBInt), "Y", 308, typeof(PBInt), "Width", 2510, typeof(PBInt), "Height", 560, typeof(PBInt), "Title", @"none", typeof(PBString), "DataObject", @"d_item_details", typeof(PBString), "VScrollBar", true, typeof(PBBoolean), "LiveScroll", true, typeof(PBBoolean) })]
    public class c__dw_list : PBDataWindow
    {
        // Row clicks go on to rowfocuschanged for selection handling. A click on a header text
        // when there are at least two rows re-sorts the list by that column and flips the
        // direction on each click. The direction marker lives in the header text's border
        // property: border_desc means the last sort was descending.
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_dwnlbuttonclk)]
        public override PBLong clicked(PBInt xpos, PBInt ypos, PBLong row, PBDWObject dwo)
        {
            // These two border values act only as markers. The code compares against border_desc
            // and writes border_asc back to every header that was not clicked.
            PBString border_desc = new PBString("5");
            PBString border_asc = new PBString("6");
            PBString asc = PBString.DefaultValue;
            PBString cust_name = PBString.DefaultValue;
            PBLong found_row = PBLong.DefaultValue;
            PBLong current_row = PBLong.DefaultValue;
            // Set only by a matched header branch. It decides whether the former current location
            // is searched for and re-selected after sorting.
            PBBoolean recalc_find = new PBBoolean(false);
            // Selecting row 0 with false clears every selected row, so at most the clicked row
            // stays highlighted.
            SelectRow(new PBInt(0), new PBBoolean(false));
            if ((bool)(row > new PBInt(0)))
            {
                SelectRow(row, new PBBoolean(true));
            }
            // Row 0 means the click did not land on a data row. Sorting a single row is pointless,
            // so one row or none is left alone.
            if ((bool)((row == new PBInt(0)) & (RowCount() > new PBInt(1))))
            {
                // Match uses a regular expression, so ^header accepts any band whose name starts
                // with header.
                if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(GetBandAtPointer(), new PBString("^header")))
                {
                    // The current row's location is read before sorting, so the same row can be
                    // found again after Sort reorders the rows.
                    current_row = GetRow();
                    cust_name = (PBString)((PBExtObject)base.Object)[new PBString("location_location"), new PBUInt((ushort)1), new PBUnboundedLongArray(new PBLong[] { current_row }), PBBoolean.True];
                    // Each pattern is anchored only at the start, so any object whose name begins
                    // with the text also matches. The branches are tried in this order and at most
                    // one runs.
                    if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^location_t")))
                    {
                        // Redraw is suspended before sorting and the border changes, and is turned
                        // back on after the re-select, so the list repaints once.
                        this.SetRedraw(new PBBoolean(false));
                        asc = (PBString)((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
                        // Trace: a header showing border_asc, or any value other than border_desc,
                        // takes the else branch. It sorts descending and stores border_desc. The
                        // next click finds border_desc, sorts ascending and stores border_asc.
                        if ((bool)(asc == border_desc))
                        {
                            // The location sort uses the column itself. A location held by more
                            // than one row keeps no defined order among those rows.
                            SetSort(new PBString("location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        }
                        else
                        {
                            SetSort(new PBString("location_location D"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_desc;
                        }
                        // The sort is applied only here. SetSort alone just records the
                        // expression.
                        Sort();
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        // Marks that a sort happened, so the block below restores the selection of
                        // the former current location.
                        recalc_find = new PBBoolean(true);
                    }
                    else if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^inventory_qoh_t")))
                    {
                        this.SetRedraw(new PBBoolean(false));
                        // The quantity branches follow the location pattern but sort on an
                        // expression. isnull turns a null into -999999.99, so missing quantities
                        // come first when ascending and last when descending. Equal values then
                        // fall back to location in ascending order.
                        asc = (PBString)((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
                        if ((bool)(asc == border_desc))
                        {
                            // Example: quantities 5, null and 2 sorted ascending give null (as
                            // -999999.99), 2, 5. Rows that tie on quantity are ordered by location
                            // A to Z.
                            SetSort(new PBString("if(isnull(inventory_qoh), -999999.99, inventory_qoh) A, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        }
                        else
                        {
                            SetSort(new PBString("if(isnull(inventory_qoh), -999999.99, inventory_qoh) D, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_desc;
                        }
                        Sort();
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        // The same flag is set by each of the five header branches. A header click
                        // that matches none of them leaves it false, so no search runs.
                        recalc_find = new PBBoolean(true);
                    }
                    else if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^inventory_on_so_t")))
                    {
                        this.SetRedraw(new PBBoolean(false));
                        asc = (PBString)((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
                        if ((bool)(asc == border_desc))
                        {
                            SetSort(new PBString("if(isnull(inventory_on_so), -999999.99, inventory_on_so) A, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        }
                        else
                        {
                            SetSort(new PBString("if(isnull(inventory_on_so), -999999.99, inventory_on_so) D, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_desc;
                        }
                        Sort();
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        recalc_find = new PBBoolean(true);
                    }
                    else if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^inventory_on_po_t")))
                    {
                        this.SetRedraw(new PBBoolean(false));
                        asc = (PBString)((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
                        if ((bool)(asc == border_desc))
                        {
                            SetSort(new PBString("if(isnull(inventory_on_po), -999999.99, inventory_on_po) A, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        }
                        else
                        {
                            SetSort(new PBString("if(isnull(inventory_on_po), -999999.99, inventory_on_po) D, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_desc;
                        }
                        Sort();
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        recalc_find = new PBBoolean(true);
                    }
                    else if ((bool)Sybase.PowerBuilder.PBSystemFunctions.Match(GetObjectAtPointer(), new PBString("^av_qty_t")))
                    {
                        this.SetRedraw(new PBBoolean(false));
                        asc = (PBString)((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border"), PBBoolean.True];
                        if ((bool)(asc == border_desc))
                        {
                            SetSort(new PBString("if(isnull(av_qty), -999999.99, av_qty) A, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        }
                        else
                        {
                            SetSort(new PBString("if(isnull(av_qty), -999999.99, av_qty) D, location_location A"));
                            ((PBExtObject)((PBExtObject)base.Object)[new PBString("av_qty_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_desc;
                        }
                        Sort();
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("location_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_qoh_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_po_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        ((PBExtObject)((PBExtObject)base.Object)[new PBString("inventory_on_so_t"), PBBoolean.False].Value)[new PBString("border")] = (PBAny)border_asc;
                        recalc_find = new PBBoolean(true);
                    }
                    // Re-finds the row by its location text across every row, from 1 to RowCount.
                    if ((bool)recalc_find)
                    {
                        // The value is wrapped in single quotes inside the Find expression. If
                        // several rows share a location, Find returns the first one in the new
                        // order.
                        found_row = Find(new PBString("location_location='") + cust_name + new PBString("'"), new PBInt(1), RowCount());
                        // Find returns 0 when nothing matches and a negative value on error; in
                        // both cases the selection stays cleared.
                        if ((bool)(found_row > new PBInt(0)))
                        {
                            SelectRow(found_row, new PBBoolean(true));
                            ScrollToRow(found_row);
                            SetRow(found_row);
                        }
                    }
                    // Runs on every header click, including ones that matched no column. There
                    // redraw was never turned off, so the call only forces a repaint.
                    this.SetRedraw(new PBBoolean(true));
                }
            }
            else if ((bool)((row > new PBInt(0)) & (RowCount() > new PBInt(0))))
            {
                // A click on a real row is routed to rowfocuschanged, which sets the current row,
                // scrolls to it and selects it. This repeats the selection made at the top of this
                // event.
                rowfocuschanged(row);
            }
            return new PBLong(0);
        }
        // Keeps the single selected row equal to the current row. An out-of-range row clears any
        // selection. GetSelectedRow(0) returns the first selected row, or 0 when none is selected.
        [PBEventToken(PBEventTokens.pbm_dwnrowchange)]
        [PBEvent("rowfocuschanged")]
        public override PBLong rowfocuschanged(PBLong currentrow)
        {
            PBLong rowselected = PBLong.DefaultValue;
            rowselected = GetSelectedRow(new PBInt(0));
            // The row is out of range when it is below 1 or above RowCount. This covers an empty
            // list, where RowCount is 0.
            if ((bool)((currentrow < new PBInt(1)) | (currentrow > RowCount())))
            {
                if ((bool)(rowselected > new PBInt(0)))
                {
                    SelectRow(new PBInt(0), new PBBoolean(false));
                }
            }
            else
            {
                // If the current row is already selected, focus moves to the window and back to
                // the list, which refreshes focus without touching the selection. Otherwise every
                // selection is cleared first.
                if ((bool)(rowselected == currentrow))
                {
                    ((c__w_item_details)this.Parent).SetFocus();
                    this.SetFocus();
                }
                else
                {
                    SelectRow(new PBInt(0), new PBBoolean(false));
                }
                // Set row, scroll, then select. The scroll runs after SetRow so the new current
                // row is brought into view before it is highlighted.
                SetRow(currentrow);
                ScrollToRow(currentrow);
                SelectRow(currentrow, new PBBoolean(true));
            }
            return new PBLong(0);
        }
        // Geometry, data object and scroll options match the attribute above. A lowered border is
        // added here, and both event handlers are attached.
        private void __init()
        {
            this.X = new PBInt(27);
            this.Y = new PBInt(308);
            this.Width = new PBInt(2510);
            this.Height = new PBInt(560);
            this.Title = new PBString("none");
            this.DataObject = new PBString("d_item_details");
            this.VScrollBar = new PBBoolean(true);
            this.LiveScroll = new PBBoolean(true);
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            // Attaches the clicked override, which receives the pointer position, row and object,
            // to ClickedEvent. Without this line header sorting would never run.
            this.ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler_dwn_iildw(this.clicked);
            // Attaches rowfocuschanged to the row-change event, so keyboard row changes also move
            // the selection and not only the clicks that call it directly.
            this.RowFocusChangedEvent += new Sybase.PowerBuilder.PBM_EventHandler_l(this.rowfocuschanged);
            this.OnInitialUpdate();
        }
        public c__dw_list()
        {
            __init();
        }
    }
}
