/*
 * Defines the controls for the quantity-adjustment window as nested classes, each deriving from a
 * PowerBuilder control type. They cover a memo box and a reference-number field near the bottom, a
 * bold totals row, and the name, description and unit-of-measure labels near the top. Every class
 * follows one pattern: its constructor calls _init, which assigns position, size, font, colour and
 * content, and then calls OnInitialUpdate once those properties hold their final values. A
 * PBFieldInfoCollection attribute on each class repeats a subset of the same values. The classes
 * share no state, and their alignment on screen comes only from the coordinates chosen here.
 */
using Sybase.PowerBuilder;

using Sybase.PowerBuilder.Win;



public partial class c__w_adjust_quantity : Sybase.PowerBuilder.Win.PBWindow
{
    #region Objects
    /// <summary>
    /// Lists the memo box's design values as name, value and type triples. Each listed value equals
    /// the one _init assigns, so change both places together. The attribute leaves out the font
    /// character set, pitch, family and border style, which are set only in _init.
    /// </summary>
    [PBFieldInfoCollection("X", 311, typeof(Sybase.PowerBuilder.PBInt), "Y", 1240, typeof(Sybase.PowerBuilder.PBInt), "Width", 1824, typeof(Sybase.PowerBuilder.PBInt), "Height", 196, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "VScrollBar", true, typeof(Sybase.PowerBuilder.PBBoolean), "AutoVScroll", true, typeof(Sybase.PowerBuilder.PBBoolean), "Limit", 99, typeof(Sybase.PowerBuilder.PBInt))]
    public class c__mle_memo : Sybase.PowerBuilder.Win.PBMultiLineEdit
    {
        /// <summary>
        /// Configures the multi-line memo input. X 311 plus Width 1824 puts its right edge at 2135,
        /// the same edge as the unit-of-measure text at the top. Its top at 1240 sits 8 units above
        /// its label's 1248.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(311);
            this.Y = new PBInt(1240);
            this.Width = new PBInt(1824);
            this.Height = new PBInt(196);
            // TabOrder 30 is higher than the reference field's 20, so keyboard focus reaches the
            // reference number before the memo. The labels set no TabOrder.
            this.TabOrder = new PBInt(30);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            // The vertical scroll bar, together with AutoVScroll below, lets text taller than the
            // 196-unit box be scrolled to rather than hidden.
            this.VScrollBar = new PBBoolean(true);
            this.AutoVScroll = new PBBoolean(true);
            // Caps memo input at 99 characters. The reference field uses the same Limit property
            // with 11.
            this.Limit = new PBInt(99);
            // Only the two edit controls set a lowered border; the static texts leave BorderStyle
            // at its default.
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            
            // Called after every property above has been assigned, so new assignments belong above
            // this call.
            OnInitialUpdate();
        }


