// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the value types.
// Every value carries PowerBuilder's null: an operation with a null operand gives null, a null
// condition counts as false, comparisons give a PBBoolean that may be null. default(PBxxx) is the
// PowerBuilder initial value ("", 0, false, 1900-01-01), never null.
using System;
using System.Globalization;

namespace Sybase.PowerBuilder
{
    /// <summary>What the runtime needs from any PowerBuilder value held in an IPBValue slot.</summary>
    public interface IPBValue
    {
        bool IsNull { get; }
        /// <summary>The CLR value (string, short, int, decimal, double, DateTime, bool, byte[]) or null.</summary>
        object ToClr();
    }

    /// <summary>A PowerBuilder value of unknown static type, only used as a cast step towards PBAny.</summary>
    public struct PBValue
    {
        internal object v;
        public static implicit operator PBValue(PBString x) => new PBValue { v = x };
        public static implicit operator PBValue(PBLong x) => new PBValue { v = x };
        public static implicit operator PBValue(PBDouble x) => new PBValue { v = x };
    }

    public struct PBString : IPBValue, IEquatable<PBString>
    {
        string s; bool n;
        public PBString(string value) { s = value ?? ""; n = value == null; }
        public PBString(PBString value) { this = value; }
        public static PBString DefaultValue => new PBString("");
        public static PBString NullValue => new PBString((string)null);
        public string Value => n ? null : (s ?? "");
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => Value;
        public void SetNull() { s = null; n = true; }
        public override string ToString() => Value ?? "";
        public bool Equals(PBString o) => n == o.n && (n || Value == o.Value);
        public override bool Equals(object o) => o is PBString p && Equals(p);
        public override int GetHashCode() => n ? 0 : Value.GetHashCode();

        public static implicit operator PBString(string x) => new PBString(x);
        public static implicit operator string(PBString x) => x.Value;

        public static PBString operator +(PBString a, PBString b) => a.n || b.n ? NullValue : new PBString(a.Value + b.Value);
        public static PBString operator +(PBString a, string b) => a + new PBString(b);
        public static PBString operator +(string a, PBString b) => new PBString(a) + b;
        public static PBBoolean operator ==(PBString a, PBString b) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(string.CompareOrdinal(a.Value, b.Value) == 0);
        public static PBBoolean operator !=(PBString a, PBString b) => !(a == b);
        public static PBBoolean operator ==(PBString a, string b) => a == new PBString(b);
        public static PBBoolean operator !=(PBString a, string b) => !(a == new PBString(b));
        public static PBBoolean operator ==(string a, PBString b) => new PBString(a) == b;
        public static PBBoolean operator !=(string a, PBString b) => !(new PBString(a) == b);
        public static PBBoolean operator <(PBString a, PBString b) => Cmp(a, b, c => c < 0);
        public static PBBoolean operator >(PBString a, PBString b) => Cmp(a, b, c => c > 0);
        public static PBBoolean operator <=(PBString a, PBString b) => Cmp(a, b, c => c <= 0);
        public static PBBoolean operator >=(PBString a, PBString b) => Cmp(a, b, c => c >= 0);
        static PBBoolean Cmp(PBString a, PBString b, Func<int, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(string.CompareOrdinal(a.Value, b.Value)));
    }

    public struct PBChar : IPBValue
    {
        char c; bool n;
        public PBChar(char value) { c = value; n = false; }
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : c.ToString();
        public override string ToString() => c.ToString();
    }

    public struct PBBoolean : IPBValue, IEquatable<PBBoolean>
    {
        bool b; bool n;
        public PBBoolean(bool value) { b = value; n = false; }
        public PBBoolean(PBBoolean value) { this = value; }
        public static PBBoolean True => new PBBoolean(true);
        public static PBBoolean False => new PBBoolean(false);
        public static PBBoolean DefaultValue => new PBBoolean(false);
        public static PBBoolean NullValue => new PBBoolean { n = true };
        public bool Value => !n && b;
        public bool BooleanValue => !n && b;
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : b;
        public void SetNull() { b = false; n = true; }
        public override string ToString() => n ? "" : (b ? "true" : "false");
        public bool Equals(PBBoolean o) => n == o.n && (n || b == o.b);
        public override bool Equals(object o) => o is PBBoolean p && Equals(p);
        public override int GetHashCode() => n ? 2 : (b ? 1 : 0);

