/*
 * Exposes database stored procedures as typed methods on a PowerBuilder transaction object, and
 * adds helpers for connecting, for transaction control and for disconnecting. Each procedure
 * wrapper fills three things: an array of argument values, a parallel array of prototype
 * descriptors giving each parameter's name, type and calling convention, and a return descriptor.
 * It then passes them, with the current session and this transaction, to PBSQL.RpcFuncCall.
 * Outputs come back in two ways: a ByReference parameter is copied out of the value array by
 * index, and a function result is read from the return descriptor. None of the wrappers check
 * SQLCode, but the uf_ helpers do: on any nonzero code they show SQLErrText and return false.
 * Procedure calls run over this object's connection, so uf_connect must succeed before them.
 */
using System;
using Sybase.PowerBuilder;
using Sybase.PowerBuilder.DB;
using DB = Sybase.PowerBuilder.DB;
using PBSession = Sybase.PowerBuilder.Win.PBSession;


[PBGroupAttribute("uo_trans_database", PBGroupType.PBTransaction, "d:\\galbevex\\tortenia\\ml\\lorvira\\desktop\\6.9.0\\imdesktop.pbl", null)]
public partial class c__uo_trans_database : PBTransaction
{

	#region functions
	/// <summary>
	/// Runs procedure hf_identity with no parameters and returns its Long result unchanged.
	/// </summary>
	[PBFunctionAttribute("hf_identity", new string[]
	{
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBLong hf_identity()
	{
		// Both the value and prototype arrays are empty but must still be passed, because
		// RpcFuncCall pairs them by position and here there is nothing to pair.
		IPBValue[] __argList = new IPBValue[0];
		// The DBStatement carries the procedure name that is sent to the server; the method name
		// only decides how callers reach it.
		DB.DBStatement __pbsq = new DB.DBStatement("hf_identity");
		PBObProtoArg[] __dbpv = new PBObProtoArg[0];
		// The declared Long must match the cast on the return line, since returnValue is read back
		// as that type.
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Long);
		// The last argument, this, chooses the connection the procedure runs on. Errors are not
		// checked here, so callers must read SQLCode on this object after the call.
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBLong)__ret.returnValue;
	}

	/// <summary>
	/// Sends one location-type string to hf_get_next_transactions_prefix and returns the string the
	/// procedure produces.
	/// </summary>
	[PBFunctionAttribute("hf_get_next_transactions_prefix", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBString hf_get_next_transactions_prefix(PBString location_type)
	{
		// Values are in parameter order. Entry i here pairs with entry i in __dbpv, so a new
		// parameter must be added at the same position in both arrays.
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)location_type,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("hf_get_next_transactions_prefix");
		// Changeable marks an input parameter: unlike ByReference, nothing is copied back into
		// location_type after the call.
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("location_type", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.String);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBString)__ret.returnValue;
	}

	/// <summary>
	/// Passes location_ids to count_adjustmentitems as a single string and returns the Long count
	/// computed by the procedure.
	/// </summary>
	[PBFunctionAttribute("count_adjustmentitems", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBLong count_adjustmentitems(PBString location_ids)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)location_ids,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("count_adjustmentitems");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("location_ids", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Long);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBLong)__ret.returnValue;
	}

