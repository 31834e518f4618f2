public partial class c__w_edit_locations {
    /// <summary>
    /// Save button of the location editor. Like the cancel button, it casts Parent to
    /// c__w_edit_locations. It closes that window unless a save was attempted and failed.
    /// </summary>
    [Sybase.PowerBuilder.PBFieldInfoCollectionAttribute(new object[] { "X", 562, typeof(Sybase.PowerBuilder.PBInt), "Y", 524, typeof(Sybase.PowerBuilder.PBInt), "Width", 402, typeof(Sybase.PowerBuilder.PBInt), "Height", 112, typeof(Sybase.PowerBuilder.PBInt), "TabOrder", 20, typeof(Sybase.PowerBuilder.PBInt), "TextSize", -10, typeof(Sybase.PowerBuilder.PBInt), "Weight", 400, typeof(Sybase.PowerBuilder.PBInt), "FaceName", "Tahoma", typeof(Sybase.PowerBuilder.PBString), "Text", "Save", typeof(Sybase.PowerBuilder.PBString) })]
    public class c__cb_save : Sybase.PowerBuilder.Win.PBCommandButton {

        [Sybase.PowerBuilder.PBEventAttribute("clicked")]
        [Sybase.PowerBuilder.PBEventTokenAttribute((Sybase.PowerBuilder.PBEventTokens)8)]
        public override Sybase.PowerBuilder.PBLong clicked() {
            c__w_edit_locations lw_parent;
            lw_parent = (c__w_edit_locations)this.Parent;
            Sybase.PowerBuilder.PBLong ll_tmp;
            ll_tmp = Sybase.PowerBuilder.PBLong.DefaultValue;

            // ue_ischanged accepts pending text before checking row status. A real save runs only
            // when something is reported as changed.
            if ((bool)lw_parent.dw_edit_location.ue_ischanged())
            {
                // A failed uf_save returns before Close, so the window and its unsaved edits
                // remain available for correction.
                if ((bool)!lw_parent.uf_save())
                {
                    return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
                }
            }
            else
            {
                // Pressing Save with nothing changed is handled like a cancel, with il_location_id
                // set to -1 and ib_close_it to true, the same values the cancel button uses. After
                // a successful save, both fields keep whatever values they already had.
                lw_parent.il_location_id = (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(-1);
                lw_parent.ib_close_it = new Sybase.PowerBuilder.PBBoolean(true);
            }

            Sybase.PowerBuilder.Win.PBSystemFunctions.Close(lw_parent);

            return (Sybase.PowerBuilder.PBLong)new Sybase.PowerBuilder.PBInt(0);
        }

        private void _init() {
            X = new Sybase.PowerBuilder.PBInt(562);
            Y = new Sybase.PowerBuilder.PBInt(524);
            this.Width = new Sybase.PowerBuilder.PBInt(402);
            this.Height = new Sybase.PowerBuilder.PBInt(112);
            TabOrder = new Sybase.PowerBuilder.PBInt(20);
            TextSize = new Sybase.PowerBuilder.PBInt(-10);
            Weight = new Sybase.PowerBuilder.PBInt(400);
            FontCharSet = new Sybase.PowerBuilder.PBFontCharSetValue((Sybase.PowerBuilder.PBFontCharSet)204);
            FontPitch = new Sybase.PowerBuilder.PBFontPitchValue((Sybase.PowerBuilder.PBFontPitch)2);
            FontFamily = new Sybase.PowerBuilder.PBFontFamilyValue((Sybase.PowerBuilder.PBFontFamily)2);
            FaceName = new Sybase.PowerBuilder.PBString(@"Tahoma");
            Text = new Sybase.PowerBuilder.PBString(@"Save");
            // clicked runs through this handler, which is wired before OnInitialUpdate is called.
            ClickedEvent += new Sybase.PowerBuilder.PBM_EventHandler(this.clicked);
            OnInitialUpdate();
        }


        public c__cb_save() {
            _init();
        }

    }
}