        public static implicit operator PBBoolean(bool x) => new PBBoolean(x);
        /// <summary>A null condition is not true.</summary>
        public static implicit operator bool(PBBoolean x) => !x.n && x.b;
        public static bool operator true(PBBoolean x) => !x.n && x.b;
        public static bool operator false(PBBoolean x) => !x.n && !x.b;
        public static PBBoolean operator !(PBBoolean x) => x.n ? x : new PBBoolean(!x.b);
        // Three-valued logic: false AND null is false, true OR null is true, otherwise null wins.
        public static PBBoolean operator &(PBBoolean x, PBBoolean y)
            => (!x.n && !x.b) || (!y.n && !y.b) ? False : (x.n || y.n ? NullValue : True);
        public static PBBoolean operator |(PBBoolean x, PBBoolean y)
            => (!x.n && x.b) || (!y.n && y.b) ? True : (x.n || y.n ? NullValue : False);
        public static PBBoolean operator ==(PBBoolean x, PBBoolean y) => x.n || y.n ? NullValue : new PBBoolean(x.b == y.b);
        public static PBBoolean operator !=(PBBoolean x, PBBoolean y) => x.n || y.n ? NullValue : new PBBoolean(x.b != y.b);
    }

    /// <summary>PowerBuilder integer (16 bit).</summary>
    public struct PBInt : IPBValue, IEquatable<PBInt>
    {
        internal short v; internal bool n;
        public PBInt(short value) { v = value; n = false; }
        public PBInt(int value) { v = unchecked((short)value); n = false; }
        public PBInt(long value) { v = unchecked((short)value); n = false; }
        public static PBInt DefaultValue => default;
        public static PBInt NullValue => new PBInt { n = true };
        public static PBInt One => new PBInt(1);
        public static PBInt Zero => new PBInt(0);
        public short Value => v;
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public void SetNull() { v = 0; n = true; }
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public bool Equals(PBInt o) => n == o.n && v == o.v;
        public override bool Equals(object o) => o is PBInt p && Equals(p);
        public override int GetHashCode() => v;

        public static implicit operator PBInt(short x) => new PBInt(x);
        public static implicit operator PBInt(int x) => new PBInt(x);
        public static implicit operator PBInt(PBByte x) => x.n ? NullValue : new PBInt(x.v);
        /// <summary>
        /// This cast drops the fraction (2.7 gives 2), unlike PowerBuilder, which rounds when a
        /// number with a fraction is assigned to an integer (2.7 gives 3).
        /// </summary>
        public static explicit operator PBInt(double x) => new PBInt((long)x);
        public static explicit operator PBInt(PBUInt x) => x.n ? NullValue : new PBInt(x.v);
        public static explicit operator PBInt(PBLong x) => x.n ? NullValue : new PBInt(x.v);
        public static explicit operator PBInt(PBDouble x) => x.n ? NullValue : new PBInt(PBConvert.RoundInt(x.v));
        public static explicit operator PBInt(PBDecimal x) => x.n ? NullValue : new PBInt(PBConvert.RoundInt((double)x.v));
        public static explicit operator PBInt(PBString x) => PBConvert.IsNull(x) ? NullValue : new PBInt(PBConvert.ToLong(x.Value));
        public static explicit operator short(PBInt x) => x.v;
        public static explicit operator int(PBInt x) => x.v;
        public static explicit operator long(PBInt x) => x.v;
        public static explicit operator double(PBInt x) => x.v;
        // (PBFontCharSet)(PBInt)n and the like: a font property given as its number
        public static explicit operator PBFontCharSet(PBInt x) => (PBFontCharSet)x.v;
        public static explicit operator PBFontPitch(PBInt x) => (PBFontPitch)x.v;
        public static explicit operator PBFontFamily(PBInt x) => (PBFontFamily)x.v;

