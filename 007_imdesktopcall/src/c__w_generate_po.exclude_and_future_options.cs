/*
 * Builds the window's nested controls for two options: leaving out inventory with no sales over a
 * span of weeks, and adding future needs up to an end date. Check box and radio button clicks turn
 * the related edit masks on or off, and some of them queue the window's uf_visible_f_n. The two
 * week-count masks save their text into the window's is_edittext_start and is_edittext_end when
 * they gain focus. Their modified handlers put those saved texts back when a count falls outside 1
 * to 12 or the two counts are out of order. The finish-date mask keeps its last accepted date in
 * the window's is_end_date.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__w_generate_po : c__uo_window
{
    public partial class c__cbx_checkall : PBCheckBox
    {
        /// <summary>
        /// Sets the check box's position, size and font, then subscribes clicked to ClickedEvent
        /// before OnInitialUpdate runs.
        /// </summary>
        private void _init()
        {
            this.Y = new PBInt(384);
            this.Width = new PBInt(78);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(12632256);
            // Without this subscription a user click would not reach clicked.
            this.ClickedEvent += new PBM_EventHandler(clicked);
            this.OnInitialUpdate();
        }
        public c__cbx_checkall()
        {
            _init();
        }
    }
    /// <summary>
    /// The attribute repeats the values that _init assigns to this radio button, including its
    /// caption.
    /// </summary>
    [PBFieldInfoCollection(new object[] { "X", 1367, typeof(PBInt), "Y", 452, typeof(PBInt), "Width", 608, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Desired QOH level", typeof(PBString) })]
    public class c__rb_desired_qoh : PBRadioButton
    {
        // Choosing this option turns off every future-needs and date input: both week masks, the
        // include-future-needs check box and both date masks.
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            PBLong pBLong = PBLong.DefaultValue;
            ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_future_weeks).Enabled = new PBBoolean(value: false);
            ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_last_weeks).Enabled = new PBBoolean(value: false);
            ((c__w_generate_po)this.Parent).cbx_include_future_needs.Enabled = new PBBoolean(value: false);
            ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_finish_date).Enabled = new PBBoolean(value: false);
            ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_start_date).Enabled = new PBBoolean(value: false);
            // PostMethod queues uf_visible_f_n instead of calling it, so it runs after this
            // handler returns and sees the controls already disabled.
            PBSession.CurrentSession.PostMethod((c__w_generate_po)this.Parent, "uf_visible_f_n", new PBArgument[0]);
            return new PBLong(0);
        }
        private void _init()
        {
            this.X = new PBInt(1367);
            this.Y = new PBInt(452);
            this.Width = new PBInt(608);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            // The caption is set before the handler is wired and before OnInitialUpdate, as in the
            // other controls here.
            this.Text = new PBString("Desired QOH level");
            this.ClickedEvent += new PBM_EventHandler(clicked);
            this.OnInitialUpdate();
        }
        public c__rb_desired_qoh()
        {
            _init();
        }
    }
    [PBFieldInfoCollection(new object[] { "X", 3374, typeof(PBInt), "Y", 552, typeof(PBInt), "Width", 169, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "6", typeof(PBString), "Mask", "#####", typeof(PBString) })]
    public partial class c__em_exclude_weeks_total : PBEditMask
    {
        // On focus the whole text is selected, and the current value is saved so that modified can
        // restore it.
        [PBEvent("getfocus")]
        [PBEventToken(PBEventTokens.pbm_ensetfocus)]
        public override PBLong getfocus()
        {
            PBLong pBLong = PBLong.DefaultValue;
            // Selection starts at character 1 with a length of Len plus 2, which covers all the
            // text; for "6" the length is 3.
            this.SelectText((PBULong)new PBInt(1), (PBULong)((PBLong)PBSystemFunctions.Len(this.Text) + (PBLong)new PBInt(2)));
            ((c__w_generate_po)this.Parent).is_edittext_end = this.Text;
            return new PBLong(0);
        }

        [PBEvent("modified")]
        [PBEventToken(PBEventTokens.pbm_enmodified)]
        public override PBLong modified()
        {
            PBLong pBLong = PBLong.DefaultValue;
            // A disabled mask keeps its text as it is and runs no checks or messages.
            if (!this.Enabled)
            {
                return new PBLong(0);
            }
            // Integer of the text below 1, for example "0", puts back the window's
            // is_edittext_start.
            if ((PBLong)PBSystemFunctions.Integer(this.Text) < (PBLong)new PBInt(1))
            {
                this.Text = ((c__w_generate_po)this.Parent).is_edittext_start;
            }
            // A count above 12, for example "15", puts back the value saved when this mask gained
            // focus.
            if ((PBLong)PBSystemFunctions.Integer(this.Text) > (PBLong)new PBInt(12))
            {
                this.Text = ((c__w_generate_po)this.Parent).is_edittext_end;
            }
            // The total may not be smaller than em_exclude_weeks. With em_exclude_weeks at 5 and a
            // total of 4, an error box shows and the total reverts.
            if ((PBLong)PBSystemFunctions.Integer(this.Text) < (PBLong)PBSystemFunctions.Integer(((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks)
                .Text))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("The entered number cannot be less than ") + ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks).Text, new PBIconValue(PBIcon.Exclamation));
                this.Text = ((c__w_generate_po)this.Parent).is_edittext_end;
            }
            // Counts back weeks times 7 days from today; 6 weeks gives the date 42 days ago. If
            // that date is earlier than the window's id_installationdate, only a warning is shown
            // and the entered count stays.
            if (PBSystemFunctions.RelativeDate(PBSystemFunctions.Today(), (PBInt)(-((PBLong)PBSystemFunctions.Integer(this.Text) * (PBLong)new PBInt(7)))) < ((c__w_generate_po)this.Parent).id_installationdate)
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Warning"), new PBString("The TorteNia was not installed ") + this.Text + new PBString(" weeks ago. The information about sales can be incomplete."), new PBIconValue(PBIcon.Exclamation));
            }
            return new PBLong(0);
        }
        public c__em_exclude_weeks_total()
        {
            _init();
        }
    }
    /// <summary>
    /// This label sits between the two week masks (X 2606 and X 3374), so the row reads as a count
    /// followed by a total.
    /// </summary>
    [PBFieldInfoCollection(new object[] { "X", 2789, typeof(PBInt), "Y", 552, typeof(PBInt), "Width", 590, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "or more weeks out of ", typeof(PBString), "FocusRectangle", false, typeof(PBBoolean) })]
    public class c__st_ml_2 : PBStaticText
    {
        private void _init()
        {
            this.X = new PBInt(2789);
            this.Y = new PBInt(552);
            this.Width = new PBInt(590);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.ANSI);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("or more weeks out of ");
            // The label draws no focus rectangle.
            FocusRectangle = new PBBoolean(value: false);
            this.OnInitialUpdate();
        }
        public c__st_ml_2()
        {
            _init();
        }
    }
    [PBFieldInfoCollection(new object[] { "X", 2606, typeof(PBInt), "Y", 556, typeof(PBInt), "Width", 169, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 70, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Text", "5", typeof(PBString), "Mask", "#####", typeof(PBString) })]
    public partial class c__em_exclude_weeks : PBEditMask
    {
        // Saves the current text to the window's is_edittext_start on focus; modified reverts to
        // it in every failing case.
        [PBEvent("getfocus")]
        [PBEventToken(PBEventTokens.pbm_ensetfocus)]
        public override PBLong getfocus()
        {
            PBLong pBLong = PBLong.DefaultValue;
            // Selects all the text, as the total mask does, so typing replaces the old count.
            this.SelectText((PBULong)new PBInt(1), (PBULong)((PBLong)PBSystemFunctions.Len(this.Text) + (PBLong)new PBInt(2)));
            ((c__w_generate_po)this.Parent).is_edittext_start = this.Text;
            return new PBLong(0);
        }

        [PBEvent("modified")]
        [PBEventToken(PBEventTokens.pbm_enmodified)]
        public override PBLong modified()
        {
            PBLong pBLong = PBLong.DefaultValue;
            // While disabled, changes are not checked.
            if (!this.Enabled)
            {
                return new PBLong(0);
            }
            // A count below 1 reverts to the value saved on focus.
            if ((PBLong)PBSystemFunctions.Integer(this.Text) < (PBLong)new PBInt(1))
            {
                this.Text = ((c__w_generate_po)this.Parent).is_edittext_start;
            }
            // A count above 12 reverts as well, so the accepted range is 1 to 12.
            if ((PBLong)PBSystemFunctions.Integer(this.Text) > (PBLong)new PBInt(12))
            {
                this.Text = ((c__w_generate_po)this.Parent).is_edittext_start;
            }
            // This count may not exceed the total. With a total of 6 and an entry of 8, an error
            // box names 6 and the text reverts.
            if ((PBLong)PBSystemFunctions.Integer(this.Text) > (PBLong)PBSystemFunctions.Integer(((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks_total)
                .Text))
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("The entered number cannot be greater than ") + ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks_total).Text, new PBIconValue(PBIcon.Exclamation));
                this.Text = ((c__w_generate_po)this.Parent).is_edittext_start;
            }
            return new PBLong(0);
        }
        public c__em_exclude_weeks()
        {
            _init();
        }
    }
    [PBFieldInfoCollection(new object[] { "X", 1367, typeof(PBInt), "Y", 552, typeof(PBInt), "Width", 1234, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Exclude inventory if sold quantity is zero for", typeof(PBString) })]
    public class c__cbx_exclude_inventory : PBCheckBox
    {
        // Checking the box turns on both week masks and validates them at once. Unchecking only
        // turns them off and leaves their texts unchecked.
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            PBLong pBLong = PBLong.DefaultValue;
            // base.Checked already holds the new state when clicked runs, so checking it here
            // picks the branch to take.
            if (base.Checked)
            {
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks).Enabled = new PBBoolean(value: true);
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks_total).Enabled = new PBBoolean(value: true);
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks).modified();
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks_total).modified();
            }
            else
            {
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks).Enabled = new PBBoolean(value: false);
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_exclude_weeks_total).Enabled = new PBBoolean(value: false);
            }
            return new PBLong(0);
        }
        private void _init()
        {
            this.X = new PBInt(1367);
            this.Y = new PBInt(552);
            this.Width = new PBInt(1234);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            // The check box uses the same Tahoma size and weight as the other controls in this
            // file.
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            this.Text = new PBString("Exclude inventory if sold quantity is zero for");
            this.ClickedEvent += new PBM_EventHandler(clicked);
            this.OnInitialUpdate();
        }
        public c__cbx_exclude_inventory()
        {
            _init();
        }
    }
    [PBFieldInfoCollection(new object[] { "X", 2277, typeof(PBInt), "Y", 264, typeof(PBInt), "Width", 462, typeof(PBInt), "Height", 84, typeof(PBInt), "TabOrder", 60, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "Enabled", false, typeof(PBBoolean), "Mask", "dd-MMM-yy", typeof(PBString), "DropDownCalendar", true, typeof(PBBoolean) })]
    public partial class c__em_finish_date : PBEditMask
    {
        // On focus the whole date text is selected; unlike the week masks, nothing is saved here.
        [PBEvent("getfocus")]
        [PBEventToken(PBEventTokens.pbm_ensetfocus)]
        public override PBLong getfocus()
        {
            PBLong pBLong = PBLong.DefaultValue;
            this.SelectText((PBULong)new PBInt(1), (PBULong)((PBLong)PBSystemFunctions.Len(this.Text) + (PBLong)new PBInt(2)));
            return new PBLong(0);
        }

        [PBEvent("modified")]
        [PBEventToken(PBEventTokens.pbm_enmodified)]
        public override PBLong modified()
        {
            PBLong pBLong = PBLong.DefaultValue;
            // A date earlier than today is rejected and the text reverts to is_end_date. Today's
            // date and any later date are accepted.
            if (PBSystemFunctions.Date(this.Text) < PBSystemFunctions.Today())
            {
                Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Date"), new PBString("End Date cannot be in the past "), new PBIconValue(PBIcon.Exclamation));
                // is_end_date holds the last accepted date, so a rejected entry brings back the
                // previous valid one.
                this.Text = ((c__w_generate_po)this.Parent).is_end_date;
            }
            else
            {
                ((c__w_generate_po)this.Parent).is_end_date = this.Text;
            }
            return new PBLong(0);
        }
        public c__em_finish_date()
        {
            _init();
        }
    }
    [PBFieldInfoCollection(new object[] { "X", 1481, typeof(PBInt), "Y", 260, typeof(PBInt), "Width", 741, typeof(PBInt), "Height", 80, typeof(PBInt), "TextSize", -10, typeof(PBInt), "Weight", 400, typeof(PBInt), "FaceName", "Tahoma", typeof(PBString), "TextColor", 33554432, typeof(PBLong), "BackColor", 67108864, typeof(PBLong), "Text", "Include Future Needs till", typeof(PBString) })]
    public class c__cbx_include_future_needs : PBCheckBox
    {
        // Enables the finish-date mask only while the box is checked, then queues uf_visible_f_n
        // in either case.
        [PBEvent("clicked")]
        [PBEventToken(PBEventTokens.pbm_bnclicked)]
        public override PBLong clicked()
        {
            PBLong pBLong = PBLong.DefaultValue;
            if (base.Checked)
            {
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_finish_date).Enabled = new PBBoolean(value: true);
            }
            else
            {
                ((PBMultiLineEdit)((c__w_generate_po)this.Parent).em_finish_date).Enabled = new PBBoolean(value: false);
            }
            // Posted like the radio button's call, so uf_visible_f_n runs after the finish-date
            // mask's Enabled state has been set.
            PBSession.CurrentSession.PostMethod((c__w_generate_po)this.Parent, "uf_visible_f_n", new PBArgument[0]);
            return new PBLong(0);
        }
        private void _init()
        {
            this.X = new PBInt(1481);
            this.Y = new PBInt(260);
            this.Width = new PBInt(741);
            this.Height = new PBInt(80);
            this.TextSize = new PBInt(-10);
            this.Weight = new PBInt(400);
            this.FontCharSet = new PBFontCharSetValue(PBFontCharSet.Russian);
            this.FontPitch = new PBFontPitchValue(PBFontPitch.Variable);
            this.FontFamily = new PBFontFamilyValue(PBFontFamily.Swiss);
            this.FaceName = new PBString("Tahoma");
            this.TextColor = new PBLong(33554432);
            this.BackColor = new PBLong(67108864);
            // The caption leads into the finish-date mask placed to its right at X 2277 on nearly
            // the same row.
            this.Text = new PBString("Include Future Needs till");
            this.ClickedEvent += new PBM_EventHandler(clicked);
            this.OnInitialUpdate();
        }
        public c__cbx_include_future_needs()
        {
            _init();
        }
    }
}
