/*
 * Declares the st_param structure that windows exchange as an open parameter, together with the
 * conversions the runtime needs for it. These are Clone, building the structure from a PBAny that
 * holds either a 15-element array or the structure itself, flattening it back into an array, and
 * an interop struct with sequential layout. Array positions 1 to 15 follow the field declaration
 * order in both directions, so the unpacking, packing and interop field orders must change
 * together.
 */
using System;
using System.Runtime.InteropServices;
using Sybase.PowerBuilder;

[PBGroup("st_param", PBGroupType.Structure, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\imdesktop.pbl", null)]
public class c__st_param : PBStructure
{
	/// <summary>
	/// Set by gf_view_transaction_report to the transaction id.
	/// </summary>
	public PBString list_id = PBString.DefaultValue;

	public PBString unit = PBString.DefaultValue;

	/// <summary>
	/// Set by gf_view_transaction_report to the transaction type with its spaces removed.
	/// </summary>
	public PBString mode = PBString.DefaultValue;

	public PBLong location_id_source = PBLong.DefaultValue;

	public PBLong location_id = PBLong.DefaultValue;

	public PBString location_ids = PBString.DefaultValue;

	public PBString title = PBString.DefaultValue;

	public PBString adjustment_ids = PBString.DefaultValue;

	public PBDate begin_date = PBDate.DefaultValue;

	/// <summary>
	/// Untyped value, and the only field the interop conversions do not carry.
	/// </summary>
	public PBAny ds_param = PBAny.DefaultValue;

	public PBString user_name = PBString.DefaultValue;

	public PBString refnumber = PBString.DefaultValue;

	public PBString qb_location_id = PBString.DefaultValue;

	public PBDate end_date = PBDate.DefaultValue;

	public PBString locator_id = PBString.DefaultValue;

	/// <summary>
	/// Starts from base.Clone and then assigns each of the 15 fields onto the copy, so any field
	/// added to the structure must be added here as well.
	/// </summary>
	public override object Clone()
	{
		c__st_param clone = (c__st_param)base.Clone();
		clone.list_id = this.list_id;
		clone.unit = this.unit;
		clone.mode = this.mode;
		clone.location_id_source = this.location_id_source;
		clone.location_id = this.location_id;
		clone.location_ids = this.location_ids;
		clone.title = this.title;
		clone.adjustment_ids = this.adjustment_ids;
		clone.begin_date = this.begin_date;
		clone.ds_param = this.ds_param;
		clone.user_name = this.user_name;
		clone.refnumber = this.refnumber;
		clone.qb_location_id = this.qb_location_id;
		clone.end_date = this.end_date;
		clone.locator_id = this.locator_id;
		return clone;
	}
	/// <summary>
	/// Indexes are 1-based: a[1] is list_id and a[15] is locator_id, so the array must hold at
	/// least 15 values in declaration order. Any other value is cast directly to the structure.
	/// </summary>
	public static explicit operator c__st_param(PBAny v)
	{
		if (v.Value is PBUnboundedArray)
		{
			PBUnboundedArray a = (PBUnboundedArray)(PBArray)v;
			c__st_param val = new c__st_param();
			val.list_id = (PBString)(PBAny)a[1];
			val.unit = (PBString)(PBAny)a[2];
			val.mode = (PBString)(PBAny)a[3];
			val.location_id_source = (PBLong)(PBAny)a[4];
			val.location_id = (PBLong)(PBAny)a[5];
			val.location_ids = (PBString)(PBAny)a[6];
			val.title = (PBString)(PBAny)a[7];
			val.adjustment_ids = (PBString)(PBAny)a[8];
			val.begin_date = (PBDate)(PBAny)a[9];
			val.ds_param = (PBAny)(PBAny)a[10];
			val.user_name = (PBString)(PBAny)a[11];
			val.refnumber = (PBString)(PBAny)a[12];
			val.qb_location_id = (PBString)(PBAny)a[13];
			val.end_date = (PBDate)(PBAny)a[14];
			val.locator_id = (PBString)(PBAny)a[15];
			return val;
		}
		else
		{
			return (c__st_param)v.Value;
		}
	}
	/// <summary>
	/// Adds the fields in the same order that the PBAny conversion reads them back, so packing and
	/// then unpacking yields the same 15 values.
	/// </summary>
	public override PBUnboundedAnyArray ToUnboundedAnyArray()
	{
		PBUnboundedAnyArray __pbArray = new PBUnboundedAnyArray();
		__pbArray.Add(new PBAny(this.list_id));
		__pbArray.Add(new PBAny(this.unit));
		__pbArray.Add(new PBAny(this.mode));
		__pbArray.Add(new PBAny(this.location_id_source));
		__pbArray.Add(new PBAny(this.location_id));
		__pbArray.Add(new PBAny(this.location_ids));
		__pbArray.Add(new PBAny(this.title));
		__pbArray.Add(new PBAny(this.adjustment_ids));
		__pbArray.Add(new PBAny(this.begin_date));
		__pbArray.Add(new PBAny((IPBValue)this.ds_param));
		__pbArray.Add(new PBAny(this.user_name));
		__pbArray.Add(new PBAny(this.refnumber));
		__pbArray.Add(new PBAny(this.qb_location_id));
		__pbArray.Add(new PBAny(this.end_date));
		__pbArray.Add(new PBAny(this.locator_id));
		return __pbArray;
	}
}
/// <summary>
/// Flat interop copy of the structure, packed with no padding. Fields keep the structure's order,
/// with PBLong as int, PBDate as DateTime and ds_param as int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_param_ansi
{
	public string list_id;

	public string unit;

	public string mode;

	public int location_id_source;

	public int location_id;

	public string location_ids;

	public string title;

	public string adjustment_ids;

	public DateTime begin_date;

	public int ds_param;

	public string user_name;

	public string refnumber;

	public string qb_location_id;

	public DateTime end_date;

	public string locator_id;

	/// <summary>
	/// Converts field by field; ds_param is not assigned and stays 0.
	/// </summary>
	public static implicit operator c__st_param_ansi(c__st_param other)
	{
		return new c__st_param_ansi()
		{
			list_id = (string)other.list_id, unit = (string)other.unit, mode = (string)other.mode, location_id_source = (int)other.location_id_source, location_id = (int)other.location_id, location_ids = (string)other.location_ids, title = (string)other.title, adjustment_ids = (string)other.adjustment_ids, begin_date = (DateTime)other.begin_date, user_name = (string)other.user_name, refnumber = (string)other.refnumber, qb_location_id = (string)other.qb_location_id, end_date = (DateTime)other.end_date, locator_id = (string)other.locator_id
		};
	}
	/// <summary>
	/// Reverse conversion; ds_param is not assigned and keeps its default value.
	/// </summary>
	public static implicit operator c__st_param(c__st_param_ansi other)
	{
		c__st_param val = new c__st_param();
		val.list_id = (PBString)other.list_id;
		val.unit = (PBString)other.unit;
		val.mode = (PBString)other.mode;
		val.location_id_source = (PBLong)other.location_id_source;
		val.location_id = (PBLong)other.location_id;
		val.location_ids = (PBString)other.location_ids;
		val.title = (PBString)other.title;
		val.adjustment_ids = (PBString)other.adjustment_ids;
		val.begin_date = (PBDate)other.begin_date;
		val.user_name = (PBString)other.user_name;
		val.refnumber = (PBString)other.refnumber;
		val.qb_location_id = (PBString)other.qb_location_id;
		val.end_date = (PBDate)other.end_date;
		val.locator_id = (PBString)other.locator_id;
		return val;
	}
}