        static PBInt Op(PBInt a, PBInt b, Func<int, int, int> f) => a.n || b.n ? NullValue : new PBInt(f(a.v, b.v));
        static PBBoolean Cmp(PBInt a, PBInt b, Func<int, int, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBInt operator +(PBInt a, PBInt b) => Op(a, b, (x, y) => x + y);
        public static PBInt operator -(PBInt a, PBInt b) => Op(a, b, (x, y) => x - y);
        public static PBInt operator *(PBInt a, PBInt b) => Op(a, b, (x, y) => x * y);
        /// <summary>Integer division in PowerBuilder gives the rounded quotient.</summary>
        public static PBInt operator /(PBInt a, PBInt b) => a.n || b.n ? NullValue : new PBInt(PBConvert.RoundInt(PBConvert.Divide(a.v, b.v)));
        public static PBInt operator -(PBInt a) => a.n ? a : new PBInt(-a.v);
        public static PBInt operator ++(PBInt a) => a.n ? a : new PBInt(a.v + 1);
        public static PBInt operator --(PBInt a) => a.n ? a : new PBInt(a.v - 1);
        public static PBBoolean operator ==(PBInt a, PBInt b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBInt a, PBInt b) => Cmp(a, b, (x, y) => x != y);
        public static PBBoolean operator <(PBInt a, PBInt b) => Cmp(a, b, (x, y) => x < y);
        public static PBBoolean operator >(PBInt a, PBInt b) => Cmp(a, b, (x, y) => x > y);
        public static PBBoolean operator <=(PBInt a, PBInt b) => Cmp(a, b, (x, y) => x <= y);
        public static PBBoolean operator >=(PBInt a, PBInt b) => Cmp(a, b, (x, y) => x >= y);
    }

    /// <summary>PowerBuilder unsignedinteger (16 bit).</summary>
    public struct PBUInt : IPBValue
    {
        internal ushort v; internal bool n;
        public PBUInt(ushort value) { v = value; n = false; }
        public PBUInt(int value) { v = unchecked((ushort)value); n = false; }
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : (int)v;
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public static implicit operator PBUInt(ushort x) => new PBUInt(x);
        public static implicit operator PBUInt(int x) => new PBUInt(x);
        public static explicit operator PBUInt(PBInt x) => x.n ? new PBUInt { n = true } : new PBUInt(x.v);
        public static explicit operator PBUInt(PBLong x) => x.n ? new PBUInt { n = true } : new PBUInt(x.v);
        public static explicit operator int(PBUInt x) => x.v;
    }

    public struct PBByte : IPBValue
    {
        internal byte v; internal bool n;
        public PBByte(byte value) { v = value; n = false; }
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : (int)v;
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public static explicit operator PBByte(PBDouble x) => x.n ? new PBByte { n = true } : new PBByte(unchecked((byte)PBConvert.RoundInt(x.v)));
        public static explicit operator PBByte(PBDecimal x) => x.n ? new PBByte { n = true } : new PBByte(unchecked((byte)PBConvert.RoundInt((double)x.v)));
    }

    /// <summary>PowerBuilder long (32 bit).</summary>
    public struct PBLong : IPBValue, IEquatable<PBLong>
    {
        internal int v; internal bool n;
        public PBLong(int value) { v = value; n = false; }
        public PBLong(long value) { v = unchecked((int)value); n = false; }
        public PBLong(PBLong value) { this = value; }
        public static PBLong DefaultValue => default;
        public static PBLong NullValue => new PBLong { n = true };
        public int Value => v;
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public void SetNull() { v = 0; n = true; }
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public bool Equals(PBLong o) => n == o.n && v == o.v;
        public override bool Equals(object o) => o is PBLong p && Equals(p);
        public override int GetHashCode() => v;

        public static implicit operator PBLong(int x) => new PBLong(x);
        public static implicit operator PBLong(long x) => new PBLong(x);
        public static implicit operator PBLong(PBInt x) => x.n ? NullValue : new PBLong(x.v);
        public static implicit operator PBLong(PBUInt x) => x.n ? NullValue : new PBLong(x.v);
        public static implicit operator PBLong(PBByte x) => x.n ? NullValue : new PBLong(x.v);
        public static explicit operator PBLong(PBULong x) => x.n ? NullValue : new PBLong(unchecked((int)x.v));
        public static implicit operator PBLong(PBLongLong x) => x.n ? NullValue : new PBLong(x.v);
        public static explicit operator PBLong(PBULongLong x) => x.n ? NullValue : new PBLong(unchecked((long)x.v));
        public static explicit operator PBLong(PBDouble x) => x.n ? NullValue : new PBLong(PBConvert.RoundLong(x.v));
        public static explicit operator PBLong(PBReal x) => x.n ? NullValue : new PBLong(PBConvert.RoundLong(x.v));
        public static explicit operator PBLong(PBDecimal x) => x.n ? NullValue : new PBLong(PBConvert.RoundLong((double)x.v));
        public static explicit operator PBLong(PBString x) => PBConvert.IsNull(x) ? NullValue : new PBLong(PBConvert.ToLong(x.Value));
        public static explicit operator int(PBLong x) => x.v;
        public static explicit operator long(PBLong x) => x.v;
        public static explicit operator double(PBLong x) => x.v;

