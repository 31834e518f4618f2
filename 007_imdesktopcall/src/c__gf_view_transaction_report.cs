/*
 * Opens w_view_invoice with an st_param whose list_id is the given transaction id and whose mode
 * is the transaction type with every space removed.
 */
using System;
using Sybase.PowerBuilder;

[PBGroup("gf_view_transaction_report", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__gf_view_transaction_report : PBFunction_Object
{
	[PBFunction("gf_view_transaction_report", new string[] {"string", "string"}, PBModifier.Null, PBFunctionType.System)]
	public static void gf_view_transaction_report(PBString as_txn_listid, PBString as_transaction_type)
	{
		Sybase.PowerBuilder.Win.PBWindow lw_window = null;

		c__st_param lst_param = (c__st_param)((IPBSession)PBSessionBase.GetCurrentSession()).CreateInstance(typeof(c__st_param));

		PBString ls_view_type = PBString.DefaultValue;

		lst_param.list_id = as_txn_listid;

		ls_view_type = as_transaction_type;

		// Each pass deletes the first remaining space, so "Sales Receipt" becomes "SalesReceipt"
		// after one pass.
		while (PBSystemFunctions.Pos(ls_view_type, " ") > 0) 
		{
			ls_view_type = (PBString)PBSystemFunctions.Replace((PBString)ls_view_type, (PBLong)PBSystemFunctions.Pos((PBString)ls_view_type, " "), 1, "");
		}

		lst_param.mode = ls_view_type;

		// The window receives lst_param as its open parameter. lw_window is passed by reference
		// and starts as null.
		Sybase.PowerBuilder.Win.PBSystemFunctions.OpenWithParm(ref lw_window, lst_param, "w_view_invoice");
	}
}
