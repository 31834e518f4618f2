/*
 * Defines a seventeen-member structure for the PowerBuilder runtime and the ways it converts
 * between forms. The main class is the runtime form. Clone copies it member by member. The
 * explicit conversion from PBAny rebuilds it either from a held instance or from a positional
 * array, and ToUnboundedAnyArray produces that array. Two sequential, byte-packed structs hold the
 * same members as plain .NET types, one with ANSI and one with Unicode string marshalling, and
 * each converts both ways with the main class. The array conversions and both structs rely on the
 * members staying in one shared order.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sybase.PowerBuilder;

[PBGroup("st_android_field", PBGroupType.PB_STRUCTURE, @"d:\galbevex\tortenia\ml\lorvira\desktop\6.9.0\reports.pbl", null)]
public class c__st_android_field : PBStructure
{
    /// <summary>
    /// Every member starts at its runtime type's DefaultValue, so a freshly constructed instance,
    /// as the conversions below create, holds defaults until each member is assigned.
    /// </summary>
    public PBString band = PBString.DefaultValue;

    public PBString name = PBString.DefaultValue;

    public PBString value = PBString.DefaultValue;

    public PBLong x = PBLong.DefaultValue;

    public PBLong y = PBLong.DefaultValue;

    public PBLong width = PBLong.DefaultValue;

    public PBLong height = PBLong.DefaultValue;

    /// <summary>
    /// The only boolean member; the marshalling structs carry it as a short, with 1 for true and 0
    /// for false.
    /// </summary>
    public PBBoolean wrap = PBBoolean.DefaultValue;

    public PBString object_type = PBString.DefaultValue;

    public PBString format = PBString.DefaultValue;

    public PBString justify = PBString.DefaultValue;

    public PBString textfont = PBString.DefaultValue;

    public PBLong textsize = PBLong.DefaultValue;

    public PBString textstyle = PBString.DefaultValue;

    public PBString textweight = PBString.DefaultValue;

    public PBLong textcolor = PBLong.DefaultValue;

    public PBString visibility = PBString.DefaultValue;

    public c__st_android_field()
    {
    }

    /// <summary>
    /// Starts from base.Clone so the copy has this runtime type, then assigns each member from this
    /// instance; a member added to the class needs its own line here as well.
    /// </summary>
    public override Object Clone()
    {
        c__st_android_field temp = (c__st_android_field) base.Clone();
        temp.band = this.band;
        temp.name = this.name;
        temp.value = this.value;
        temp.x = this.x;
        temp.y = this.y;
        temp.width = this.width;
        temp.height = this.height;
        temp.wrap = this.wrap;
        temp.object_type = this.object_type;
        temp.format = this.format;
        temp.justify = this.justify;
        temp.textfont = this.textfont;
        temp.textsize = this.textsize;
        temp.textstyle = this.textstyle;
        temp.textweight = this.textweight;
        temp.textcolor = this.textcolor;
        temp.visibility = this.visibility;
        return temp;
    }

    /// <summary>
    /// Accepts a PBAny that holds either a positional array of member values or an instance of this
    /// structure.
    /// </summary>
    public static explicit operator c__st_android_field (PBAny v)
    {
        // Array case: positions 1 to 17 are read in the same order that ToUnboundedAnyArray
        // appends members, so arr[1] becomes band and arr[17] becomes visibility, each cast to
        // that member's runtime type.
        if (v.Value is PBUnboundedArray)
        {
            PBUnboundedArray arr = (PBUnboundedArray)(PBArray)v;
            c__st_android_field temp = new c__st_android_field();
            temp.band = (PBString)(PBAny)arr[1];
            temp.name = (PBString)(PBAny)arr[2];
            temp.value = (PBString)(PBAny)arr[3];
            temp.x = (PBLong)(PBAny)arr[4];
            temp.y = (PBLong)(PBAny)arr[5];
            temp.width = (PBLong)(PBAny)arr[6];
            temp.height = (PBLong)(PBAny)arr[7];
            temp.wrap = (PBBoolean)(PBAny)arr[8];
            temp.object_type = (PBString)(PBAny)arr[9];
            temp.format = (PBString)(PBAny)arr[10];
            temp.justify = (PBString)(PBAny)arr[11];
            temp.textfont = (PBString)(PBAny)arr[12];
            temp.textsize = (PBLong)(PBAny)arr[13];
            temp.textstyle = (PBString)(PBAny)arr[14];
            temp.textweight = (PBString)(PBAny)arr[15];
            temp.textcolor = (PBLong)(PBAny)arr[16];
            temp.visibility = (PBString)(PBAny)arr[17];
            return temp;
        }
        else
        {
            // Non-array case: the held value is cast straight to this class, so it must already be
            // an instance of this structure.
            return (c__st_android_field)v.Value;
        }
    }

    /// <summary>
    /// Flattens the structure into a PBAny array in declaration order, one element per member,
    /// which the explicit conversion above reads back as positions 1 to 17; reordering either list
    /// breaks the round trip.
    /// </summary>
    public override PBUnboundedAnyArray ToUnboundedAnyArray()
    {
        // A new array on each call, so callers get a separate list of wrapped member values.
        PBUnboundedAnyArray arr = new PBUnboundedAnyArray();
        arr.Add(new PBAny(this.band));
        arr.Add(new PBAny(this.name));
        arr.Add(new PBAny(this.value));
        arr.Add(new PBAny(this.x));
        arr.Add(new PBAny(this.y));
        arr.Add(new PBAny(this.width));
        arr.Add(new PBAny(this.height));
        arr.Add(new PBAny(this.wrap));
        arr.Add(new PBAny(this.object_type));
        arr.Add(new PBAny(this.format));
        arr.Add(new PBAny(this.justify));
        arr.Add(new PBAny(this.textfont));
        arr.Add(new PBAny(this.textsize));
        arr.Add(new PBAny(this.textstyle));
        arr.Add(new PBAny(this.textweight));
        arr.Add(new PBAny(this.textcolor));
        arr.Add(new PBAny(this.visibility));
        return arr;
    }
}

/// <summary>
/// Plain .NET version of the structure for marshalling, with sequential layout and no padding
/// between fields (Pack = 1); with no CharSet given, strings marshal with the default ANSI setting.
/// Sequential layout fixes the field order, so it must match the main class and the Unicode struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct c__st_android_field_ansi
{
    public string band;

    public string name;

    public string value;

    public int x;

    public int y;

    public int width;

    public int height;

    /// <summary>
    /// Boolean carried as a short: 1 for true, 0 for false.
    /// </summary>
    public short wrap;

    public string object_type;

    public string format;

    public string justify;

    public string textfont;

    public int textsize;

    public string textstyle;

    public string textweight;

    public int textcolor;

    public string visibility;

    /// <summary>
    /// Builds the marshalling form by casting each member to its .NET type, so longs become int and
    /// strings become string.
    /// </summary>
    public static implicit operator c__st_android_field_ansi(c__st_android_field other)
    {
        c__st_android_field_ansi target = new c__st_android_field_ansi();
        target.band = (string) other.band;
        target.name = (string) other.name;
        target.value = (string) other.value;
        target.x = (int) other.x;
        target.y = (int) other.y;
        target.width = (int) other.width;
        target.height = (int) other.height;
        // Only a value equal to true gives 1; anything else gives 0.
        target.wrap = ((bool)(other.wrap == (PBBoolean)true)) ? (short)PBInt.One : (short)PBInt.Zero;
        target.object_type = (string) other.object_type;
        target.format = (string) other.format;
        target.justify = (string) other.justify;
        target.textfont = (string) other.textfont;
        target.textsize = (int) other.textsize;
        target.textstyle = (string) other.textstyle;
        target.textweight = (string) other.textweight;
        target.textcolor = (int) other.textcolor;
        target.visibility = (string) other.visibility;
        return target;
    }

    /// <summary>
    /// Builds a new runtime instance from the marshalled values, member by member.
    /// </summary>
    public static implicit operator c__st_android_field(c__st_android_field_ansi other)
    {
        c__st_android_field target = new c__st_android_field();
        target.band = (PBString)other.band;
        target.name = (PBString)other.name;
        target.value = (PBString)other.value;
        target.x = (PBLong)other.x;
        target.y = (PBLong)other.y;
        target.width = (PBLong)other.width;
        target.height = (PBLong)other.height;
        // Any nonzero short reads as true, so a 2 coming from native code becomes True and turns
        // into 1 if converted back.
        target.wrap = (other.wrap == 0) ? PBBoolean.False : PBBoolean.True;
        target.object_type = (PBString)other.object_type;
        target.format = (PBString)other.format;
        target.justify = (PBString)other.justify;
        target.textfont = (PBString)other.textfont;
        target.textsize = (PBLong)other.textsize;
        target.textstyle = (PBString)other.textstyle;
        target.textweight = (PBString)other.textweight;
        target.textcolor = (PBLong)other.textcolor;
        target.visibility = (PBString)other.visibility;
        return target;
    }
}

/// <summary>
/// Same members and conversions as the ANSI struct, but CharSet.Unicode marshals the strings as
/// UTF-16; keep the field lists of both structs identical to each other and to the main class.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
public struct c__st_android_field_unicode
{
    public string band;

    public string name;

    public string value;

    public int x;

    public int y;

    public int width;

    public int height;

    public short wrap;

    public string object_type;

    public string format;

    public string justify;

    public string textfont;

    public int textsize;

    public string textstyle;

    public string textweight;

    public int textcolor;

    public string visibility;

    /// <summary>
    /// Mirrors the ANSI conversion: each runtime member is cast to its .NET type in declaration
    /// order.
    /// </summary>
    public static implicit operator c__st_android_field_unicode(c__st_android_field other)
    {
        c__st_android_field_unicode target = new c__st_android_field_unicode();
        target.band = (string) other.band;
        target.name = (string) other.name;
        target.value = (string) other.value;
        target.x = (int) other.x;
        target.y = (int) other.y;
        target.width = (int) other.width;
        target.height = (int) other.height;
        // Same rule as the ANSI form: true becomes 1, everything else 0.
        target.wrap = ((bool)(other.wrap == (PBBoolean)true)) ? (short)PBInt.One : (short)PBInt.Zero;
        target.object_type = (string) other.object_type;
        target.format = (string) other.format;
        target.justify = (string) other.justify;
        target.textfont = (string) other.textfont;
        target.textsize = (int) other.textsize;
        target.textstyle = (string) other.textstyle;
        target.textweight = (string) other.textweight;
        target.textcolor = (int) other.textcolor;
        target.visibility = (string) other.visibility;
        return target;
    }

    /// <summary>
    /// Builds a new runtime instance from the Unicode-marshalled values.
    /// </summary>
    public static implicit operator c__st_android_field(c__st_android_field_unicode other)
    {
        c__st_android_field target = new c__st_android_field();
        target.band = (PBString)other.band;
        target.name = (PBString)other.name;
        target.value = (PBString)other.value;
        target.x = (PBLong)other.x;
        target.y = (PBLong)other.y;
        target.width = (PBLong)other.width;
        target.height = (PBLong)other.height;
        // Zero maps to False and every other value to True, matching the ANSI form.
        target.wrap = (other.wrap == 0) ? PBBoolean.False : PBBoolean.True;
        target.object_type = (PBString)other.object_type;
        target.format = (PBString)other.format;
        target.justify = (PBString)other.justify;
        target.textfont = (PBString)other.textfont;
        target.textsize = (PBLong)other.textsize;
        target.textstyle = (PBString)other.textstyle;
        target.textweight = (PBString)other.textweight;
        target.textcolor = (PBLong)other.textcolor;
        target.visibility = (PBString)other.visibility;
        return target;
    }
}