        static PBLong Op(PBLong a, PBLong b, Func<long, long, long> f) => a.n || b.n ? NullValue : new PBLong(f(a.v, b.v));
        static PBBoolean Cmp(PBLong a, PBLong b, Func<int, int, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBLong operator +(PBLong a, PBLong b) => Op(a, b, (x, y) => x + y);
        public static PBLong operator -(PBLong a, PBLong b) => Op(a, b, (x, y) => x - y);
        public static PBLong operator *(PBLong a, PBLong b) => Op(a, b, (x, y) => x * y);
        public static PBLong operator /(PBLong a, PBLong b) => a.n || b.n ? NullValue : new PBLong(PBConvert.RoundLong(PBConvert.Divide(a.v, b.v)));
        public static PBLong operator -(PBLong a) => a.n ? a : new PBLong(-(long)a.v);
        public static PBLong operator ++(PBLong a) => a.n ? a : new PBLong((long)a.v + 1);
        public static PBLong operator --(PBLong a) => a.n ? a : new PBLong((long)a.v - 1);
        public static PBBoolean operator ==(PBLong a, PBLong b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBLong a, PBLong b) => Cmp(a, b, (x, y) => x != y);
        public static PBBoolean operator <(PBLong a, PBLong b) => Cmp(a, b, (x, y) => x < y);
        public static PBBoolean operator >(PBLong a, PBLong b) => Cmp(a, b, (x, y) => x > y);
        public static PBBoolean operator <=(PBLong a, PBLong b) => Cmp(a, b, (x, y) => x <= y);
        public static PBBoolean operator >=(PBLong a, PBLong b) => Cmp(a, b, (x, y) => x >= y);
    }

    /// <summary>PowerBuilder unsignedlong (32 bit).</summary>
    public struct PBULong : IPBValue
    {
        internal uint v; internal bool n;
        public PBULong(uint value) { v = value; n = false; }
        public PBULong(int value) { v = unchecked((uint)value); n = false; }
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : (long)v;
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public override bool Equals(object o) => o is PBULong p && p.n == n && p.v == v;
        public override int GetHashCode() => (int)v;
        public static implicit operator PBULong(uint x) => new PBULong(x);
        public static implicit operator PBULong(int x) => new PBULong(x);
        public static implicit operator PBULong(PBInt x) => x.n ? new PBULong { n = true } : new PBULong(x.v);
        public static implicit operator PBULong(PBUInt x) => x.n ? new PBULong { n = true } : new PBULong((uint)x.v);
        public static explicit operator PBULong(PBLong x) => x.n ? new PBULong { n = true } : new PBULong(x.v);
        public static explicit operator PBULong(PBDecimal x) => x.n ? new PBULong { n = true } : new PBULong(unchecked((uint)PBConvert.RoundLong((double)x.v)));
        public static explicit operator uint(PBULong x) => x.v;
        public static explicit operator long(PBULong x) => x.v;
        static PBBoolean Cmp(PBULong a, PBULong b, Func<uint, uint, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBBoolean operator ==(PBULong a, PBULong b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBULong a, PBULong b) => Cmp(a, b, (x, y) => x != y);
    }

    /// <summary>PowerBuilder longlong (64 bit).</summary>
    public struct PBLongLong : IPBValue
    {
        internal long v; internal bool n;
        public PBLongLong(long value) { v = value; n = false; }
        public static PBLongLong NullValue => new PBLongLong { n = true };
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>PowerBuilder unsigned longlong (64 bit).</summary>
    public struct PBULongLong : IPBValue
    {
        internal ulong v; internal bool n;
        public PBULongLong(ulong value) { v = value; n = false; }
        public PBULongLong(uint value) { v = value; n = false; }
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : (decimal)v;
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>PowerBuilder real (single precision).</summary>
    public struct PBReal : IPBValue
    {
        internal float v; internal bool n;
        public PBReal(float value) { v = value; n = false; }
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : (double)v;
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public static explicit operator PBReal(PBLong x) => x.n ? new PBReal { n = true } : new PBReal(x.v);
        public static explicit operator PBReal(PBDouble x) => x.n ? new PBReal { n = true } : new PBReal((float)x.v);
        public static explicit operator PBReal(PBDecimal x) => x.n ? new PBReal { n = true } : new PBReal((float)x.v);
        public static explicit operator float(PBReal x) => x.v;
    }

