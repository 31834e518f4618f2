// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): conversions between the
// value types, CLR values and PBAny contents, shared by the values, arrays, any and the SQL layer.
using System;
using System.Globalization;

namespace Sybase.PowerBuilder
{
    /// <summary>Conversions between the value types, CLR values and any contents.</summary>
    public static class PBConvert
    {
        /// <summary>Any value as the PowerBuilder type T (PowerBuilder's assignment conversion).</summary>
        public static T ToPBType<T>(object value) => (T)To(value, typeof(T));

        internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static bool IsNull(object o) => o == null || (o is IPBValue p && p.IsNull) || o is DBNull;

        /// <summary>The CLR value inside a PowerBuilder value (or the object itself).</summary>
        internal static object Clr(object o) => o is IPBValue p ? p.ToClr() : o is DBNull ? null : o;

        /// <summary>PowerBuilder converts reals to integers by rounding half away from zero.</summary>
        internal static int RoundInt(double d) => (int)Math.Round(d, MidpointRounding.AwayFromZero);
        internal static long RoundLong(double d) => (long)Math.Round(d, MidpointRounding.AwayFromZero);

        internal static double Divide(double a, double b)
        {
            if (b == 0) throw new DivideByZeroException("Divide by zero");
            return a / b;
        }

        /// <summary>Text to a whole number; text that is not a number gives 0.</summary>
        internal static long ToLong(string s)
        {
            if (s == null) return 0;
            if (long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out long l)) return l;
            if (decimal.TryParse(s.Trim(), NumberStyles.Number, Inv, out decimal d)) return (long)Math.Round(d, MidpointRounding.AwayFromZero);
            return 0;
        }

        internal static bool TryDecimal(string s, out decimal d)
            => decimal.TryParse((s ?? "").Trim(), NumberStyles.Number | NumberStyles.AllowExponent, Inv, out d);

        internal static decimal ToDecimal(object o)
        {
            o = Clr(o);
            switch (o)
            {
                case null: return 0;
                case string s: return TryDecimal(s, out decimal d) ? d : 0;
                case bool b: return b ? 1 : 0;
                case double x: return (decimal)x;
                case byte[] _: return 0;
                case DateTime _: return 0;
                default: return Convert.ToDecimal(o, Inv);
            }
        }

        internal static double ToDouble(object o)
        {
            o = Clr(o);
            switch (o)
            {
                case null: return 0;
                case string s: return double.TryParse(s.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, Inv, out double d) ? d : 0;
                case bool b: return b ? 1 : 0;
                case byte[] _: return 0;
                case DateTime _: return 0;
                default: return Convert.ToDouble(o, Inv);
            }
        }

        internal static string ToText(object o)
        {
            o = Clr(o);
            switch (o)
            {
                case null: return null;
                case string s: return s;
                case byte[] b: return System.Text.Encoding.Unicode.GetString(b);
                case bool b: return b ? "true" : "false";
                case DateTime t: return t.TimeOfDay == TimeSpan.Zero ? t.ToString("yyyy-MM-dd", Inv) : t.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case IFormattable f: return f.ToString(null, Inv);
                default: return o.ToString();
            }
        }

        internal static DateTime ToDateTime(object o)
        {
            o = Clr(o);
            switch (o)
            {
                case DateTime t: return t;
                case TimeSpan ts: return DateTime.MinValue.Add(ts);
                case string s: return PBSystemFunctions.ParseDateTime(s) ?? PBDate.Initial;
                default: return PBDate.Initial;
            }
        }

