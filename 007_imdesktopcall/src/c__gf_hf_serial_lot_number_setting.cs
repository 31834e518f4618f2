/*
 * Turns the config setting for high-frequency serial-or-lot tracking into a numeric code. One
 * embedded SELECT through the application's sqlca reads the value, and the text is mapped to 0 for
 * none, 1 for serial numbers and 2 for everything else. Callers can therefore compare against
 * small integers instead of strings.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using static Sybase.PowerBuilder.DB.PBSQL;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static c__gf_empty;
using static c__imdesktop;

[PBGroup("gf_hf_serial_lot_number_setting", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_hf_serial_lot_number_setting : PBFunction_Object
{
    [PBFunction("gf_hf_serial_lot_number_setting", new string[] { }, PBModifier.NA, PBFunctionType.Function)]
    public static PBInt gf_hf_serial_lot_number_setting()
    {
        PBString ls_hf_serial_or_lot = PBString.DefaultValue;
        // Slot 0 of this array receives the selected config value.
        var RUNREMOTE203patm203 = new IPBValue[] { /* out */ ls_hf_serial_or_lot };
        var RUNREMOTE203prtthis203 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        var RUNREMOTE203pdbsqlstmt203 = new DBStatement(new[] { /* select */ "select value     from config    where name ='HF.Tracking.Serial.Or.Lot' " }, (IPBValue[])null);
        var RUNREMOTE203pdbcols203 = new DBOutputVarInfo[]{ 
					    new DBOutputVarInfo(false)};
        var RUNREMOTE203ppsqlstmt203 = new DBStatement(RUNREMOTE203pdbsqlstmt203, RUNREMOTE203pdbcols203);
        IPBValue[] RUNREMOTE203ppbindvars203 = null;
        var RUNREMOTE203ppatm203 = RUNREMOTE203patm203;
        var RUNREMOTE203ptypes203 = new PBDataType[]{ 
					    PBDataType.ANY_T};
	    Select(RUNREMOTE203prtthis203, RUNREMOTE203ppsqlstmt203, RUNREMOTE203ppbindvars203, RUNREMOTE203ppatm203, RUNREMOTE203ptypes203, GetCurrentApplication().sqlca);
        // The value is read back from the array slot that Select filled.
        ls_hf_serial_or_lot = (PBString)RUNREMOTE203patm203[0];
        // An empty setting and the text "None" both count as tracking switched off and return 0.
        if (gf_empty(ls_hf_serial_or_lot) | ls_hf_serial_or_lot == "None")
        {
            return 0;
        }
        else if (ls_hf_serial_or_lot == "SerialNumber")
        {
            // Only the exact text "SerialNumber" selects serial tracking.
            return 1;
        }
        else
        {
            // Any other value, whether a lot setting or an unexpected string, falls through to 2.
            return 2;
        }
    }
}