	/// <summary>
	/// Runs adjustmentitem for a list id and a location id, and returns the procedure's error value
	/// through error_proc.
	/// </summary>
	[PBFunctionAttribute("adjustmentitem", new string[]
	{
		"string" ,
		"long" ,
		"ref long" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void adjustmentitem(PBString listid, PBLong locationid, ref PBLong error_proc)
	{
		// This array carries results as well as inputs. Output values are read back from it by
		// index after the call, not from the original parameters.
		IPBValue[] argListDoNotUseDirectly = new IPBValue[] {
			(IPBValue)listid,
			(IPBValue)locationid,
			(IPBValue)error_proc,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("adjustmentitem");
		// error_proc is the only ByReference entry, at index 2, and its Long type must match the
		// PBLong read back below.
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("listid", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("locationid", "", PBDataType.Long, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("error_proc", "", PBDataType.Long, true, PBArgCallingConvention.ByReference),
		};
		// NotApplicable declares that the procedure returns nothing, so returnValue is never read
		// for this call.
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, argListDoNotUseDirectly, __dbpv, __ret, this);
		// Index 2 is error_proc's position in both arrays. If a parameter is inserted before it,
		// this index has to move with it, or the caller gets the wrong value.
		error_proc = (PBLong)argListDoNotUseDirectly[2];
	}

	/// <summary>
	/// Runs gettotalquantityonhand for one list id and returns two outputs, an error value and the
	/// total quantity as a Decimal.
	/// </summary>
	[PBFunctionAttribute("gettotalquantityonhand", new string[]
	{
		"string" ,
		"ref long" ,
		"ref decimal" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void gettotalquantityonhand(PBString listid, ref PBLong error_proc, ref PBDecimal totalquantityonhand)
	{
		IPBValue[] argListDoNotUseDirectly = new IPBValue[] {
			(IPBValue)listid,
			(IPBValue)error_proc,
			(IPBValue)totalquantityonhand,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("gettotalquantityonhand");
		// Two ByReference entries follow the input: error_proc at index 1 and totalquantityonhand
		// at index 2, typed Dec to match PBDecimal.
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("listid", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("error_proc", "", PBDataType.Long, true, PBArgCallingConvention.ByReference),
			new PBObProtoArg("totalquantityonhand", "", PBDataType.Dec, true, PBArgCallingConvention.ByReference),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, argListDoNotUseDirectly, __dbpv, __ret, this);
		// Outputs are copied back in descriptor order: index 1 to error_proc, then index 2 to
		// totalquantityonhand. Slot 0, listid, is input only and is not copied.
		error_proc = (PBLong)argListDoNotUseDirectly[1];
		totalquantityonhand = (PBDecimal)argListDoNotUseDirectly[2];
	}

	/// <summary>
	/// Passes old and new values, a list id and a location id to setqbloadedinventoryadjustment,
	/// and returns only the procedure's error value.
	/// </summary>
	[PBFunctionAttribute("setqbloadedinventoryadjustment", new string[]
	{
		"string" ,
		"string" ,
		"string" ,
		"long" ,
		"ref long" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setqbloadedinventoryadjustment(PBString oldvalue, PBString newvalue, PBString listid, PBLong locationid, ref PBLong error_proc)
	{
		IPBValue[] argListDoNotUseDirectly = new IPBValue[] {
			(IPBValue)oldvalue,
			(IPBValue)newvalue,
			(IPBValue)listid,
			(IPBValue)locationid,
			(IPBValue)error_proc,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setqbloadedinventoryadjustment");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("oldvalue", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("newvalue", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("listid", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("locationid", "", PBDataType.Long, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("error_proc", "", PBDataType.Long, true, PBArgCallingConvention.ByReference),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, argListDoNotUseDirectly, __dbpv, __ret, this);
		// error_proc is the fifth entry, so it is read from index 4. Adding an argument ahead of
		// it shifts this index.
		error_proc = (PBLong)argListDoNotUseDirectly[4];
	}

	/// <summary>
	/// Runs getinventorytransactionsqoh for an item, location and start date, and returns a Decimal
	/// quantity through qoh. There is no error output, so failures show only in SQLCode.
	/// </summary>
	[PBFunctionAttribute("getinventorytransactionsqoh", new string[]
	{
		"string" ,
		"integer" ,
		"date" ,
		"ref decimal" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void getinventorytransactionsqoh(PBString inventoryitem, PBInt locationid, PBDate startdate, ref PBDecimal qoh)
	{
		IPBValue[] argListDoNotUseDirectly = new IPBValue[] {
			(IPBValue)inventoryitem,
			(IPBValue)locationid,
			(IPBValue)startdate,
			(IPBValue)qoh,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("getinventorytransactionsqoh");
		// locationid is declared Int here, while adjustmentitem and setqbloadedinventoryadjustment
		// declare it Long. Each descriptor must match the type of the value passed at the same
		// index.
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("inventoryitem", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("locationid", "", PBDataType.Int, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("startdate", "", PBDataType.Date, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("qoh", "", PBDataType.Dec, true, PBArgCallingConvention.ByReference),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, argListDoNotUseDirectly, __dbpv, __ret, this);
		// qoh is the fourth entry, at index 3, and the only value copied back.
		qoh = (PBDecimal)argListDoNotUseDirectly[3];
	}

	/// <summary>
	/// Sends a transfer id and a new status to transferfinishpart. Nothing is returned, so callers
	/// learn the outcome only from SQLCode and SQLErrText.
	/// </summary>
	[PBFunctionAttribute("transferfinishpart", new string[]
	{
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void transferfinishpart(PBString transfer_id, PBString new_status)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)transfer_id,
			(IPBValue)new_status,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("transferfinishpart");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("transfer_id", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("new_status", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Passes a table name, a transaction id and a Long oper to updateqohfromqb. All three are
	/// inputs and nothing is returned.
	/// </summary>
	[PBFunctionAttribute("updateqohfromqb", new string[]
	{
		"string" ,
		"string" ,
		"long" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void updateqohfromqb(PBString tablename, PBString transactionid, PBLong oper)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)tablename,
			(IPBValue)transactionid,
			(IPBValue)oper,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("updateqohfromqb");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("tablename", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("transactionid", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("oper", "", PBDataType.Long, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Sends a device string, an Int location id and a prefix to assign_device, and returns the
	/// procedure's Int result.
	/// </summary>
	[PBFunctionAttribute("assign_device", new string[]
	{
		"string" ,
		"int" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBInt assign_device(PBString device, PBInt locationid, PBString prefix)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)device,
			(IPBValue)locationid,
			(IPBValue)prefix,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("assign_device");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("device", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("locationid", "", PBDataType.Int, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("prefix", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Int);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBInt)__ret.returnValue;
	}

	/// <summary>
	/// Starts a group of report-setting wrappers. Each is keyed by a report string, and most also
	/// by a field string. This one stores a string value.
	/// </summary>
	[PBFunctionAttribute("setreportparameter", new string[]
	{
		"string" ,
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportparameter(PBString report, PBString field, PBString value)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
			(IPBValue)value,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setreportparameter");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("value", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Same key as setreportparameter, but the value goes as a Decimal (Dec descriptor) rather than
	/// a string, so the PBDecimal and the descriptor type must agree.
	/// </summary>
	[PBFunctionAttribute("setreportparametervisible", new string[]
	{
		"string" ,
		"string" ,
		"decimal" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportparametervisible(PBString report, PBString field, PBDecimal value)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
			(IPBValue)value,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setreportparametervisible");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("value", "", PBDataType.Dec, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Passes only the report name; nothing is returned.
	/// </summary>
	[PBFunctionAttribute("setreportdefault", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportdefault(PBString report)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setreportdefault");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Returns the string the procedure yields for a report and field. A caller has only this value
	/// and SQLCode to tell missing settings apart.
	/// </summary>
	[PBFunctionAttribute("getreportparameter", new string[]
	{
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBString getreportparameter(PBString report, PBString field)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("getreportparameter");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.String);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBString)__ret.returnValue;
	}

	/// <summary>
	/// Sends a new Long order value for one field of a report.
	/// </summary>
	[PBFunctionAttribute("setreportorder", new string[]
	{
		"string" ,
		"string" ,
		"long" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportorder(PBString report, PBString field, PBLong neworder)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
			(IPBValue)neworder,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setreportorder");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("neworder", "", PBDataType.Long, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Passes only the report name to setreportwidth; nothing comes back.
	/// </summary>
	[PBFunctionAttribute("setreportwidth", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportwidth(PBString report)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setreportwidth");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Returns the string that getreportdatawindow produces for a report name.
	/// </summary>
	[PBFunctionAttribute("getreportdatawindow", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBString getreportdatawindow(PBString report)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("getreportdatawindow");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.String);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBString)__ret.returnValue;
	}

	/// <summary>
	/// Returns an Int from the procedure for a report and field pair.
	/// </summary>
	[PBFunctionAttribute("isexistsreportobject", new string[]
	{
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBInt isexistsreportobject(PBString report, PBString field)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
		};
		// The procedure name sent here is isExistsReportObject in mixed case, not the lowercase
		// method name. Several wrappers below differ in the same way, so search by this string
		// when tracing a call to the database.
		DB.DBStatement __pbsq = new DB.DBStatement("isExistsReportObject");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Int);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBInt)__ret.returnValue;
	}

	/// <summary>
	/// Passes report, field, property and a caller-supplied default to getDefaultReportParameter
	/// and returns its string. Any use of defaultvalue happens inside the procedure, not here.
	/// </summary>
	[PBFunctionAttribute("getdefaultreportparameter", new string[]
	{
		"string" ,
		"string" ,
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBString getdefaultreportparameter(PBString report, PBString field, PBString property, PBString defaultvalue)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
			(IPBValue)property,
			(IPBValue)defaultvalue,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("getDefaultReportParameter");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("property", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("defaultvalue", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.String);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBString)__ret.returnValue;
	}

	/// <summary>
	/// Writes one property value for a report field through setReportParameterGroup; all four
	/// arguments are strings.
	/// </summary>
	[PBFunctionAttribute("setreportparametergroup", new string[]
	{
		"string" ,
		"string" ,
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportparametergroup(PBString report, PBString field, PBString property, PBString value)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)field,
			(IPBValue)property,
			(IPBValue)value,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setReportParameterGroup");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("field", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("property", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("value", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Passes a parent report and a new report to copyReportSettings, in that order; swapping them
	/// would swap source and target for the procedure.
	/// </summary>
	[PBFunctionAttribute("copyreportsettings", new string[]
	{
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void copyreportsettings(PBString parentreport, PBString newreport)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)parentreport,
			(IPBValue)newreport,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("copyReportSettings");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("parentreport", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("newreport", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Returns the Long result of getreportneedfullrefresh for one report.
	/// </summary>
	[PBFunctionAttribute("getreportneedfullrefresh", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBLong getreportneedfullrefresh(PBString report)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("getreportneedfullrefresh");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Long);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBLong)__ret.returnValue;
	}

	/// <summary>
	/// Sends a report name to deleteReport; nothing is returned or copied back.
	/// </summary>
	[PBFunctionAttribute("deletereport", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void deletereport(PBString report)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("deleteReport");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Passes parent report, new report and new name to copyReport, in that positional order.
	/// </summary>
	[PBFunctionAttribute("copyreport", new string[]
	{
		"string" ,
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void copyreport(PBString parentreport, PBString newreport, PBString newname)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)parentreport,
			(IPBValue)newreport,
			(IPBValue)newname,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("copyReport");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("parentreport", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("newreport", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("newname", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Returns the string that generateNewReportName builds from the parent report name.
	/// </summary>
	[PBFunctionAttribute("generatenewreportname", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBString generatenewreportname(PBString parentreport)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)parentreport,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("generateNewReportName");
		// The return descriptor is built before the prototype array here. The order does not
		// matter, because both are only read by the RpcFuncCall below.
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.String);
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("parentreport", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBString)__ret.returnValue;
	}

	/// <summary>
	/// Sends a report name and a report size, both as strings, to checkReportInUse and returns its
	/// Int result.
	/// </summary>
	[PBFunctionAttribute("checkreportinuse", new string[]
	{
		"string" ,
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBInt checkreportinuse(PBString report, PBString reportsize)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)report,
			(IPBValue)reportsize,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("checkReportInUse");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
			new PBObProtoArg("reportsize", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Int);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBInt)__ret.returnValue;
	}

	/// <summary>
	/// Returns the Int that checkReports yields for one transaction type string.
	/// </summary>
	[PBFunctionAttribute("checkreports", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBInt checkreports(PBString txntype)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)txntype,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("checkReports");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("txntype", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.Int);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBInt)__ret.returnValue;
	}

	/// <summary>
	/// report is passed ByReference, so the procedure's value for it replaces the caller's
	/// variable.
	/// </summary>
	[PBFunctionAttribute("setreportchanged", new string[]
	{
		"ref string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void setreportchanged(ref PBString report)
	{
		IPBValue[] argListDoNotUseDirectly = new IPBValue[] {
			(IPBValue)report,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("setreportchanged");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("report", "", PBDataType.String, true, PBArgCallingConvention.ByReference),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, argListDoNotUseDirectly, __dbpv, __ret, this);
		// Copies slot 0 back into the caller's report. If the call leaves that slot unchanged, the
		// caller keeps the string it passed in.
		report = (PBString)argListDoNotUseDirectly[0];
	}

	/// <summary>
	/// Runs allitemavailableonalllocations with no parameters and no result.
	/// </summary>
	[PBFunctionAttribute("allitemavailableonalllocations", new string[]
	{
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual void allitemavailableonalllocations()
	{
		IPBValue[] __argList = new IPBValue[0];
		DB.DBStatement __pbsq = new DB.DBStatement("allitemavailableonalllocations");
		PBObProtoArg[] __dbpv = new PBObProtoArg[0];
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.NotApplicable);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
	}

	/// <summary>
	/// Sends a date held as a string to date2varchar and returns the string the procedure produces,
	/// so the formatting is done on the server.
	/// </summary>
	[PBFunctionAttribute("date2varchar", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Function)]
	public virtual PBString date2varchar(PBString str_date)
	{
		IPBValue[] __argList = new IPBValue[] {
			(IPBValue)str_date,
		};
		DB.DBStatement __pbsq = new DB.DBStatement("date2varchar");
		PBObProtoArg[] __dbpv = new PBObProtoArg[] {
			new PBObProtoArg("str_date", "", PBDataType.String, true, PBArgCallingConvention.Changeable),
		};
		PBObReturnArg __ret = new PBObReturnArg(PBDataType.String);
		PBSQL.RpcFuncCall(PBSession.CurrentSession.rtthis, __pbsq, __argList, __dbpv, __ret, this);
		return (PBString)__ret.returnValue;
	}

	/// <summary>
	/// Commits the current work on this connection and returns true when SQLCode is zero.
	/// </summary>
	[PBFunctionAttribute("uf_commit", new string[]
	{
	}, PBModifier.Unknown, PBFunctionType.Subroutine)]
	public virtual PBBoolean uf_commit()
	{
		PBSQL.Commit(PBSession.CurrentSession.rtthis, this);
		// Any nonzero SQLCode counts as failure, positive codes included. The zero literal is
		// widened from Int to Long for the comparison.
		if ((bool)(SQLCode != (PBLong)new PBInt(0)))
		{
			// Shows SQLErrText under the title "SQL error" before returning false, so callers only
			// need to act on the false result.
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), SQLErrText);
			return (PBBoolean)false;
		}
		return (PBBoolean)true;
	}

	/// <summary>
	/// Rolls back on this connection and uses the same error check and message as uf_commit.
	/// </summary>
	[PBFunctionAttribute("uf_rollback", new string[]
	{
	}, PBModifier.Unknown, PBFunctionType.Subroutine)]
	public virtual PBBoolean uf_rollback()
	{
		PBSQL.Rollback(PBSession.CurrentSession.rtthis, this);
		if ((bool)(SQLCode != (PBLong)new PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), SQLErrText);
			return (PBBoolean)false;
		}
		return (PBBoolean)true;
	}

	/// <summary>
	/// Opens an explicit transaction, to be closed later with uf_commit or uf_rollback on this same
	/// object.
	/// </summary>
	[PBFunctionAttribute("uf_begin_trans", new string[]
	{
	}, PBModifier.Unknown, PBFunctionType.Subroutine)]
	public virtual PBBoolean uf_begin_trans()
	{
		// Sends the statement as immediate dynamic SQL over this connection, so it affects only
		// this transaction object's session.
		PBSQL.ExecuteDynamically1(PBSession.CurrentSession.rtthis, new PBString("BEGIN TRANSACTION").Value, this);
		if ((bool)(SQLCode != (PBLong)new PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), SQLErrText);
			return (PBBoolean)false;
		}
		return (PBBoolean)true;
	}

	/// <summary>
	/// Disconnects this transaction object. A nonzero SQLCode afterwards is shown to the user and
	/// gives false.
	/// </summary>
	[PBFunctionAttribute("uf_disconnect", new string[]
	{
	}, PBModifier.Unknown, PBFunctionType.Subroutine)]
	public virtual PBBoolean uf_disconnect()
	{
		PBSQL.Stop(PBSession.CurrentSession.rtthis, this);
		if ((bool)(SQLCode != (PBLong)new PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), SQLErrText);
			return (PBBoolean)false;
		}
		return (PBBoolean)true;
	}

	/// <summary>
	/// Connects through ODBC to the named data source and returns true only when the connect leaves
	/// SQLCode at zero.
	/// </summary>
	[PBFunctionAttribute("uf_connect", new string[]
	{
		"string" ,
	}, PBModifier.Unknown, PBFunctionType.Subroutine)]
	public virtual PBBoolean uf_connect(PBString as_dsn_name)
	{
		// A null DSN becomes an empty string, so that Trim and the emptiness test below work on a
		// real value.
		if ((bool)PBSystemFunctions.IsNull(as_dsn_name))
		{
			as_dsn_name = new PBString("");
		}
		as_dsn_name = PBSystemFunctions.Trim(as_dsn_name);
		// A blank DSN returns false before any connection property is set and without a message
		// box, so this false comes with no SQLErrText.
		if ((bool)(as_dsn_name == new PBString("")))
		{
			return (PBBoolean)false;
		}
		DBMS = (PBString)"ODBC";
		// The trimmed name goes inside the quoted ConnectString. For example, " sales " becomes
		// "sales", giving ConnectString='DSN=sales'.
		DBParm = (PBString)"ConnectString='DSN=" + as_dsn_name + "'";
		Lock = (PBString)"RC";
		// Connects using the DBMS, DBParm and Lock values set just above, and passes the
		// application's FreeDBLibraries flag through to the start call.
		PBSQL.Start(PBSession.CurrentSession.rtthis, this, (bool)c__imdesktop.GetCurrentApplication().FreeDBLibraries);
		if ((bool)(SQLCode != (PBLong)new PBInt(0)))
		{
			Sybase.PowerBuilder.Win.PBSystemFunctions.MessageBox(new PBString("SQL error"), SQLErrText);
			return (PBBoolean)false;
		}
		return (PBBoolean)true;
	}

	/// <summary>
	/// Runs base creation first, then fires constructor, so handlers see an object the base class
	/// has already set up.
	/// </summary>
	[PBEventAttribute("create")]
	public override void create()
	{
		base.create();
		this.TriggerEvent("constructor");
	}

	/// <summary>
	/// Fires destructor before base teardown, the reverse of create, so handlers still run on a
	/// live object.
	/// </summary>
	[PBEventAttribute("destroy")]
	public override void destroy()
	{
		this.TriggerEvent("destructor");
		base.destroy();
	}
	#endregion


	/// <summary>
	/// Runs _init after the base constructor. The PBAny conversion below also builds its instances
	/// through here.
	/// </summary>
	public c__uo_trans_database() : base()
	{
		_init();
	}

	/// <summary>
	/// Converts a PBAny to this type. An unbounded any-array fills a new instance; any other value
	/// is cast directly.
	/// </summary>
	public static explicit operator c__uo_trans_database(PBAny v)
	{
		if (v.Value is PBUnboundedAnyArray)
		{
			PBUnboundedAnyArray ary = (PBUnboundedAnyArray)(v).Value;
			c__uo_trans_database ret = new c__uo_trans_database();
			// A positive result from FromUnboundedAnyArray means the instance was filled.
			// Otherwise null is returned rather than a partly filled object.
			if (ret.FromUnboundedAnyArray(ary) > 0)
			{
				return ret;
			}
			else
			{
				return null;
			}
		}
		// The held value is cast as it is, so it must already be this type or null.
		return (c__uo_trans_database)v.Value;
	}


}
