/*
 * Asks the database for a new value from its generate_barcode() function, selected from DUMMY over
 * the application's sqlca transaction, and returns it as a string.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;

[PBGroup("gf_uid", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__gf_uid : PBFunction_Object
{
	[PBFunction("gf_uid", new string[] {}, PBModifier.Null, PBFunctionType.System)]
	public static PBString gf_uid()
	{
		PBString barcode = PBString.DefaultValue;

		nint rtInstVar0 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
		IPBValue[] rtInstVar1 = new IPBValue[] { (PBString)barcode };
		DBStatement rtInstVar2 = new DBStatement(new DBStatement(new string[] { "select generate_barcode ()    from DUMMY " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(rtInstVar0, rtInstVar2, null, rtInstVar1, new PBDataType[] {(PBDataType)PBDataType.String}, c__imdesktop.GetCurrentApplication().sqlca);
		// The fetched value arrives in the rtInstVar1 slot that Select filled, so it is read back
		// from there.
		barcode = (PBString)rtInstVar1[0];

		return barcode;
	}
}
