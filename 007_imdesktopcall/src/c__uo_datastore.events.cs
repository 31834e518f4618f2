/*
 * Gives a PowerBuilder DataStore subclass its own lifecycle events and database-error reporting.
 * create and destroy bracket the base lifecycle with the constructor and destructor events.
 * dberror turns the SQL code the DataStore reports into a stop-sign message box.
 */
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.Win;
using PBSystemFunctions = Sybase.PowerBuilder.Win.PBSystemFunctions;

public partial class c__uo_datastore : Sybase.PowerBuilder.Win.PBDataStore
{
	[PBEvent("create")]
	public override void create()
	{
	 {
	base.create();
	// Fired only after base.create, so constructor handlers run against an object that is already
	// set up.
	TriggerEvent( new PBString("constructor") );
	            }}
        [PBEvent("destroy")]
	public override void destroy()
	{
	// Fired before base.destroy, so destructor handlers can still use the object.
	TriggerEvent( new PBString("destructor") );
	base.destroy();
	              }
	[PBEvent("dberror")]
	[PBEventToken(PBEventTokens.pbm_dwndberror)]
	public override PBLong dberror(PBLong sqldbcode, PBString sqlerrtext, PBString sqlsyntax, PBDWBufferValue buffer, PBLong row)
	{
	PBLong dberror = PBLong.DefaultValue;
	// Codes -1 to -4 get fixed messages, and any code other than 100 falls through to the
	// database's own sqlerrtext.
	if ((bool)(sqldbcode == new PBLong(-1)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataStore error"), new PBString("Cannot connect to the database because of missing values in the transaction object."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(-2)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataStore error"), new PBString("Cannot connect to the database."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(-3)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataStore error"), new PBString("The key specified in an Update or Retrieve no longer matches an existing row.\r\n") + new PBString("This can happen when another user has changed the row after you retrieved it."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(-4)))
	{
			PBSystemFunctions.MessageBox( new PBString("DataStore error"), new PBString("Writing a blob to the database failed."), new PBIconValue(PBIcon.StopSign));
	}
	else if ((bool)(sqldbcode == new PBLong(100)))
	{
			// Code 100 returns 1 with no message box, and every other path returns 0.
			return new PBLong(1);
	}
	else
	{
			PBSystemFunctions.MessageBox( new PBString("DataStore error"), sqlerrtext, new PBIconValue(PBIcon.StopSign));
	}
	return new PBLong(0);
	                }
				
public c__uo_datastore() { _init(); }
/// <summary>
/// If the PBAny wraps an unbounded any array, a new instance is filled from it, and null is
/// returned when FromUnboundedAnyArray reports 0 or less. Otherwise the wrapped value is cast
/// directly, which throws when it holds another type.
/// </summary>
public static explicit operator c__uo_datastore(Sybase.PowerBuilder.PBAny v) { if (v.Value is Sybase.PowerBuilder.PBUnboundedAnyArray) { Sybase.PowerBuilder.PBUnboundedAnyArray tmp = (Sybase.PowerBuilder.PBUnboundedAnyArray)v.Value; c__uo_datastore val = new c__uo_datastore(); return val.FromUnboundedAnyArray(tmp) <= 0 ? (c__uo_datastore)null : val; } else return (c__uo_datastore)v.Value; }
}
