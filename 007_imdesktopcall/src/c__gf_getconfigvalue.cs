/*
 * Returns the Value column of the Config row whose Name equals as_param. When the select fails
 * with SQLCode -1 it shows an SQL error box and returns null.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
[PBGroupAttribute("gf_getconfigvalue", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_getconfigvalue: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_getconfigvalue", new string[] {@"string"}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBString gf_getconfigvalue(PBString as_param)
	{
		PBString ls_value = new PBString("");
		IntPtr pbl_local_this = ((PBSessionBase)PBSession.CurrentSession).rtthis;

		IPBValue[] outputVariables_0 = new IPBValue[1];
		outputVariables_0[0] = ls_value;
		// as_param is passed as an input variable alongside the statement text instead of being
		// pasted into the SQL string.
		IPBValue[] inputVariables_0 = new IPBValue[1];
		inputVariables_0[0] = as_param;
		PBDataType[] outputPBTypes_0 = new PBDataType[]
				{
				PBDataType.PBString, 
				};
		{
			DBStatement stmt0 = new DBStatement(new string[]
				{
				"select \"Value\"     from \"Config\"    where \"Name\" = ", 
				"    ", 
				}, inputVariables_0);
			DBStatement stmt1 = new DBStatement(stmt0, new DBOutputVarInfo[]
					{
					new DBOutputVarInfo(false), 
					});
			PBSQL.Select(pbl_local_this, stmt1, inputVariables_0, outputVariables_0, outputPBTypes_0, c__imdesktop.GetCurrentApplication().sqlca);
		}
		ls_value = (PBString) outputVariables_0[0];
		// Only -1 counts as failure. For other codes, such as 100 when no row matches, the
		// function returns whatever the output slot holds. The null marks the error, and gf_empty
		// treats it as empty.
		if ((bool) (c__imdesktop.GetCurrentApplication().sqlca.SQLCode == new PBInt(-1)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(@"SQL error", c__imdesktop.GetCurrentApplication().sqlca.SQLErrText);
			ls_value.SetNull();
		}

		return ls_value;
	}

}