        /// <summary>Any value (PowerBuilder, CLR, object) as a boxed value of the PowerBuilder type t.</summary>
        internal static object To(object o, Type t)
        {
            if (o is PBAny a) o = a.Obj;
            if (t == typeof(PBAny)) return new PBAny(o);
            if (o != null && t.IsInstanceOfType(o)) return o;
            if (!t.IsValueType || !typeof(IPBValue).IsAssignableFrom(t))
            {
                if (o == null || o is DBNull) return null;
                if (t == typeof(object)) return o;
                if (t == typeof(string)) return ToText(o);
                if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(Clr(o), t, Inv);
                return o;
            }
            bool isNull = IsNull(o);
            if (t == typeof(PBString)) return isNull ? PBString.NullValue : new PBString(ToText(o));
            if (t == typeof(PBBoolean))
            {
                if (isNull) return PBBoolean.NullValue;
                object c = Clr(o);
                return c is bool b ? new PBBoolean(b) : c is string s ? new PBBoolean(s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase) || s.Trim() == "1") : new PBBoolean(ToDecimal(c) != 0);
            }
            if (t == typeof(PBInt)) return isNull ? PBInt.NullValue : new PBInt(RoundLong(ToDouble(o)));
            if (t == typeof(PBUInt)) return isNull ? new PBUInt { n = true } : new PBUInt((int)RoundLong(ToDouble(o)));
            if (t == typeof(PBLong)) return isNull ? PBLong.NullValue : new PBLong(RoundLong(ToDouble(o)));
            if (t == typeof(PBULong)) return isNull ? new PBULong { n = true } : new PBULong(unchecked((uint)RoundLong(ToDouble(o))));
            if (t == typeof(PBLongLong)) return isNull ? PBLongLong.NullValue : new PBLongLong((long)Math.Round(ToDecimal(o), MidpointRounding.AwayFromZero));
            if (t == typeof(PBULongLong)) return isNull ? new PBULongLong { n = true } : new PBULongLong((ulong)Math.Round(ToDecimal(o), MidpointRounding.AwayFromZero));
            if (t == typeof(PBByte)) return isNull ? new PBByte { n = true } : new PBByte(unchecked((byte)RoundLong(ToDouble(o))));
            if (t == typeof(PBDouble)) return isNull ? PBDouble.NullValue : new PBDouble(ToDouble(o));
            if (t == typeof(PBReal)) return isNull ? new PBReal { n = true } : new PBReal((float)ToDouble(o));
            if (t == typeof(PBDecimal)) return isNull ? PBDecimal.NullValue : new PBDecimal(ToDecimal(o));
            if (t == typeof(PBDate)) return isNull ? PBDate.NullValue : new PBDate(ToDateTime(o));
            if (t == typeof(PBDateTime)) return isNull ? PBDateTime.NullValue : new PBDateTime(ToDateTime(o));
            if (t == typeof(PBTime)) return isNull ? PBTime.NullValue : new PBTime(ToDateTime(o).TimeOfDay);
            if (t == typeof(PBBlob))
            {
                if (isNull) return PBBlob.NullValue;
                object c = Clr(o);
                return new PBBlob(c as byte[] ?? System.Text.Encoding.Unicode.GetBytes(ToText(c)));
            }
            if (t == typeof(PBChar)) { string s = ToText(o); return new PBChar(string.IsNullOrEmpty(s) ? '\0' : s[0]); }
            return Activator.CreateInstance(t);
        }

        /// <summary>Orders two held values: numbers as numbers, dates as dates, otherwise as text.</summary>
        internal static int Compare(object a, object b)
        {
            object x = Clr(a is PBAny pa ? pa.Obj : a), y = Clr(b is PBAny pb ? pb.Obj : b);
            if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
            if (IsNumber(x) && IsNumber(y)) return ToDecimal(x).CompareTo(ToDecimal(y));
            if (x is DateTime dx && y is DateTime dy) return dx.CompareTo(dy);
            if (x is bool bx && y is bool by) return bx.CompareTo(by);
            if (!(x is string) && !(y is string) && !(x is IPBValue) && !(y is IPBValue)) return ReferenceEquals(x, y) ? 0 : 1;
            return string.CompareOrdinal(ToText(x), ToText(y));
        }

        internal static bool IsNumber(object o) => o is short || o is int || o is long || o is decimal || o is double || o is float || o is byte || o is ushort || o is uint || o is ulong;
    }
}
