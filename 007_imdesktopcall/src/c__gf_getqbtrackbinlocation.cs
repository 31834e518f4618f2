/*
 * Reads the config value named for bin-location tracking with one embedded SELECT through the
 * application's sqlca and returns true only when that value equals "true". The runtime puts the
 * fetched column into an output array, and the value is read back from slot 0.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using static Sybase.PowerBuilder.DB.PBSQL;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static c__imdesktop;

[PBGroup("gf_getqbtrackbinlocation", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_getqbtrackbinlocation : PBFunction_Object
{
    [PBFunction("gf_getqbtrackbinlocation", new string[] { }, PBModifier.NA, PBFunctionType.Function)]
    public static PBBoolean gf_getqbtrackbinlocation()
    {
        PBString lv_qbtrackbintlocationenabled = PBString.DefaultValue;
        // Slot 0 of this array receives the selected config value.
        var RUNREMOTE202patm202 = new IPBValue[] { /* out */ lv_qbtrackbintlocationenabled };
        var RUNREMOTE202prtthis202 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        // The query has no bind variables; it selects a single value column for one fixed setting
        // name.
        var RUNREMOTE202pdbsqlstmt202 = new DBStatement(new[] { /* select */ "select \"config\".\"value\"     from \"config\"    where \"config\".\"name\" ='QB.Track.Bin.Locations' " }, (IPBValue[])null);
        var RUNREMOTE202pdbcols202 = new DBOutputVarInfo[]{ 
					    new DBOutputVarInfo(false)};
        var RUNREMOTE202ppsqlstmt202 = new DBStatement(RUNREMOTE202pdbsqlstmt202, RUNREMOTE202pdbcols202);
        IPBValue[] RUNREMOTE202ppbindvars202 = null;
        var RUNREMOTE202ppatm202 = RUNREMOTE202patm202;
        var RUNREMOTE202ptypes202 = new PBDataType[]{ 
					    PBDataType.ANY_T};
	    Select(RUNREMOTE202prtthis202, RUNREMOTE202ppsqlstmt202, RUNREMOTE202ppbindvars202, RUNREMOTE202ppatm202, RUNREMOTE202ptypes202, GetCurrentApplication().sqlca);
        // The result is taken from the array slot that Select filled, not from the local variable.
        lv_qbtrackbintlocationenabled = (PBString)RUNREMOTE202patm202[0];
        // Only the exact text "true" enables tracking; any other value, including an empty string,
        // gives false.
        if (lv_qbtrackbintlocationenabled == "true")
        {
            return new PBBoolean(true);
        }
        else
        {
            return new PBBoolean(false);
        }
    }
}