    public struct PBDouble : IPBValue, IEquatable<PBDouble>
    {
        internal double v; internal bool n;
        public PBDouble(double value) { v = value; n = false; }
        public PBDouble(int value) { v = value; n = false; }
        public static PBDouble DefaultValue => default;
        public static PBDouble NullValue => new PBDouble { n = true };
        public double Value => v;
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public void SetNull() { v = 0; n = true; }
        public override string ToString() => n ? "" : v.ToString("R", CultureInfo.InvariantCulture);
        public bool Equals(PBDouble o) => n == o.n && v.Equals(o.v);
        public override bool Equals(object o) => o is PBDouble p && Equals(p);
        public override int GetHashCode() => v.GetHashCode();

        public static implicit operator PBDouble(int x) => new PBDouble(x);
        public static implicit operator PBDouble(long x) => new PBDouble(x);
        public static implicit operator PBDouble(double x) => new PBDouble(x);
        public static implicit operator PBDouble(decimal x) => new PBDouble((double)x);
        public static implicit operator PBDouble(PBInt x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBUInt x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBByte x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBLong x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBULong x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBLongLong x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBULongLong x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBReal x) => x.n ? NullValue : new PBDouble(x.v);
        public static implicit operator PBDouble(PBDecimal x) => x.n ? NullValue : new PBDouble((double)x.v);
        public static explicit operator double(PBDouble x) => x.v;

        static PBDouble Op(PBDouble a, PBDouble b, Func<double, double, double> f) => a.n || b.n ? NullValue : new PBDouble(f(a.v, b.v));
        static PBBoolean Cmp(PBDouble a, PBDouble b, Func<double, double, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBDouble operator +(PBDouble a, PBDouble b) => Op(a, b, (x, y) => x + y);
        public static PBDouble operator -(PBDouble a, PBDouble b) => Op(a, b, (x, y) => x - y);
        public static PBDouble operator *(PBDouble a, PBDouble b) => Op(a, b, (x, y) => x * y);
        public static PBDouble operator /(PBDouble a, PBDouble b) => Op(a, b, PBConvert.Divide);
        public static PBDouble operator -(PBDouble a) => a.n ? a : new PBDouble(-a.v);
        public static PBBoolean operator ==(PBDouble a, PBDouble b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBDouble a, PBDouble b) => Cmp(a, b, (x, y) => x != y);
        public static PBBoolean operator <(PBDouble a, PBDouble b) => Cmp(a, b, (x, y) => x < y);
        public static PBBoolean operator >(PBDouble a, PBDouble b) => Cmp(a, b, (x, y) => x > y);
        public static PBBoolean operator <=(PBDouble a, PBDouble b) => Cmp(a, b, (x, y) => x <= y);
        public static PBBoolean operator >=(PBDouble a, PBDouble b) => Cmp(a, b, (x, y) => x >= y);
    }

    public struct PBDecimal : IPBValue, IEquatable<PBDecimal>
    {
        internal decimal v; internal bool n;
        public PBDecimal(decimal value) { v = value; n = false; }
        /// <summary>A value with the given number of decimal places (the scale of the declaration).</summary>
        public PBDecimal(decimal value, int scale) { v = Math.Round(value, Math.Max(0, Math.Min(28, scale)), MidpointRounding.AwayFromZero); n = false; }
        public PBDecimal(double value) { v = (decimal)value; n = false; }
        public PBDecimal(long value) { v = value; n = false; }
        public static PBDecimal DefaultValue => default;
        public static PBDecimal NullValue => new PBDecimal { n = true };
        public decimal? Value => n ? (decimal?)null : v;
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public void SetNull() { v = 0; n = true; }
        public void AssignFrom(PBDecimal x) { this = x; }
        /// <summary>This value at the given scale; a negative scale keeps it as it is.</summary>
        public PBDecimal ToPBDecimal(int scale) => n || scale < 0 ? this : new PBDecimal(v, scale);
        public override string ToString() => n ? "" : v.ToString(CultureInfo.InvariantCulture);
        public bool Equals(PBDecimal o) => n == o.n && v == o.v;
        public override bool Equals(object o) => o is PBDecimal p && Equals(p);
        public override int GetHashCode() => v.GetHashCode();