        /// <summary>
        /// Creating the control is enough to configure it; _init takes no arguments and does all
        /// the setup.
        /// </summary>
        public c__mle_memo()
        {
            _init();
        }
    }

    /// <summary>
    /// Attribute values match the "Memo:" label's _init assignments below. Keep the two in step
    /// when moving or resizing the label.
    /// </summary>
    [PBFieldInfoCollection("X", 27, typeof(Sybase.PowerBuilder.PBInt), "Y", 1248, typeof(Sybase.PowerBuilder.PBInt), "Width", 247, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Memo:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_6 : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Places the "Memo:" caption to the left of the memo box. X 27 plus Width 247 ends at 274,
        /// which leaves a 37-unit gap before the box at 311.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(27);
            this.Y = new PBInt(1248);
            this.Width = new PBInt(247);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Memo:");
            // Right alignment pushes the caption against its right edge at 274, so it reads next
            // to the memo box whatever the caption's length.
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            // Runs after the caption and alignment are set, the same order every control in this
            // window uses.
            OnInitialUpdate();
        }


        public c__st_6()
        {
            _init();
        }
    }

    /// <summary>
    /// Attribute values match the reference field's _init, including TabOrder 20 and Limit 11.
    /// </summary>
    [PBFieldInfoCollection("X", 311, typeof(Sybase.PowerBuilder.PBInt), "Y", 1100, typeof(Sybase.PowerBuilder.PBInt), "Width", 631, typeof(Sybase.PowerBuilder.PBInt), "Height", 80, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "Limit", 11, typeof(Sybase.PowerBuilder.PBInt))]
    public class c__sle_refnumber : Sybase.PowerBuilder.Win.PBSingleLineEdit
    {
        /// <summary>
        /// Configures the single-line reference input, spanning X 311 to 942. It shares its left
        /// edge at 311 with the memo box below it, so both inputs line up in one column.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(311);
            this.Y = new PBInt(1100);
            this.Width = new PBInt(631);
            // Height 80 is taller than the 64 of the labels. Starting at 1100, the edit's centre
            // is at 1140, close to its label's centre at 1112 + 32 = 1144.
            this.Height = new PBInt(80);
            this.TabOrder = new PBInt(20);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            // Input stops at 11 characters.
            this.Limit = new PBInt(11);
            this.BorderStyle = new PBBorderStyleValue(PBBorderStyle.StyleLowered);
            
            OnInitialUpdate();
        }


        /// <summary>
        /// Builds the field fully configured through _init.
        /// </summary>
        public c__sle_refnumber()
        {
            _init();
        }
    }

    /// <summary>
    /// Attribute values match the "Ref. No.:" caption's _init.
    /// </summary>
    [PBFieldInfoCollection("X", 27, typeof(Sybase.PowerBuilder.PBInt), "Y", 1112, typeof(Sybase.PowerBuilder.PBInt), "Width", 247, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Ref. No.:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_5 : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Places the "Ref. No.:" caption in the same column as "Memo:", with X 27 and Width 247,
        /// and right-aligned so both captions end at 274.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(27);
            this.Y = new PBInt(1112);
            this.Width = new PBInt(247);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Ref. No.:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_5()
        {
            _init();
        }
    }

    /// <summary>
    /// The rightmost of the three value columns in the totals row at Y 992. It runs from 1609 to
    /// 1609 + 439 = 2048.
    /// </summary>
    [PBFieldInfoCollection("X", 1609, typeof(Sybase.PowerBuilder.PBInt), "Y", 992, typeof(Sybase.PowerBuilder.PBInt), "Width", 439, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 700, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "0.00", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_totaldiff : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the third totals value. Its Weight of 700 matches the rest of the totals row,
        /// while all other controls here use 400.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(1609);
            this.Y = new PBInt(992);
            this.Width = new PBInt(439);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            // The caption starts as "0.00". Nothing in these classes changes it after
            // construction.
            this.Text = new PBString("0.00");
            // Right alignment keeps the digits of all three totals flush against their right edges
            // at 1143, 1596 and 2048, so decimal points line up when the widths match.
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_totaldiff()
        {
            _init();
        }
    }

    /// <summary>
    /// The middle value column of the totals row, spanning 1157 to 1596. It is 14 units right of
    /// the first column's end at 1143 and 13 units left of the third column at 1609.
    /// </summary>
    [PBFieldInfoCollection("X", 1157, typeof(Sybase.PowerBuilder.PBInt), "Y", 992, typeof(Sybase.PowerBuilder.PBInt), "Width", 439, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 700, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "0.00", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_totalnew : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the middle totals value with the same size, font and starting text as its two
        /// neighbours.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(1157);
            this.Y = new PBInt(992);
            this.Width = new PBInt(439);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("0.00");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_totalnew()
        {
            _init();
        }
    }

    /// <summary>
    /// The row heading "TOTAL" at X 160, ending at 562. The first value column starts 142 units
    /// later, at 704.
    /// </summary>
    [PBFieldInfoCollection("X", 160, typeof(Sybase.PowerBuilder.PBInt), "Y", 992, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 700, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "TOTAL", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_4 : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the row heading. It shares Y 992, Height 64 and Weight 700 with the three value
        /// columns so the row reads as one bold line.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(160);
            this.Y = new PBInt(992);
            this.Width = new PBInt(402);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("TOTAL");
            // This is the only caption here aligned left; every other static text sets Right.
            this.Alignment = new PBAlignmentValue(PBAlignment.Left);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_4()
        {
            _init();
        }
    }

    /// <summary>
    /// The first value column of the totals row, spanning 704 to 1143 with the same 439 width as
    /// the other two.
    /// </summary>
    [PBFieldInfoCollection("X", 704, typeof(Sybase.PowerBuilder.PBInt), "Y", 992, typeof(Sybase.PowerBuilder.PBInt), "Width", 439, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 700, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "0.00", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_totalonhand : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the first totals value, starting at "0.00" and right-aligned like the other
        /// columns.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(704);
            this.Y = new PBInt(992);
            this.Width = new PBInt(439);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(700);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("0.00");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_totalonhand()
        {
            _init();
        }
    }

    /// <summary>
    /// The attribute carries no "Text" entry, matching _init, which assigns none.
    /// </summary>
    [PBFieldInfoCollection("X", 434, typeof(Sybase.PowerBuilder.PBInt), "Y", 212, typeof(Sybase.PowerBuilder.PBInt), "Width", 1701, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_um : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up a value display beside the "U/M:" caption on the third top row, Y 212. It starts
        /// at 434, 18 units past the caption's right edge at 416. Its width of 1701 ends it at
        /// 2135, the memo box's right edge.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(434);
            this.Y = new PBInt(212);
            this.Width = new PBInt(1701);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            // No Text is assigned, so the control shows the PBStaticText default until its Text is
            // set elsewhere.
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_um()
        {
            _init();
        }
    }

    /// <summary>
    /// The "U/M:" caption. It shares X 101, Width 315 and right alignment with "Name:" and
    /// "Description:", so all three end at 416.
    /// </summary>
    [PBFieldInfoCollection("X", 101, typeof(Sybase.PowerBuilder.PBInt), "Y", 212, typeof(Sybase.PowerBuilder.PBInt), "Width", 315, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "U/M:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_3 : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the third caption of the top block. The Y values 28, 120 and 212 step down by 92
        /// for each row.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(101);
            this.Y = new PBInt(212);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("U/M:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_3()
        {
            _init();
        }
    }

    /// <summary>
    /// The "Name:" caption on the first top row, Y 28.
    /// </summary>
    [PBFieldInfoCollection("X", 101, typeof(Sybase.PowerBuilder.PBInt), "Y", 28, typeof(Sybase.PowerBuilder.PBInt), "Width", 315, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Name:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_1 : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the first caption of the top block with the same font and colours as every other
        /// label here.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(101);
            this.Y = new PBInt(28);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Name:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        public c__st_1()
        {
            _init();
        }
    }

    /// <summary>
    /// The "Description:" caption on the second top row, Y 120. It is the longest caption in the
    /// top block, and the shared 315 width has to fit it.
    /// </summary>
    [PBFieldInfoCollection("X", 101, typeof(Sybase.PowerBuilder.PBInt), "Y", 120, typeof(Sybase.PowerBuilder.PBInt), "Width", 315, typeof(Sybase.PowerBuilder.PBInt), "Height", 64, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "TextColor", 33554432, typeof(Sybase.PowerBuilder.PBLong), "BackColor", 67108864, typeof(Sybase.PowerBuilder.PBLong), "Text", "Description:", typeof(Sybase.PowerBuilder.PBString), "FocusRectangle", false, typeof(Sybase.PowerBuilder.PBBoolean))]
    public class c__st_2 : Sybase.PowerBuilder.Win.PBStaticText
    {
        /// <summary>
        /// Sets up the second caption. Its right alignment keeps its colon in line with those of
        /// "Name:" and "U/M:" at X 416.
        /// </summary>
        private void _init()
        {
            this.X = new PBInt(101);
            this.Y = new PBInt(120);
            this.Width = new PBInt(315);
            this.Height = new PBInt(64);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.RussianCharSet);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Description:");
            this.Alignment = new PBAlignmentValue(PBAlignment.Right);
            this.FocusRectangle = new PBBoolean(false);
            
            OnInitialUpdate();
        }


        /// <summary>
        /// Builds the caption through _init, like every other control class here.
        /// </summary>
        public c__st_2()
        {
            _init();
        }
    }

    #endregion

}
