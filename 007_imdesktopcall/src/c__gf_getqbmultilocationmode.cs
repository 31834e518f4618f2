/*
 * Reports whether multi-location mode is in use by running two single-value queries against the
 * config table through the application's sqlca. The first query reads the setting that marks the
 * feature as available and the second reads the setting that marks it as enabled. The result is
 * true only when both values equal "true". Each query follows the same runtime pattern: an output
 * array receives the fetched column, and the value is then read back from slot 0.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using Sybase.PowerBuilder.DB;
using static Sybase.PowerBuilder.DB.PBSQL;
using static Sybase.PowerBuilder.PBSystemFunctions;
using static c__imdesktop;

[PBGroup("gf_getqbmultilocationmode", PBGroupType.Function, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl")]
public class c__gf_getqbmultilocationmode : PBFunction_Object
{
    [PBFunction("gf_getqbmultilocationmode", new string[] { }, PBModifier.NA, PBFunctionType.Function)]
    public static PBBoolean gf_getqbmultilocationmode()
    {
        PBString lvc_qbmultilocationmode = new PBString("");
        PBString lv_qbmulitilocationmodeenabled = new PBString("");
        // Output buffer for the embedded SELECT; the runtime writes the fetched config value into
        // slot 0.
        var RUNREMOTE200patm200 = new IPBValue[] { /* out */ lvc_qbmultilocationmode };
        // The current session's runtime object is passed to Select as the calling context.
        var RUNREMOTE200prtthis200 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        // The SQL text has no bind variables, which is why a null value array and a null bind list
        // go along with it.
        var RUNREMOTE200pdbsqlstmt200 = new DBStatement(new[] { /* select */ "select \"config\".\"value\"     from \"config\"    where \"config\".\"name\" ='QB.Multi.Location.Available' " }, (IPBValue[])null);
        // One output column is described because the query selects only config.value.
        var RUNREMOTE200pdbcols200 = new DBOutputVarInfo[]{ 
					    new DBOutputVarInfo(false)};
        var RUNREMOTE200ppsqlstmt200 = new DBStatement(RUNREMOTE200pdbsqlstmt200, RUNREMOTE200pdbcols200);
        IPBValue[] RUNREMOTE200ppbindvars200 = null;
        var RUNREMOTE200ppatm200 = RUNREMOTE200patm200;
        // The single output column is typed as ANY_T, and the result is cast to PBString after the
        // call.
        var RUNREMOTE200ptypes200 = new PBDataType[]{ 
					    PBDataType.ANY_T};
	    Select(RUNREMOTE200prtthis200, RUNREMOTE200ppsqlstmt200, RUNREMOTE200ppbindvars200, RUNREMOTE200ppatm200, RUNREMOTE200ptypes200, GetCurrentApplication().sqlca);
        // The value is read back from the array, not from the local variable, because Select fills
        // the array slot.
        lvc_qbmultilocationmode = (PBString)RUNREMOTE200patm200[0];
        var RUNREMOTE201patm201 = new IPBValue[] { /* out */ lv_qbmulitilocationmodeenabled };
        var RUNREMOTE201prtthis201 = ((PBSessionBase)PBSession.CurrentSession).rtthis;
        // The same config table is queried with unquoted identifiers for the enabled flag.
        var RUNREMOTE201pdbsqlstmt201 = new DBStatement(new[] { /* select */ "select config.value     from config    where config.name ='QB.Multi.Location.Enabled' " }, (IPBValue[])null);
        var RUNREMOTE201pdbcols201 = new DBOutputVarInfo[]{ 
					    new DBOutputVarInfo(false)};
        var RUNREMOTE201ppsqlstmt201 = new DBStatement(RUNREMOTE201pdbsqlstmt201, RUNREMOTE201pdbcols201);
        IPBValue[] RUNREMOTE201ppbindvars201 = null;
        var RUNREMOTE201ppatm201 = RUNREMOTE201patm201;
        var RUNREMOTE201ptypes201 = new PBDataType[]{ 
					    PBDataType.ANY_T};
	    Select(RUNREMOTE201prtthis201, RUNREMOTE201ppsqlstmt201, RUNREMOTE201ppbindvars201, RUNREMOTE201ppatm201, RUNREMOTE201ptypes201, GetCurrentApplication().sqlca);
        lv_qbmulitilocationmodeenabled = (PBString)RUNREMOTE201patm201[0];
        // Both settings must equal "true"; any other value, or an empty one, in either setting
        // gives false.
        if (lvc_qbmultilocationmode == "true" & lv_qbmulitilocationmodeenabled == "true")
        {
            return new PBBoolean(true);
        }
        else
        {
            return new PBBoolean(false);
        }
    }
}
