/*
 * Decides whether the system settings window has unsaved edits by comparing each control on the
 * general and advanced tabs with values held in instance fields. In the "ML" version branch it
 * first copies the manager approval checkbox into the main and mobile adjustment boxes, then
 * counts the two matching Config rows before comparing those boxes. Other versions compare a
 * single adjustment checkbox. That result is then combined with the remaining control-to-field
 * comparisons.
 */
using System.Linq;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.Win.Util;
using Sybase.PowerBuilder.XML;

public partial class c__w_system_settings: c__uo_window
{
	[PBFunction("uf_ischangesoccured", new string[0], PBModifier.Instance, PBFunctionType.User)]
	public virtual PBBoolean uf_ischangesoccured()
	{
		PBBoolean pBBoolean = PBBoolean.DefaultValue;
		DBStatement dBStatement;
		PBLong pBLong = (PBLong)new PBInt(0);
		if ((bool)((PBString)c__imdesktop.GetCurrentApplication().gs_torteniaversion == new PBString("ML")))
		{
			// Copying the approval state first means the two adjustment boxes are compared as the
			// approval box currently shows them.
			this.tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked = this.tab_settings.tabpage_general.cbx_managerapproval.Checked;
			this.tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked = this.tab_settings.tabpage_general.cbx_managerapproval.Checked;
			IPBValue[] pBValueArray = new IPBValue[] { pBLong };
			int num = 0;
			string[] strArrays = new string[] { "select count (*) from Config where Name in ('Manager.Approval.Adjustment.Main','Manager.Approval.Adjustment.Mobile')" };
			IPBValue[] pBValueArray1 = null;
			dBStatement = new DBStatement(strArrays, pBValueArray1);
			DBOutputVarInfo[] outputVarInfoArray = new DBOutputVarInfo[] { new DBOutputVarInfo(false) };
			dBStatement = new DBStatement(dBStatement, outputVarInfoArray);
			IPBValue[] pBValueArray2 = pBValueArray;
			PBDataType[] pBDataType = new PBDataType[] { PBDataType.Long };
			// The count lands in pBValueArray[0] and is read back into pBLong on the next line.
			PBSQL.Select(((PBSessionBase)PBSession.CurrentSession).rtthis, dBStatement, pBValueArray1, pBValueArray2, pBDataType, c__imdesktop.GetCurrentApplication().sqlca);
			pBLong = (PBLong)pBValueArray[num];
			c__gf_checksql.gf_checksql(new PBString(""), new PBInt(0));
			// A stored flag reads as checked unless it is exactly "false". If the count is 2, a
			// change means either box differs from its flag; any other count, such as 1, returns
			// true.
			pBBoolean = ((bool)(pBLong == (PBLong)new PBInt(2)) ? this.tab_settings.tabpage_general.cbx_managerapprovaladjmain.Checked != (new PBString("false") != this.is_managerapprovalrequiredmain) | (this.tab_settings.tabpage_general.cbx_managerapprovaladjmobile.Checked != (new PBString("false") != this.is_managerapprovalrequiredmobile)) : new PBBoolean(true));
		}
		else
		{
			pBBoolean = (this.tab_settings.tabpage_general.cbx_managerapprovaladj.Checked != (new PBString("false") != this.is_managerapprovalrequired));
		}
		// The account is read from row 1, column listid. The signature and pack-order boxes only
		// count when functionality is not "INV". The non-short-circuit | evaluates every
		// comparison.
		if ((bool)(pBBoolean | this.tab_settings.tabpage_general.dw_account.GetItemString((PBLong)new PBInt(1), new PBString("listid")) != this.is_defaultadjustmentaccountid | this.tab_settings.tabpage_general.cbx_generatebarcode.Checked != (new PBString("false") != this.is_generatebarcodes) | (c__imdesktop.GetCurrentApplication().gs_functionality != new PBString("INV") & (this.tab_settings.tabpage_general.cbx_take_cust_sign.Checked != (new PBString("false") != this.is_takecustsignature) | this.tab_settings.tabpage_general.cbx_cust_sign_mandatory.Checked != (new PBString("false") != this.is_custsignaturemandatory) | this.tab_settings.tabpage_general.cbx_packorder.Checked != (new PBString("false") != this.is_packorder))) | ((PBMultiLineEdit)this.tab_settings.tabpage_advanced.em_backup_time).Text != this.is_backuptime | this.tab_settings.tabpage_advanced.cbx_purchase_desc.Checked != (new PBString("false") != this.is_purchasedesc) | this.tab_settings.tabpage_advanced.cbx_sales_desc.Checked != (new PBString("false") != this.is_salesdesc) | this.ii_recoverytime != this.ii_newrecovery))
		{
			return new PBBoolean(true);
		}
		return new PBBoolean(false);
	}
}
