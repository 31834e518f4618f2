public partial class c__w_edit_locations {
    /// <summary>
    /// Cancel button of the location editor window. It reaches the window through Parent, so it
    /// works only when placed on a c__w_edit_locations. Because Cancel is set to true in _init, the
    /// Esc key fires the same clicked handler.
    /// </summary>
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 1056, typeof(Sybase.PowerBuilder.PBInt), "Y", 524, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 30, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Cancel", typeof(Sybase.PowerBuilder.PBString), "Cancel", true, typeof(Sybase.PowerBuilder.PBBoolean) })]
    public class c__cb_cancel : Sybase.PowerBuilder.Win.PBCommandButton {

        [Sybase.PowerBuilder.PBEventAttribute("clicked")]
        [Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
        public override Sybase.PowerBuilder.PBLong clicked() {
            c__w_edit_locations lw_parent;
            lw_parent = (c__w_edit_locations)this.Parent;
            Sybase.PowerBuilder.PBInt li_ret;
            li_ret = Sybase.PowerBuilder.PBInt.DefaultValue;
            Sybase.PowerBuilder.PBLong ll_tmp;
            ll_tmp = Sybase.PowerBuilder.PBLong.DefaultValue;

            // ue_ischanged calls AcceptText first, so text still being typed in the current field
            // counts before the question is asked. With no changes the window closes at once as a
            // plain cancel.
            if ((bool)lw_parent.dw_edit_location.ue_ischanged())
            {
                li_ret = Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new Sybase.PowerBuilder.PBString(@"Confirmation"), new Sybase.PowerBuilder.PBString(@"Do you want to save changes?"), new Sybase.PowerBuilder.PBIconValue((Sybase.PowerBuilder.PBIcon)3), new Sybase.PowerBuilder.PBButtonValue((Sybase.PowerBuilder.PBButton)5));

                // The answer decides the path. 1 saves and then closes, 2 discards and closes, and
                // 3 returns with the window left open and the edits kept.
                if ((bool)(li_ret == new Sybase.PowerBuilder.PBInt(1)))
                {
                    // If uf_save fails, the window stays open with the edits intact so the user
                    // can correct them. The handler still returns 0.
                    if ((bool)!lw_parent.uf_save())
                    {
                        return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                    }

                    Sybase.PowerBuilder.Win.PBSystemFunctions.Close(lw_parent);
                }
                else if ((bool)(li_ret == new Sybase.PowerBuilder.PBInt(2)))
                {
                    // A discard is reported the same way as an unchanged cancel: il_location_id is
                    // set to -1 and ib_close_it to true before Close. The save branch above sets
                    // neither field here.
                    lw_parent.il_location_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                    lw_parent.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);

                    Sybase.PowerBuilder.Win.PBSystemFunctions.Close(lw_parent);
                }
                else if ((bool)(li_ret == new Sybase.PowerBuilder.PBInt(3)))
                {
                }
            }
            else
            {
                // These are the same two window fields as in the discard branch, set in the other
                // order. The order has no effect, since Close runs only after both are set.
                lw_parent.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);
                lw_parent.il_location_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);

                Sybase.PowerBuilder.Win.PBSystemFunctions.Close(lw_parent);
            }

            return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        }

        private void _init() {
            X = new Sybase.PowerBuilder.PBInt(1056);
            Y = new Sybase.PowerBuilder.PBInt(524);
            this.Width = new Sybase.PowerBuilder.PBInt(402);
            this.Height = new Sybase.PowerBuilder.PBInt(112);
            TabOrder = new Sybase.PowerBuilder.PBInt(30);
            TextSize = new Sybase.PowerBuilder.PBInt(-10);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue((Sybase.PowerBuilder.PBFontCharSet)204);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue((Sybase.PowerBuilder.PBFontPitch)2);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue((Sybase.PowerBuilder.PBFontFamily)2);
            FaceName = new Sybase.PowerBuilder.PBString(@"Tahoma");
            Text = new Sybase.PowerBuilder.PBString(@"Cancel");
            Cancel = new Sybase.PowerBuilder.PBBoolean(true);
            ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            OnInitialUpdate();
        }


        public c__cb_cancel() {
            _init();
        }

    }
}
