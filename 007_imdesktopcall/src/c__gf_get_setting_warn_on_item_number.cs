/*
 * Reads the Warn.On.Problem.With.Item.Number row of the config table and returns its text. It
 * falls back to "true" when the value is null or blank.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;
[PBGroupAttribute("gf_get_setting_warn_on_item_number", PBGroupType.Global, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", (string) null)]
public class c__gf_get_setting_warn_on_item_number: PBFunction_Object
{
	[PBFunctionAttribute(@"gf_get_setting_warn_on_item_number", new string[] {}, PBModifier.Public, PBFunctionType.Subroutine)]
	public static PBString gf_get_setting_warn_on_item_number()
	{
		PBString ls_value = PBString.DefaultValue;
		IntPtr pbl_local_this = ((PBSessionBase)PBSession.CurrentSession).rtthis;

		// PBSQL.Select writes into this one-slot array rather than into ls_value, which is why the
		// result is read back from slot 0 afterwards.
		IPBValue[] outputVariables_0 = new IPBValue[1];
		outputVariables_0[0] = ls_value;
		PBDataType[] outputPBTypes_0 = new PBDataType[]
				{
				PBDataType.PBString, 
				};
		{
			DBStatement stmt0 = new DBStatement(new string[]
				{
				@"select value     from config    where name ='Warn.On.Problem.With.Item.Number' ", 
				}, null);
			DBStatement stmt1 = new DBStatement(stmt0, new DBOutputVarInfo[]
					{
					new DBOutputVarInfo(false), 
					});
			PBSQL.Select(pbl_local_this, stmt1, null, outputVariables_0, outputPBTypes_0, c__imdesktop.GetCurrentApplication().sqlca);
		}
		ls_value = (PBString) outputVariables_0[0];
		// SQLCode is not checked, so a missing row or a select that leaves the slot blank also
		// yields "true". Callers get a string, not a boolean.
		if ((bool) c__gf_empty.gf_empty(ls_value))
		{
			ls_value = new PBString("true");
		}

		return ls_value;
	}

}
