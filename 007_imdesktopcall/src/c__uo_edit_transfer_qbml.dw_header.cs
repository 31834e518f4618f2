/*
 * Supplies the header DataWindow for a transfer edit object. It fills the single header row for a
 * new fill or receive transfer and looks up the two location names from the Location table. It
 * also checks the transfer number for emptiness and duplicates, and reports whether any row has
 * changed. The methods read shared state from the parent object (is_mode, is_type, is_transfer_id,
 * il_location_id_source and il_location_id). The DataWindow and the embedded selects all run
 * through the application's sqlca, which the constructor event binds.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.PBSystemFunctions;

public partial class c__uo_edit_transfer_qbml : PBUserObject
{

    public partial class c__dw_header : PBDataWindow
    {

        /// <summary>
        /// The constructor only runs _init, which sets layout and the data object and hooks the
        /// constructor event that binds the transaction.
        /// </summary>
        public c__dw_header() => _init();

        [PBEvent("ue_set_data")]
        public virtual PBInt ue_set_data()
        {
            PBString sst_last_transfer_number;
            sst_last_transfer_number = PBString.DefaultValue;

            // Only the parent modes "fill" and "receive" are accepted; any other mode returns -1
            // before the row is touched.
            if (((c__uo_edit_transfer_qbml)Parent).is_mode != new PBString("fill") && ((c__uo_edit_transfer_qbml)Parent).is_mode != new PBString("receive"))
            {
                return -1;
            }
            else if (RowCount() != 1)
            {
                // Exactly one header row must exist; zero or several rows fail without setting
                // anything.
                return -1;
            }
            else
            {
                // The value from ue_get_transfer_prefix is written unchanged as the reference
                // number.
                sst_last_transfer_number = ue_get_transfer_prefix();
                // Each SetItem must return 1, and the first failure stops the chain, so columns
                // set before it keep their new values when -1 comes back. locationid and
                // filllocationid both get il_location_id_source, while recvlocationid gets
                // il_location_id.
                if (SetItem(1, new PBString("refnumber"), sst_last_transfer_number) != 1)
                {
                    return -1;
                }
                else if (SetItem(1, new PBString("transferdate"), PBSystemFunctions.Today()) != 1)
                {
                    return -1;
                }
                else if (SetItem(1, new PBString("locationid"), ((c__uo_edit_transfer_qbml)Parent).il_location_id_source) != 1)
                {
                    return -1;
                }
                else if (SetItem(1, new PBString("filllocationid"), ((c__uo_edit_transfer_qbml)Parent).il_location_id_source) != 1)
                {
                    return -1;
                }
                else if (SetItem(1, new PBString("recvlocationid"), ((c__uo_edit_transfer_qbml)Parent).il_location_id) != 1)
                {
                    return -1;
                }
                else if (ue_set_locations_desc(((c__uo_edit_transfer_qbml)Parent).il_location_id_source, ((c__uo_edit_transfer_qbml)Parent).il_location_id) != 1)
                {
                    // ue_set_locations_desc runs two selects and may already have shown an error
                    // box before this returns -1.
                    return -1;
                }
                else if (SetItem(1, new PBString("type"), new PBString("Fill")) != 1)
                {
                    // type is always written as "Fill" and status as "New", whether the mode is
                    // "fill" or "receive".
                    return -1;
                }
                else if (SetItem(1, new PBString("status"), new PBString("New")) != 1)
                {
                    return -1;
                }
                else if (AcceptText() != 1)
                {
                    // AcceptText runs last, so all values are committed into the row buffer; its
                    // failure still returns -1 after every SetItem succeeded.
                    return -1;
                }
            }
            return 1;
        }

        [PBEvent("ue_set_locations_desc")]
        public virtual PBInt ue_set_locations_desc(PBLong al_fill_location_id, PBLong al_receive_location_id)
        {
            PBString sst_fill_location;
            PBString sst_receive_location;
            sst_fill_location = PBString.DefaultValue;
            sst_receive_location = PBString.DefaultValue;

            // The preconditions are one row and two non-null IDs; otherwise -1 is returned before
            // any query runs.
            if (RowCount() != 1)
            {
                return -1;
            }
            else if (PBSystemFunctions.IsNull(al_fill_location_id))
            {
                return -1;
            }
            else if (PBSystemFunctions.IsNull(al_receive_location_id))
            {
                return -1;
            }
            else
            {
                {
                    // The select text is split around the ID, which goes in as a bound value.
                    // PBSQL.Select writes the single Name column into __pbformal0[0], which is
                    // then copied out.
                    IPBValue[] __pbformal0 = new IPBValue[] { sst_fill_location };
                    PBSessionBase session = (PBSessionBase)PBSession.CurrentSession;
                    DBStatement t1 = new DBStatement(new string[] { "select \"Location\".\"Name\"     from \"Location\"    WHERE \"Location\".\"LocationID\" = ", " " }, new IPBValue[] { al_fill_location_id });
                    DBStatement t2 = new DBStatement(t1, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                    IPBValue[] __pbrid = new IPBValue[] { al_fill_location_id };
                    IPBValue[] __pbstatement = __pbrid;
                    IPBValue[] __pbdv = __pbformal0;
                    PBDataType[] __pbdt = new PBDataType[] { PBDataType.STRING };
                    PBSQL.Select(session.rtthis, t2, __pbstatement, __pbdv, __pbdt, c__imdesktop.GetCurrentApplication().sqlca);
                    sst_fill_location = (PBString)__pbformal0[0];
                }
                // Any nonzero SQLCode fails here, including PowerBuilder's 100 for "no row found",
                // so an unknown location ID shows the error box and returns -1.
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Location Name. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                    return -1;
                }
                {
                    // The same lookup runs for the receiving location.
                    IPBValue[] __pbformal0 = new IPBValue[] { sst_receive_location };
                    PBSessionBase session = (PBSessionBase)PBSession.CurrentSession;
                    DBStatement t1 = new DBStatement(new string[] { "select \"Location\".\"Name\"     from \"Location\"    WHERE \"Location\".\"LocationID\" = ", " " }, new IPBValue[] { al_receive_location_id });
                    DBStatement t2 = new DBStatement(t1, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                    IPBValue[] __pbrid = new IPBValue[] { al_receive_location_id };
                    IPBValue[] __pbstatement = __pbrid;
                    IPBValue[] __pbdv = __pbformal0;
                    PBDataType[] __pbdt = new PBDataType[] { PBDataType.STRING };
                    PBSQL.Select(session.rtthis, t2, __pbstatement, __pbdv, __pbdt, c__imdesktop.GetCurrentApplication().sqlca);
                    sst_receive_location = (PBString)__pbformal0[0];
                }
                // Both lookups must succeed before either name column is written, so a failed
                // lookup leaves both display names as they were.
                if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Location Name. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                    return -1;
                }
                else if (SetItem(1, new PBString("location_src_location_name"), sst_fill_location) != 1)
                {
                    return -1;
                }
                else if (SetItem(1, new PBString("location_dst_location_name"), sst_receive_location) != 1)
                {
                    return -1;
                }
            }
            return 1;
        }

        [PBEvent("ue_validate")]
        public virtual PBBoolean ue_validate()
        {
            PBString sst_reference_number;
            PBLong li_count;
            PBInt li_answer;
            c__st_param lst_param;
            sst_reference_number = "";
            li_count = default(PBLong);
            li_answer = default(PBInt);
            // The parameter structure is created up front but is only used for the
            // duplicate-number prompt.
            lst_param = (c__st_param)PBSessionBase.GetCurrentSession().CreateInstance(typeof(c__st_param));

            // AcceptText comes first so the value read below includes text still being edited in
            // the control.
            if (AcceptText() != 1)
            {
                return false;
            }
            else if (RowCount() != 1)
            {
                return false;
            }
            else
            {
                // A null number becomes "" and is then trimmed, so "   " becomes "" and triggers
                // the empty-number message.
                sst_reference_number = GetItemString(1, new PBString("refnumber"), PBDWBufferValue.Primary, false);
                if (PBSystemFunctions.IsNull(sst_reference_number))
                {
                    sst_reference_number = "";
                }
                sst_reference_number = PBSystemFunctions.Trim(sst_reference_number);
                if (sst_reference_number == "")
                {
                    Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Transfer Number cannot be empty."), new PBIconValue(PBIcon.Exclamation));
                    return false;
                }
                // An empty is_transfer_id counts every Transfer with this number. Otherwise rows
                // whose ListID equals the current transfer are excluded, so a transfer keeping its
                // own number does not count itself. The trimmed number is what is compared,
                // although the row keeps the untrimmed text.
                if (((c__uo_edit_transfer_qbml)Parent).is_transfer_id == "")
                {
                    {
                        IPBValue[] __pbformal0 = new IPBValue[] { li_count };
                        PBSessionBase session = (PBSessionBase)PBSession.CurrentSession;
                        DBStatement t1 = new DBStatement(new string[] { "select count (*)    from \"Transfer\"    WHERE \"RefNumber\" = ", " " }, new IPBValue[] { sst_reference_number });
                        DBStatement t2 = new DBStatement(t1, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                        IPBValue[] __pbrid = new IPBValue[] { sst_reference_number };
                        IPBValue[] __pbstatement = __pbrid;
                        IPBValue[] __pbdv = __pbformal0;
                        PBDataType[] __pbdt = new PBDataType[] { PBDataType.LONG };
                        PBSQL.Select(session.rtthis, t2, __pbstatement, __pbdv, __pbdt, c__imdesktop.GetCurrentApplication().sqlca);
                        li_count = (PBLong)__pbformal0[0];
                    }
                    if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
                    {
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Transfer Number. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                        return false;
                    }
                }
                else
                {
                    {
                        IPBValue[] __pbformal0 = new IPBValue[] { li_count };
                        PBSessionBase session = (PBSessionBase)PBSession.CurrentSession;
                        // The statement text has three parts because two bound values are
                        // inserted: the number and the ListID to exclude.
                        DBStatement t1 = new DBStatement(new string[] { "select count (*)    from \"Transfer\"    WHERE \"RefNumber\" = ", " and \"ListID\" <> ", " " }, new IPBValue[] { sst_reference_number, ((c__uo_edit_transfer_qbml)Parent).is_transfer_id });
                        DBStatement t2 = new DBStatement(t1, new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
                        IPBValue[] __pbrid = new IPBValue[] { sst_reference_number, ((c__uo_edit_transfer_qbml)Parent).is_transfer_id };
                        IPBValue[] __pbstatement = __pbrid;
                        IPBValue[] __pbdv = __pbformal0;
                        PBDataType[] __pbdt = new PBDataType[] { PBDataType.LONG };
                        PBSQL.Select(session.rtthis, t2, __pbstatement, __pbdv, __pbdt, c__imdesktop.GetCurrentApplication().sqlca);
                        li_count = (PBLong)__pbformal0[0];
                    }
                    if (c__imdesktop.GetCurrentApplication().sqlca.SQLCode != 0)
                    {
                        Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("Error"), new PBString("Can not receive Transfer Number. SQL Error:\n\n") + c__imdesktop.GetCurrentApplication().sqlca.SQLErrText, new PBIconValue(PBIcon.Exclamation));
                        return false;
                    }
                }
                // Duplicates are only questioned when is_type is not "receive"; a receive transfer
                // passes even when other transfers share the number.
                if (((c__uo_edit_transfer_qbml)Parent).is_type != new PBString("receive") && li_count > 0)
                {
                    // The parameter fields carry the message text, the button label, the mode and
                    // the window title for w_message. The reply comes back in message.DoubleParm,
                    // and 1 accepts the duplicate; for example, a count of 2 with answer 1 returns
                    // true, and any other answer returns false.
                    lst_param.list_id = new PBString("Another transfer already has number ") + sst_reference_number;
                    lst_param.unit = new PBString("Keep Number");
                    lst_param.mode = new PBString("Cancel");
                    lst_param.title = new PBString("Duplicate Transfer Number");
                    Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm(ref c__imdesktop.GetCurrentApplication().w_message, lst_param);
                    li_answer = (PBInt)c__imdesktop.GetCurrentApplication().message.DoubleParm;
                    if (li_answer == 1)
                    {
                        return true;
                    }
                    return false;
                }
            }
            // This point is reached when the number is unique, or when is_type is "receive".
            return true;
        }

        [PBEvent("ue_ischanged")]
        public virtual PBBoolean ue_ischanged()
        {
            PBLong li_row;
            PBLong li_count;
            PBDWItemStatusValue ldwis_status;
            ldwis_status = default(PBDWItemStatusValue);

            // The row count is taken before AcceptText, and the AcceptText result is not checked.
            li_count = RowCount();
            AcceptText();
            li_row = 1;
            while (li_row <= li_count)
            {
                // Column 0 asks for the status of the whole row in the primary buffer, so rows in
                // the delete buffer are never examined here.
                ldwis_status = GetItemStatus(li_row, 0, new PBDWBufferValue(PBDWBuffer.Primary));
                // Any status other than NotModified counts as a change. Rows whose status is
                // DataModified, New or NewModified make it true.
                if (ldwis_status != new PBDWItemStatusValue(PBDWItemStatus.NotModified))
                {
                    return true;
                }
                li_row = (PBLong)(li_row + 1);
            }
            // With no rows the loop is skipped and false is returned.
            return false;
        }

        [PBEvent("constructor")]
        [PBEventToken(PBEventTokens.pbm_constructor)]
        public override PBLong constructor()
        {
            // The DataWindow is bound to the application's sqlca, the same transaction the
            // embedded selects use, so retrieves and updates share that connection.
            SetTransObject(c__imdesktop.GetCurrentApplication().sqlca);
            return 0;
        }

        /// <summary>
        /// The layout values and DataObject are assigned before the constructor handler is
        /// attached, and OnInitialUpdate runs last.
        /// </summary>
        private void _init()
        {
            this.X = 32;
            this.Width = 3794;
            this.Height = 2044;
            this.TabOrder = 10;
            base.Title = "none";
            base.DataObject = "d_transfer_header_qbml";
            base.Border = false;
            base.LiveScroll = true;
            base.ConstructorEvent += new PBM_EventHandler(this.constructor);
            OnInitialUpdate();
        }
    }
}