        public static implicit operator PBDecimal(decimal x) => new PBDecimal(x);
        public static implicit operator PBDecimal(int x) => new PBDecimal(x);
        public static implicit operator PBDecimal(long x) => new PBDecimal(x);
        public static implicit operator PBDecimal(PBInt x) => x.n ? NullValue : new PBDecimal(x.v);
        public static implicit operator PBDecimal(PBUInt x) => x.n ? NullValue : new PBDecimal(x.v);
        public static implicit operator PBDecimal(PBByte x) => x.n ? NullValue : new PBDecimal(x.v);
        public static implicit operator PBDecimal(PBLong x) => x.n ? NullValue : new PBDecimal(x.v);
        public static implicit operator PBDecimal(PBULong x) => x.n ? NullValue : new PBDecimal(x.v);
        public static implicit operator PBDecimal(PBLongLong x) => x.n ? NullValue : new PBDecimal(x.v);
        public static implicit operator PBDecimal(PBULongLong x) => x.n ? NullValue : new PBDecimal((decimal)x.v);
        public static explicit operator PBDecimal(double x) => new PBDecimal((decimal)x);
        public static explicit operator PBDecimal(PBDouble x) => x.n ? NullValue : new PBDecimal((decimal)x.v);
        public static explicit operator PBDecimal(PBReal x) => x.n ? NullValue : new PBDecimal((decimal)x.v);
        public static explicit operator decimal(PBDecimal x) => x.v;
        public static explicit operator double(PBDecimal x) => (double)x.v;

        static PBDecimal Op(PBDecimal a, PBDecimal b, Func<decimal, decimal, decimal> f) => a.n || b.n ? NullValue : new PBDecimal(f(a.v, b.v));
        static PBBoolean Cmp(PBDecimal a, PBDecimal b, Func<decimal, decimal, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBDecimal operator +(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => x + y);
        public static PBDecimal operator -(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => x - y);
        public static PBDecimal operator *(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => x * y);
        public static PBDecimal operator /(PBDecimal a, PBDecimal b) => Op(a, b, (x, y) => x / y);
        public static PBDecimal operator -(PBDecimal a) => a.n ? a : new PBDecimal(-a.v);
        public static PBBoolean operator ==(PBDecimal a, PBDecimal b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBDecimal a, PBDecimal b) => Cmp(a, b, (x, y) => x != y);
        public static PBBoolean operator <(PBDecimal a, PBDecimal b) => Cmp(a, b, (x, y) => x < y);
        public static PBBoolean operator >(PBDecimal a, PBDecimal b) => Cmp(a, b, (x, y) => x > y);
        public static PBBoolean operator <=(PBDecimal a, PBDecimal b) => Cmp(a, b, (x, y) => x <= y);
        public static PBBoolean operator >=(PBDecimal a, PBDecimal b) => Cmp(a, b, (x, y) => x >= y);
    }

    public struct PBDate : IPBValue, IEquatable<PBDate>
    {
        internal static readonly DateTime Initial = new DateTime(1900, 1, 1);
        DateTime d; bool set; internal bool n;
        public PBDate(DateTime value) { d = value.Date; set = true; n = false; }
        public PBDate(int year, int month, int day) : this(new DateTime(year, month, day)) { }
        /// <summary>A date that also keeps a time of day (Today() does, for String with time codes).</summary>
        internal static PBDate WithTime(DateTime t) => new PBDate { d = t, set = true };
        internal DateTime full => set ? d : Initial;
        internal DateTime v => full.Date;
        public static PBDate DefaultValue => default;
        public static PBDate NullValue => new PBDate { n = true };
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public void SetNull() { n = true; }
        public override string ToString() => n ? "" : PBSystemFunctions.String(this);
        public bool Equals(PBDate o) => n == o.n && v == o.v;
        public override bool Equals(object o) => o is PBDate p && Equals(p);
        public override int GetHashCode() => v.GetHashCode();
        public static explicit operator PBDate(DateTime x) => new PBDate(x);
        public static explicit operator DateTime(PBDate x) => x.v;
        static PBBoolean Cmp(PBDate a, PBDate b, Func<DateTime, DateTime, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBBoolean operator ==(PBDate a, PBDate b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBDate a, PBDate b) => Cmp(a, b, (x, y) => x != y);
        public static PBBoolean operator <(PBDate a, PBDate b) => Cmp(a, b, (x, y) => x < y);
        public static PBBoolean operator >(PBDate a, PBDate b) => Cmp(a, b, (x, y) => x > y);
        public static PBBoolean operator <=(PBDate a, PBDate b) => Cmp(a, b, (x, y) => x <= y);
        public static PBBoolean operator >=(PBDate a, PBDate b) => Cmp(a, b, (x, y) => x >= y);
    }

