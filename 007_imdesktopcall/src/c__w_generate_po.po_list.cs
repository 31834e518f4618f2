/*
 * Turns the rows of the ids_dw_list DataStore into purchase order headers in ids_po, one header
 * for each run of consecutive rows sharing a vendor (or all lacking one), and returns the new
 * reference numbers. A location comes from il_location_id or from a selection window, and a
 * counter row in TransactionIncrements supplies the "M-" numbering. For each group, the vendor
 * address and a ship-to address are copied into new Address rows keyed by the new PO id. The
 * group's line items are handed to uf_po_item_list, and its total is written back to the header.
 * Any cancel or failure returns a null string, and the counter is written back only after the loop
 * finishes.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Interop;
using System;
using PBSession = Sybase.PowerBuilder.Win.PBSession;
using PBWinFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__w_generate_po : c__uo_window
{
	/// <summary>
	/// The result gets "\r\n" plus a reference number appended for each header created; a null
	/// result means the location choice was cancelled or a step failed. No commit or rollback is
	/// issued here, so Address rows inserted before a failure stay in the transaction, and the
	/// ids_po rows are not saved by this method.
	/// </summary>
	[PBFunction( "uf_po_list", new string[] {}, PBModifier.Public, PBFunctionType.Function )]
	public virtual PBString uf_po_list()
	{
		// li_row walks ids_dw_list. After each group it is moved to that group's last row, so the
		// increment at the loop's end lands on the next group's first row.
		PBInt li_row = new PBInt(1);
		PBInt li_vndrow = PBInt.DefaultValue;
		PBInt li_incrementvalue = PBInt.DefaultValue;
		PBInt li_pomax_num = PBInt.DefaultValue;
		PBDecimal ldec_totalamount = new PBDecimal(0m);
		PBLong ll_row = PBLong.DefaultValue;
		PBString ls_poid = PBString.DefaultValue;
		PBString ls_vendorid = PBString.DefaultValue;
		PBString ls_vendoraddr = PBString.DefaultValue;
		PBString ls_addr1 = PBString.DefaultValue;
		PBString ls_addr2 = PBString.DefaultValue;
		PBString ls_addr3 = PBString.DefaultValue;
		PBString ls_addr4 = PBString.DefaultValue;
		PBString ls_addr5 = PBString.DefaultValue;
		PBString ls_city = PBString.DefaultValue;
		PBString ls_state = PBString.DefaultValue;
		PBString ls_postalcode = PBString.DefaultValue;
		PBString ls_country = PBString.DefaultValue;
		PBString ls_note = PBString.DefaultValue;
		PBString ls_term = PBString.DefaultValue;
		PBString ls_returnstring = PBString.DefaultValue;
		PBString ls_shipid = PBString.DefaultValue;
		PBString ls_company = PBString.DefaultValue;
		PBString ls_shipaddr1 = PBString.DefaultValue;
		PBString ls_shipaddr2 = PBString.DefaultValue;
		PBString ls_shipaddr3 = PBString.DefaultValue;
		PBString ls_shipaddr4 = PBString.DefaultValue;
		PBString ls_shipcity = PBString.DefaultValue;
		PBString ls_shipstate = PBString.DefaultValue;
		PBString ls_shippostalcode = PBString.DefaultValue;
		PBString ls_shipcountry = PBString.DefaultValue;
		PBString ls_refnumber = PBString.DefaultValue;
		c__st_param lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));
		// A null location is turned into 0 so the next test treats it as not yet chosen.
		if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)il_location_id))){
			il_location_id = (PBLong)(new PBInt(0));
		}
		// A location below 1 means none is chosen: the selection window is opened and its result
		// is read from message.PowerObjectParm as a c__st_param.
		if ((PBBoolean)(il_location_id < (PBLong)(new PBInt(1)))){
			PBWinFunctions.Open(ref c__imdesktop.GetCurrentApplication().w_generate_po_select_location);
			lst_param = (c__st_param)(object)PBSystemFunctions.PBClone(c__imdesktop.GetCurrentApplication().message.PowerObjectParm);
			// A missing parameter object, or a location id of 0 or less, aborts with a null string
			// before any database work. A chosen id is kept in il_location_id, so later calls skip
			// the window.
			if ((PBBoolean)(!PBSystemFunctions.IsValid(c__imdesktop.GetCurrentApplication().message.PowerObjectParm))){
				ls_returnstring.SetNull();
				return ls_returnstring;
			}
			else if ((PBBoolean)(lst_param.location_id > (PBLong)(new PBInt(0)))){
				il_location_id = lst_param.location_id;
			}
			else {
				ls_returnstring.SetNull();
				return ls_returnstring;
			}
		}
		// Reads the last number used for "M-" references. PBSQL.Select writes the fetched value
		// into the array slot, which is copied back into li_pomax_num afterwards.
		IPBValue[] lv_increment = new IPBValue[] { li_pomax_num };
		PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
			new DBStatement(new DBStatement(new string[] { "select \"TransactionIncrements\".\"IncrementValue\"  " 
			+ "from \"TransactionIncrements\" " 
			+ "Where \"TransactionIncrements\".\"Prefix\" ='M-' and \"TransactionIncrements\".\"TransactionName\" ='PurchaseOrderOnDesktop'" }, null),
				new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
			null, lv_increment, new PBDataType[] { PBDataType.Int }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		li_pomax_num = (PBInt)lv_increment[0];
		// SQLCode -1 marks a database error; the message box shows the driver's text and the
		// method returns null.
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(-1)))){
			PBWinFunctions.MessageBox(new PBString("SQL error1"),c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			ls_returnstring.SetNull();
			return ls_returnstring;
		}
		else if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLNRows == (PBLong)(new PBInt(0)))){
			// With no counter row, one is created holding 0 so the update after the loop has a row
			// to change. li_pomax_num keeps its starting value because the select fetched nothing.
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).rtthis,
				new DBStatement(new string[] { "insert into \"TransactionIncrements\" (\"Prefix\",\"TransactionName\",\"IncrementValue\") " 
				+ "values ('M-','PurchaseOrderOnDesktop',0)" }, null),
				null, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(-1)))){
				PBWinFunctions.MessageBox(new PBString("SQL error2"),c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				ls_returnstring.SetNull();
				return ls_returnstring;
			}
		}
		li_row = new PBInt(1);
		// RowCount is re-read on each pass; the loop ends once li_row passes the last row of the
		// final group.
		while ((PBBoolean)(li_row <= (PBInt)(ids_dw_list.RowCount()))){
			// Each group gets a fresh id from gf_uid. It is used as the header's listid and as the
			// suffix of its "vend_" and "ship_" Address keys.
			ls_poid = c__gf_uid.gf_uid();
			// li_vndrow keeps the group's first row, because li_row is moved to the group's last
			// row before uf_po_item_list is called.
			li_vndrow = li_row;
			// The vendor of the group's first row decides the vendor for the whole group.
			ls_vendorid = (PBString)((PBExtObject)ids_dw_list.Object)[new PBString("vendor"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { (PBLong)li_row }), PBBoolean.True];
			if ((PBBoolean)(!c__gf_empty.gf_empty(ls_vendorid))){
				// Fetches the vendor's address lines, note and term by ListID. The outputs are
				// copied out of lv_vendor before the SQL error check.
				IPBValue[] lv_vendor = new IPBValue[] { ls_addr1, ls_addr2, ls_addr3, ls_addr4, ls_addr5, ls_city, ls_state, ls_postalcode, ls_country, ls_note, ls_term };
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
					new DBStatement(new DBStatement(new string[] { "select Addr1,Addr2,Addr3,Addr4,Addr5,City,State,PostalCode,Country,VendorAddressNote,Term " 
					+ "from Vendor " 
					+ "Where ListID = ", " " }, new IPBValue[] { ls_vendorid }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { ls_vendorid }, lv_vendor,
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				ls_addr1 = (PBString)lv_vendor[0];
				ls_addr2 = (PBString)lv_vendor[1];
				ls_addr3 = (PBString)lv_vendor[2];
				ls_addr4 = (PBString)lv_vendor[3];
				ls_addr5 = (PBString)lv_vendor[4];
				ls_city = (PBString)lv_vendor[5];
				ls_state = (PBString)lv_vendor[6];
				ls_postalcode = (PBString)lv_vendor[7];
				ls_country = (PBString)lv_vendor[8];
				ls_note = (PBString)lv_vendor[9];
				ls_term = (PBString)lv_vendor[10];
				// A failed vendor lookup aborts with a null string; the counter has not been
				// updated yet.
				if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(-1)))){
					PBWinFunctions.MessageBox(new PBString("SQL error"),c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
					ls_returnstring.SetNull();
					return ls_returnstring;
				}
				// Term is left out of this test. When all ten address and note fields are null or
				// empty, no vendor Address row is made and the header's vendoraddress stays null.
				if ((PBBoolean)((PBSystemFunctions.IsNull((PBAny)ls_addr1) | ls_addr1 == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_addr2) | ls_addr2 == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_addr3) | ls_addr3 == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_addr4) | ls_addr4 == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_addr5) | ls_addr5 == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_city) | ls_city == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_state) | ls_state == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_postalcode) | ls_postalcode == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_country) | ls_country == new PBString("")) & (PBSystemFunctions.IsNull((PBAny)ls_note) | ls_note == new PBString("")))){
					ls_vendoraddr.SetNull();
				}
				else {
					// Otherwise the vendor's address is copied into a new Address row with ListID
					// "vend_" plus the PO id, so each header points at its own copy.
					ls_vendoraddr = (PBString)("vend_") + ls_poid;
					PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).rtthis,
						new DBStatement(new string[] { "insert INTO Address (Listid,Addr1,Addr2,Addr3,Addr4,Addr5,city,state,postalcode,country,note) " 
						+ "Values (", ",", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")" },
							new IPBValue[] { ls_vendoraddr, ls_addr1, ls_addr2, ls_addr3, ls_addr4, ls_addr5, ls_city, ls_state, ls_postalcode, ls_country, ls_note }),
						new IPBValue[] { ls_vendoraddr, ls_addr1, ls_addr2, ls_addr3, ls_addr4, ls_addr5, ls_city, ls_state, ls_postalcode, ls_country, ls_note },
						(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
					if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(-1)))){
						PBWinFunctions.MessageBox(new PBString("SQL error"),c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
						ls_returnstring.SetNull();
						return ls_returnstring;
					}
				}
			}
			else {
				// An empty vendor is stored as null. This leaves the header's vendor null and
				// makes the group search below look for the next row that has a vendor.
				ls_vendoraddr.SetNull();
				ls_vendorid.SetNull();
			}
			// Outside multi-location mode, the ship-to comes from the Address row
			// 'CompanyShipAddress' and the first company name. Neither of these selects is checked
			// for SQL errors.
			if ((PBBoolean)(!c__gf_getqbmultilocationmode.gf_getqbmultilocationmode())){
				IPBValue[] lv_shipaddress = new IPBValue[] { ls_shipaddr1, ls_shipaddr2, ls_shipaddr3, ls_shipaddr4, ls_shipcity, ls_shipstate, ls_shippostalcode, ls_shipcountry };
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
					new DBStatement(new DBStatement(new string[] { "select Addr1,Addr2,Addr3,Addr4,City,State,PostalCode,Country " 
					+ "from Address " 
					+ "Where ListID ='CompanyShipAddress' " }, null),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					null, lv_shipaddress,
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				ls_shipaddr1 = (PBString)lv_shipaddress[0];
				ls_shipaddr2 = (PBString)lv_shipaddress[1];
				ls_shipaddr3 = (PBString)lv_shipaddress[2];
				ls_shipaddr4 = (PBString)lv_shipaddress[3];
				ls_shipcity = (PBString)lv_shipaddress[4];
				ls_shipstate = (PBString)lv_shipaddress[5];
				ls_shippostalcode = (PBString)lv_shipaddress[6];
				ls_shipcountry = (PBString)lv_shipaddress[7];
				// The company name is later written to Addr1 of the ship Address. As a result,
				// CompanyShipAddress's Addr1 to Addr4 land in Addr2 to Addr5 of the new row.
				IPBValue[] lv_company = new IPBValue[] { ls_company };
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
					new DBStatement(new DBStatement(new string[] { "select first companyName " 
					+ "from company " }, null),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false) }),
					null, lv_company, new PBDataType[] { PBDataType.String }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				ls_company = (PBString)lv_company[0];
			}
			else {
				// In multi-location mode, the location's SiteAddress row is read as nine columns
				// into nine variables. Its Addr1 fills ls_company and Addr2 to Addr5 fill the four
				// ship lines, so the insert below writes them back to Addr1 to Addr5 in the same
				// order.
				IPBValue[] lv_siteaddress = new IPBValue[] { ls_company, ls_shipaddr1, ls_shipaddr2, ls_shipaddr3, ls_shipaddr4, ls_shipcity, ls_shipstate, ls_shippostalcode, ls_shipcountry };
				PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis,
					new DBStatement(new DBStatement(new string[] { "select Addr1,Addr2,Addr3,Addr4,Addr5,City,State,PostalCode,Country " 
					+ "from Address " 
					+ "Where ListID = (select first SiteAddress from location where locationid = ", ")" }, new IPBValue[] { il_location_id }),
						new DBOutputVarInfo[] { new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false), new DBOutputVarInfo(false) }),
					new IPBValue[] { il_location_id }, lv_siteaddress,
					new PBDataType[] { PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String, PBDataType.String },
					(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
				ls_company = (PBString)lv_siteaddress[0];
				ls_shipaddr1 = (PBString)lv_siteaddress[1];
				ls_shipaddr2 = (PBString)lv_siteaddress[2];
				ls_shipaddr3 = (PBString)lv_siteaddress[3];
				ls_shipaddr4 = (PBString)lv_siteaddress[4];
				ls_shipcity = (PBString)lv_siteaddress[5];
				ls_shipstate = (PBString)lv_siteaddress[6];
				ls_shippostalcode = (PBString)lv_siteaddress[7];
				ls_shipcountry = (PBString)lv_siteaddress[8];
			}
			// The ship address is inserted for every header, even when all its fields are null,
			// under ListID "ship_" plus the PO id.
			ls_shipid = (PBString)("ship_") + ls_poid;
			PBSQL.Insert(((PBSessionBase)PBSession.CurrentSession).rtthis,
				new DBStatement(new string[] { "insert INTO Address (Listid,Addr1,Addr2,Addr3,Addr4,Addr5,city,state,postalcode,country) " 
				+ "Values (", ",", ",", ",", ",", ",", ",", ",", ",", ",", ")" },
					new IPBValue[] { ls_shipid, ls_company, ls_shipaddr1, ls_shipaddr2, ls_shipaddr3, ls_shipaddr4, ls_shipcity, ls_shipstate, ls_shippostalcode, ls_shipcountry }),
				new IPBValue[] { ls_shipid, ls_company, ls_shipaddr1, ls_shipaddr2, ls_shipaddr3, ls_shipaddr4, ls_shipcity, ls_shipstate, ls_shippostalcode, ls_shipcountry },
				(PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
			if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(-1)))){
				PBWinFunctions.MessageBox(new PBString("SQL error"),c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
				ls_returnstring.SetNull();
				return ls_returnstring;
			}
			// The counter rises once per header. For example, a stored value of 41 gives "M-42"
			// for the first group and "M-43" for the second.
			li_pomax_num = (PBInt)((PBLong)(li_pomax_num) + (PBLong)(new PBInt(1)));
			ls_refnumber = new PBString("M-") + PBSystemFunctions.String((PBAny)(li_pomax_num));
			// InsertRow(0) appends the header after the last row of ids_po; ll_row addresses every
			// column set below, including totalamount after the items are built.
			ll_row = ids_po.InsertRow((PBLong)(new PBInt(0)));
			((PBExtObject)ids_po.Object)[new PBString("listid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ls_poid;
			((PBExtObject)ids_po.Object)[new PBString("purchaseorderstatus"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBString("Open");
			((PBExtObject)ids_po.Object)[new PBString("vendor"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ls_vendorid;
			((PBExtObject)ids_po.Object)[new PBString("purchaseorderdate"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)PBSystemFunctions.Today();
			((PBExtObject)ids_po.Object)[new PBString("refnumber"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ls_refnumber;
			((PBExtObject)ids_po.Object)[new PBString("term"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ls_term;
			((PBExtObject)ids_po.Object)[new PBString("ismanuallyclosed"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBInt(0);
			((PBExtObject)ids_po.Object)[new PBString("isfullyreceived"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBInt(0);
			((PBExtObject)ids_po.Object)[new PBString("memo"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBString("Generated by HF");
			((PBExtObject)ids_po.Object)[new PBString("isapproved"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBInt(0);
			((PBExtObject)ids_po.Object)[new PBString("qbloaded"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBString("N");
			((PBExtObject)ids_po.Object)[new PBString("voiddate"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)PBSystemFunctions.Today();
			((PBExtObject)ids_po.Object)[new PBString("vendoraddress"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ls_vendoraddr;
			((PBExtObject)ids_po.Object)[new PBString("isdeleted"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBInt(0);
			((PBExtObject)ids_po.Object)[new PBString("shipaddress"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ls_shipid;
			((PBExtObject)ids_po.Object)[new PBString("locationid"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)il_location_id;
			// istaxincluded is 1 only when the config value is exactly "true", ib_taxenabled holds
			// and qbcountry is not "US"; otherwise it is 0.
			if ((PBBoolean)( c__gf_getconfigvalue.gf_getconfigvalue( new PBString("Is.Tax.Included.By.Default")) == new PBString("true") & ib_taxenabled & !(qbcountry == new PBString("US")))){
				((PBExtObject)ids_po.Object)[new PBString("istaxincluded"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBInt(1);
			}
			else {
				((PBExtObject)ids_po.Object)[new PBString("istaxincluded"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)new PBInt(0);
			}
			// Find searches from the group's first row to the end for the start of the next group.
			// For a group with no vendor, that is the next row that has one; otherwise it is the
			// next row with a different vendor. The current row never matches, so grouping covers
			// only consecutive rows, and a vendor seen again later gets a second header.
			if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)ls_vendorid))){
				li_incrementvalue = (PBInt)((PBInt)(ids_dw_list.Find(new PBString("not isnull(vendor) and vendor<>''"),(PBLong)li_row,ids_dw_list.RowCount())));
			}
			else {
				li_incrementvalue = (PBInt)((PBInt)(ids_dw_list.Find(new PBString("vendor<>'") + PBSystemFunctions.String((PBAny)(ls_vendorid)) + new PBString("'"),(PBLong)li_row,ids_dw_list.RowCount())));
			}
			// Example: rows 1 to 3 have vendor A and rows 4 to 5 have vendor B. From row 1, Find
			// returns 4, so li_row becomes 3 and rows 1 to 3 form the group. From row 4, it
			// returns 0, so li_row becomes 5. Any result of 0 or less runs the group to the last
			// row.
			if ((PBBoolean)(li_incrementvalue > (PBInt)(new PBInt(0)))){
				li_row = (PBInt)((PBLong)(li_incrementvalue) - (PBLong)(new PBInt(1)));
			}
			else {
				li_row = (PBInt)(ids_dw_list.RowCount());
			}
			// uf_po_item_list receives the group's first and last row and the PO id, and its
			// result becomes the header's totalamount. A null total aborts with a null string
			// before the counter is saved.
			ldec_totalamount.AssignFrom(uf_po_item_list(li_vndrow,li_row,ls_poid));
			if ((PBBoolean)(PBSystemFunctions.IsNull((PBAny)ldec_totalamount))){
				ls_returnstring.SetNull();
				return ls_returnstring;
			}
			((PBExtObject)ids_po.Object)[new PBString("totalamount"), new PBUInt(1), new PBUnboundedLongArray(new PBLong[] { ll_row })] = (PBAny)ldec_totalamount;
			// Each reference number is prefixed with CRLF. The PO id is added to is_polistupdate
			// by extending the array one past its current upper bound.
			ls_returnstring = ls_returnstring + new PBString("\r\n") + ls_refnumber;
			((PBArray)is_polistupdate)[((PBUnboundedArray)is_polistupdate).Extend((int)(PBSystemFunctions.UpperBound((PBAny)(PBArray)is_polistupdate) + (PBLong)(new PBInt(1))))] = ls_poid;
			li_row = li_row + new PBInt(1);
		}
		// The counter is written once, holding the last number used. When ids_dw_list has no rows,
		// the value read (or its starting value) is written back unchanged.
		PBSQL.Update(((PBSessionBase)PBSession.CurrentSession).rtthis,
			new DBStatement(new string[] { "update \"TransactionIncrements\" " 
			+ "Set \"TransactionIncrements\".\"IncrementValue\" = ", 
			" Where \"TransactionIncrements\".\"Prefix\" ='M-' and \"TransactionIncrements\".\"TransactionName\" ='PurchaseOrderOnDesktop'  " }, new IPBValue[] { li_pomax_num }),
			new IPBValue[] { li_pomax_num }, (PBTransaction)c__imdesktop.GetCurrentApplication().sqlca);
		if ((PBBoolean)(c__imdesktop.GetCurrentApplication().sqlca.SQLCode == (PBLong)(new PBInt(-1)))){
			PBWinFunctions.MessageBox(new PBString("SQL error"),c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			ls_returnstring.SetNull();
			return ls_returnstring;
		}
		// Reached only when every group and the counter update succeeded.
		return ls_returnstring;
	}

}
