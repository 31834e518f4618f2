/*
 * Reads the value of the config row named QB.Tracking.Serial.Or.Lot through the application's
 * sqlca transaction and turns it into a code: 0 when the value is empty or "None", 1 when it is
 * "SerialNumber", and 2 for any other value.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using Sybase.PowerBuilder.Win;

[PBGroup("gf_qb_serial_lot_number_setting", PBGroupType.Function, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__gf_qb_serial_lot_number_setting : PBFunction_Object
{
	[PBFunction("gf_qb_serial_lot_number_setting", new string[] {}, PBModifier.Null, PBFunctionType.System)]
	public static PBInt gf_qb_serial_lot_number_setting()
	{
		PBString ls_value = PBString.DefaultValue;

		nint rtInstVar0 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
		IPBValue[] rtInstVar1 = new IPBValue[] { (PBString)ls_value };
		DBStatement rtInstVar2 = new DBStatement(new DBStatement(new string[] { "select value     from config    where name ='QB.Tracking.Serial.Or.Lot' " }, (IPBValue[])null), new DBOutputVarInfo[] { new DBOutputVarInfo(false) });
		PBSQL.Select(rtInstVar0, rtInstVar2, null, rtInstVar1, new PBDataType[] {(PBDataType)PBDataType.String}, c__imdesktop.GetCurrentApplication().sqlca);
		// PBSQL.Select writes the fetched column into the rtInstVar1 slot, not into the local, so
		// the value is copied back here before it is tested.
		ls_value = (PBString)rtInstVar1[0];

		if (c__gf_empty.gf_empty(ls_value) | ls_value == "None") 
		{
			return 0;
		}
		else
		{
			if (ls_value == "SerialNumber") 
			{
				return 1;
			}
		}
		return 2;
	}
}