    public struct PBTime : IPBValue
    {
        internal TimeSpan v; internal bool n;
        public PBTime(TimeSpan value) { v = new TimeSpan(value.Ticks % TimeSpan.TicksPerDay); n = false; }
        public PBTime(int hour, int minute, int second) : this(new TimeSpan(hour, minute, second)) { }
        public static PBTime NullValue => new PBTime { n = true };
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : DateTime.MinValue.Add(v);
        public override string ToString() => n ? "" : PBSystemFunctions.String(this);
    }

    public struct PBDateTime : IPBValue, IEquatable<PBDateTime>
    {
        DateTime d; bool set; internal bool n;
        public PBDateTime(DateTime value) { d = value; set = true; n = false; }
        public PBDateTime(PBDate date, PBTime time) { d = date.v.Add(time.v); set = true; n = date.n || time.n; }
        internal DateTime v => set ? d : PBDate.Initial;
        public static PBDateTime NullValue => new PBDateTime { n = true };
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? (object)null : v;
        public void SetNull() { n = true; }
        public override string ToString() => n ? "" : PBSystemFunctions.String(this);
        public bool Equals(PBDateTime o) => n == o.n && v == o.v;
        public override bool Equals(object o) => o is PBDateTime p && Equals(p);
        public override int GetHashCode() => v.GetHashCode();
        public static explicit operator PBDateTime(DateTime x) => new PBDateTime(x);
        public static explicit operator DateTime(PBDateTime x) => x.v;
        static PBBoolean Cmp(PBDateTime a, PBDateTime b, Func<DateTime, DateTime, bool> f) => a.n || b.n ? PBBoolean.NullValue : new PBBoolean(f(a.v, b.v));
        public static PBBoolean operator ==(PBDateTime a, PBDateTime b) => Cmp(a, b, (x, y) => x == y);
        public static PBBoolean operator !=(PBDateTime a, PBDateTime b) => Cmp(a, b, (x, y) => x != y);
        public static PBBoolean operator <(PBDateTime a, PBDateTime b) => Cmp(a, b, (x, y) => x < y);
        public static PBBoolean operator >(PBDateTime a, PBDateTime b) => Cmp(a, b, (x, y) => x > y);
    }

    public struct PBBlob : IPBValue
    {
        byte[] b; bool n;
        public PBBlob(byte[] value) { b = value; n = value == null; }
        public static PBBlob DefaultValue => default;
        public static PBBlob NullValue => new PBBlob(null);
        internal byte[] Bytes => b ?? new byte[0];
        bool IPBValue.IsNull => n;
        object IPBValue.ToClr() => n ? null : Bytes;
        public void SetNull() { b = null; n = true; }
        public void AssignFrom(PBBlob x) { this = x; }
        /// <summary>This blob cut to the given length; a negative length keeps it whole.</summary>
        public PBBlob ToPBBlob(long length)
        {
            if (n || length < 0 || length >= Bytes.Length) return this;
            byte[] r = new byte[length]; Array.Copy(Bytes, r, length); return new PBBlob(r);
        }
    }

    /// <summary>PowerBuilder any: holds a boxed PowerBuilder value, an object or an array.</summary>
    public struct PBAny : IPBValue
    {
        object o;
        public PBAny(object value) { o = value is PBAny a ? a.o : value is string s ? new PBString(s) : value is DBNull ? null : value; }
        public PBAny(PBString value) { o = value; }
        public PBAny(PBInt value) { o = value; }
        public PBAny(PBLong value) { o = value; }
        public PBAny(PBBoolean value) { o = value; }
        public PBAny(PBDate value) { o = value; }
        public static PBAny DefaultValue => default;
        /// <summary>The held value: a boxed PowerBuilder value, an object, an array or null (dynamic: the
        /// generated code reaches late-bound members through it).</summary>
        public dynamic Value => o;
        internal object Obj => o;
        public bool IsNull => o == null || (o is IPBValue p && p.IsNull);
        object IPBValue.ToClr() => o is IPBValue p ? p.ToClr() : o;
        public PBDecimal ToPBDecimal(int scale) => ((PBDecimal)this).ToPBDecimal(scale);
        public override string ToString() => o?.ToString() ?? "";
        public override bool Equals(object x) => x is PBAny a && Equals(a.o, o);
        public override int GetHashCode() => o?.GetHashCode() ?? 0;

        public static implicit operator PBAny(string x) => new PBAny(new PBString(x));
        public static implicit operator PBAny(bool x) => new PBAny(new PBBoolean(x));
        public static implicit operator PBAny(int x) => new PBAny(new PBLong(x));
        public static implicit operator PBAny(long x) => new PBAny((object)new PBDecimal(x));
        public static implicit operator PBAny(decimal x) => new PBAny((object)new PBDecimal(x));
        public static implicit operator PBAny(decimal? x) => new PBAny((object)(x.HasValue ? new PBDecimal(x.Value) : PBDecimal.NullValue));
        public static implicit operator PBAny(double x) => new PBAny((object)new PBDouble(x));
        public static implicit operator PBAny(PBString x) => new PBAny(x);
        public static implicit operator PBAny(PBBoolean x) => new PBAny(x);
        public static implicit operator PBAny(PBInt x) => new PBAny(x);
        public static implicit operator PBAny(PBUInt x) => new PBAny((object)x);
        public static implicit operator PBAny(PBLong x) => new PBAny(x);
        public static implicit operator PBAny(PBULong x) => new PBAny((object)x);
        public static implicit operator PBAny(PBDouble x) => new PBAny((object)x);
        public static implicit operator PBAny(PBDecimal x) => new PBAny((object)x);
        public static implicit operator PBAny(PBDate x) => new PBAny(x);
        public static implicit operator PBAny(PBDateTime x) => new PBAny((object)x);
        public static implicit operator PBAny(PBTime x) => new PBAny((object)x);
        public static implicit operator PBAny(PBBlob x) => new PBAny((object)x);
        public static implicit operator PBAny(PBValue x) => new PBAny(x.v);
        public static implicit operator PBAny(PBArray x) => new PBAny((object)x);
        public static implicit operator PBAny(PBPowerObject x) => new PBAny((object)x);
        public static explicit operator PBString(PBAny x) => (PBString)PBConvert.To(x.o, typeof(PBString));
        public static explicit operator PBBoolean(PBAny x) => (PBBoolean)PBConvert.To(x.o, typeof(PBBoolean));
        public static explicit operator PBInt(PBAny x) => (PBInt)PBConvert.To(x.o, typeof(PBInt));
        public static explicit operator PBLong(PBAny x) => (PBLong)PBConvert.To(x.o, typeof(PBLong));
        public static explicit operator PBDouble(PBAny x) => (PBDouble)PBConvert.To(x.o, typeof(PBDouble));
        public static explicit operator PBDecimal(PBAny x) => (PBDecimal)PBConvert.To(x.o, typeof(PBDecimal));
        public static explicit operator PBDate(PBAny x) => (PBDate)PBConvert.To(x.o, typeof(PBDate));
        public static explicit operator PBDateTime(PBAny x) => (PBDateTime)PBConvert.To(x.o, typeof(PBDateTime));
        public static explicit operator PBBlob(PBAny x) => (PBBlob)PBConvert.To(x.o, typeof(PBBlob));
        public static explicit operator PBArray(PBAny x) => (PBArray)x.o;
        public static explicit operator PBPowerObject(PBAny x) => (PBPowerObject)x.o;

        // Arithmetic on any: strings concatenate, numbers compute in decimal.
        public static PBAny operator +(PBAny a, PBAny b)
        {
            if (a.IsNull || b.IsNull) return default;
            if (a.o is PBString || b.o is PBString) return new PBAny(new PBString(a.ToString() + b.ToString()));
            return new PBAny((object)new PBDecimal(PBConvert.ToDecimal(a.o) + PBConvert.ToDecimal(b.o)));
        }
        public static PBAny operator -(PBAny a, PBAny b) => a.IsNull || b.IsNull ? default : new PBAny((object)new PBDecimal(PBConvert.ToDecimal(a.o) - PBConvert.ToDecimal(b.o)));
        public static PBAny operator /(PBAny a, PBAny b) => a.IsNull || b.IsNull ? default : new PBAny((object)new PBDecimal(PBConvert.ToDecimal(a.o) / PBConvert.ToDecimal(b.o)));
        public static PBBoolean operator ==(PBAny a, PBAny b) => a.IsNull || b.IsNull ? PBBoolean.NullValue : new PBBoolean(PBConvert.Compare(a.o, b.o) == 0);
        public static PBBoolean operator !=(PBAny a, PBAny b) => !(a == b);
        public static PBBoolean operator <(PBAny a, PBAny b) => a.IsNull || b.IsNull ? PBBoolean.NullValue : new PBBoolean(PBConvert.Compare(a.o, b.o) < 0);
        public static PBBoolean operator >(PBAny a, PBAny b) => a.IsNull || b.IsNull ? PBBoolean.NullValue : new PBBoolean(PBConvert.Compare(a.o, b.o) > 0);
    }
}
