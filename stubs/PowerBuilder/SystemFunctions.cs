// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the system functions the code
// calls (strings, numbers, dates, null and validity, arrays, blobs, files, ini files, registry,
// environment). Any null argument gives a null result, as in PowerBuilder. The window functions
// (MessageBox, Open, Close, printing, …) are in WindowFunctions.cs; Win.PBSystemFunctions derives
// from this class so that both names carry every function.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
    public partial class PBSystemFunctions
    {
        protected PBSystemFunctions() { }

        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static bool N(PBString s) => ((IPBValue)s).IsNull;

        // ---- null and validity ----

        public static PBBoolean IsNull(PBAny value) => new PBBoolean(value.IsNull);
        public static PBBoolean IsValid(object obj)
            => new PBBoolean(obj is PBPowerObject p ? !p.destroyed && !p.IsDisposed : obj != null && !(obj is PBAny a && a.IsNull));

        /// <summary>Raises the null-object runtime error when obj is null, else gives it back.</summary>
        public static T PBCheckNull<T>(T obj) where T : class
        {
            if (obj == null) PBRuntimeError.Throw(RuntimeErrorCode.NullObjectReference);
            return obj;
        }

        /// <summary>A copy of a structure (other objects are shared, as PowerBuilder copies references).</summary>
        public static PBPowerObject PBClone(PBPowerObject obj) => obj is PBStructure s ? (PBPowerObject)s.Clone() : obj;

        public static PBLong UpperBound(PBAny array, PBLong dimension = default)
            => UpperBound(array.Obj as PBArray, dimension);
        public static PBLong UpperBound(PBArray array, PBLong dimension = default)
            => array == null ? PBLong.NullValue : new PBLong(dimension.n || dimension.v == 0 ? array.UpperBound : array.UpperBoundOf(dimension.v));
        public static PBLong LowerBound(PBArray array) => array == null ? PBLong.NullValue : new PBLong(array.LowerBound);

        // ---- strings ----

        public static PBLong Len(PBString s) => N(s) ? PBLong.NullValue : new PBLong(s.Value.Length);
        public static PBLong Len(PBBlob b) => ((IPBValue)b).IsNull ? PBLong.NullValue : new PBLong(b.Bytes.Length);
        public static PBString Upper(PBString s) => N(s) ? s : new PBString(s.Value.ToUpperInvariant());
        public static PBString Lower(PBString s) => N(s) ? s : new PBString(s.Value.ToLowerInvariant());

        /// <summary>Removes leading and trailing spaces; removeAll also removes tabs, returns and other white space.</summary>
        public static PBString Trim(PBString s, PBBoolean removeAll = default)
            => N(s) ? s : new PBString(removeAll ? s.Value.Trim() : s.Value.Trim(' '));
        public static PBString LeftTrim(PBString s, PBBoolean removeAll = default)
            => N(s) ? s : new PBString(removeAll ? s.Value.TrimStart() : s.Value.TrimStart(' '));
        public static PBString RightTrim(PBString s, PBBoolean removeAll = default)
            => N(s) ? s : new PBString(removeAll ? s.Value.TrimEnd() : s.Value.TrimEnd(' '));

        public static PBString Left(PBString s, PBLong n)
            => N(s) || n.n ? PBString.NullValue : new PBString(s.Value.Substring(0, Math.Max(0, Math.Min(n.v, s.Value.Length))));
        public static PBString Right(PBString s, PBLong n)
        {
            if (N(s) || n.n) return PBString.NullValue;
            int k = Math.Max(0, Math.Min(n.v, s.Value.Length));
            return new PBString(s.Value.Substring(s.Value.Length - k));
        }

        /// <summary>Mid(s, start[, length]): 1-based; a start past the end gives "".</summary>
        public static PBString Mid(PBString s, PBLong start) => Mid(s, start, new PBLong(int.MaxValue));
        public static PBString Mid(PBString s, PBLong start, PBLong length)
        {
            if (N(s) || start.n || length.n) return PBString.NullValue;
            string v = s.Value;
            if (start.v < 1 || start.v > v.Length || length.v <= 0) return new PBString("");
            int from = start.v - 1;
            return new PBString(v.Substring(from, (int)Math.Min((long)length.v, v.Length - from)));
        }

        /// <summary>Position (1-based) of find in s from start, 0 when absent.</summary>
        public static PBLong Pos(PBString s, PBString find) => Pos(s, find, new PBLong(1));
        public static PBLong Pos(PBString s, PBString find, PBLong start)
        {
            if (N(s) || N(find) || start.n) return PBLong.NullValue;
            if (start.v < 1 || start.v > s.Value.Length) return new PBLong(0);
            return new PBLong(s.Value.IndexOf(find.Value, start.v - 1, StringComparison.Ordinal) + 1);
        }

        /// <summary>Position of the last find in s, searching backwards from start (default: the end).</summary>
        public static PBLong LastPos(PBString s, PBString find) => LastPos(s, find, new PBLong(0));
        public static PBLong LastPos(PBString s, PBString find, PBLong start)
        {
            if (N(s) || N(find) || start.n) return PBLong.NullValue;
            string v = s.Value;
            int from = start.v <= 0 || start.v > v.Length ? v.Length : start.v;
            if (find.Value.Length == 0 || v.Length == 0) return new PBLong(0);
            int last = from - find.Value.Length;
            for (int i = Math.Min(last, v.Length - find.Value.Length); i >= 0; i--)
                if (string.CompareOrdinal(v, i, find.Value, 0, find.Value.Length) == 0) return new PBLong(i + 1);
            return new PBLong(0);
        }

        /// <summary>Replaces n characters of s from start (1-based) with the new text.</summary>
        public static PBString Replace(PBString s, PBLong start, PBLong n, PBString with)
        {
            if (N(s) || start.n || n.n || N(with)) return PBString.NullValue;
            string v = s.Value;
            int from = Math.Max(0, Math.Min(start.v - 1, v.Length));
            int count = Math.Max(0, Math.Min(n.v, v.Length - from));
            return new PBString(v.Substring(0, from) + with.Value + v.Substring(from + count));
        }

        public static PBString Space(PBLong n) => n.n ? PBString.NullValue : new PBString(new string(' ', Math.Max(0, n.v)));
        public static PBString Fill(PBString chars, PBLong n)
        {
            if (N(chars) || n.n) return PBString.NullValue;
            if (chars.Value.Length == 0) return new PBString("");
            StringBuilder b = new StringBuilder();
            while (b.Length < n.v) b.Append(chars.Value);
            return new PBString(b.ToString(0, Math.Max(0, n.v)));
        }

        /// <summary>The character with the given code, as a one-character string.</summary>
        public static PBString Char(PBAny code)
        {
            if (code.IsNull) return PBString.NullValue;
            if (code.Obj is PBString s) return new PBString(s.Value.Length > 0 ? s.Value.Substring(0, 1) : "");
            return new PBString(((char)(int)PBConvert.ToLong(PBConvert.ToText(code.Obj))).ToString());
        }
        public static PBInt Asc(PBString s) => N(s) ? PBInt.NullValue : new PBInt(s.Value.Length == 0 ? 0 : (int)s.Value[0]);

        /// <summary>PowerBuilder's Match: ^ $ . * + ? [set] [^set] and \ escapes, nothing else is special.
        /// An invalid pattern does not match.</summary>
        public static PBBoolean Match(PBString s, PBString pattern)
        {
            if (N(s) || N(pattern)) return PBBoolean.NullValue;
            string re = MatchPatternToRegex(pattern.Value);
            if (re == null) return PBBoolean.False;
            try { return new PBBoolean(Regex.IsMatch(s.Value, re, RegexOptions.Singleline | RegexOptions.CultureInvariant)); }
            catch (ArgumentException) { return PBBoolean.False; }
        }

        internal static string MatchPatternToRegex(string p)
        {
            StringBuilder r = new StringBuilder();
            bool canQuantify = false;
            for (int i = 0; i < p.Length; i++)
            {
                char c = p[i];
                switch (c)
                {
                    case '^' when i == 0: r.Append('^'); canQuantify = false; break;
                    case '$' when i == p.Length - 1: r.Append(@"\z"); canQuantify = false; break;
                    case '.': r.Append('.'); canQuantify = true; break;
                    case '*': case '+': case '?':
                        if (!canQuantify) { r.Append('\\').Append(c); canQuantify = true; }
                        else { r.Append(c); canQuantify = false; }
                        break;
                    case '\\':
                        if (i + 1 >= p.Length) return null;
                        r.Append(Regex.Escape(p[++i].ToString())); canQuantify = true; break;
                    case '[':
                        int end = p.IndexOf(']', i + 2 <= p.Length ? i + 2 : p.Length);
                        if (end < 0) return null;
                        string set = p.Substring(i + 1, end - i - 1);
                        bool neg = set.StartsWith("^");
                        if (neg) set = set.Substring(1);
                        r.Append('[').Append(neg ? "^" : "").Append(set.Replace(@"\", @"\\").Replace("[", @"\[")).Append(']');
                        i = end; canQuantify = true; break;
                    default: r.Append(Regex.Escape(c.ToString())); canQuantify = true; break;
                }
            }
            return r.ToString();
        }

        // ---- String(value [, format]) ----

        /// <summary>Text of a value; with a format, numbers use the # 0 , . ; display format and
        /// dates/times the d m y h s f AM/PM codes (m after h means minutes).</summary>
        public static PBString String(PBAny value) => String(value, PBString.NullValue);
        public static PBString String(PBAny value, PBString format)
        {
            if (value.IsNull) return PBString.NullValue;
            object v = value.Obj;
            string fmt = N(format) ? null : format.Value;
            switch (v)
            {
                case PBString s: return fmt == null || fmt.Length == 0 || fmt.Contains("@") == false ? s : new PBString(FormatText(s.Value, fmt));
                case PBDate d: return new PBString(FormatDateTime(d.full, fmt ?? "mm/dd/yyyy"));
                case PBDateTime dt: return new PBString(FormatDateTime(dt.v, fmt ?? "mm/dd/yyyy hh:mm:ss"));
                case PBTime t: return new PBString(FormatDateTime(System.DateTime.MinValue.Add(t.v), fmt ?? "hh:mm:ss"));
                case PBBoolean b: return new PBString(b ? "true" : "false");
                case PBBlob bl: return new PBString(Encoding.Unicode.GetString(bl.Bytes));
                case IPBValue p:
                    object c = p.ToClr();
                    if (fmt == null || fmt.Length == 0) return new PBString(PBConvert.ToText(c));
                    if (c is decimal m) return new PBString(m.ToString(PBNumberFormat(fmt), Inv));
                    return new PBString(Convert.ToDouble(c, Inv).ToString(PBNumberFormat(fmt), Inv));
                default: return new PBString(v.ToString());
            }
        }

        /// <summary>Text of a blob in the given encoding.</summary>
        public static PBString String(PBAny blob, PBEncodingValue encoding)
        {
            if (blob.IsNull) return PBString.NullValue;
            byte[] b = blob.Obj is PBBlob x ? x.Bytes : Encoding.Unicode.GetBytes(PBConvert.ToText(blob.Obj));
            // Any encoding other than the three Unicode ones decodes as 7-bit ASCII in this stub,
            // so bytes above 127 come out as '?'. PowerBuilder's EncodingANSI! decodes with the
            // system code page instead.
            Encoding e = encoding.Value == PBEncoding.PB_UTF8 ? Encoding.UTF8 : encoding.Value == PBEncoding.PB_UTF16LE ? Encoding.Unicode
                : encoding.Value == PBEncoding.PB_UTF16BE ? Encoding.BigEndianUnicode : Encoding.ASCII;
            return new PBString(e.GetString(b));
        }

        static string PBNumberFormat(string f) => f.Replace("[General]", "").Replace("[general]", "");

        /// <summary>@ in a string format stands for one character of the value.</summary>
        static string FormatText(string s, string fmt)
        {
            StringBuilder b = new StringBuilder();
            int k = 0;
            foreach (char c in fmt) b.Append(c == '@' ? (k < s.Length ? s[k++] : ' ') : c);
            return b.ToString();
        }

        internal static string FormatDateTime(System.DateTime t, string fmt)
        {
            StringBuilder b = new StringBuilder();
            bool afterHour = false;
            bool ampm = fmt.IndexOf("AM/PM", StringComparison.OrdinalIgnoreCase) >= 0 || fmt.IndexOf("A/P", StringComparison.OrdinalIgnoreCase) >= 0;
            for (int i = 0; i < fmt.Length;)
            {
                char c = char.ToLowerInvariant(fmt[i]);
                int n = 1;
                while (i + n < fmt.Length && char.ToLowerInvariant(fmt[i + n]) == c) n++;
                if (fmt.Length - i >= 5 && string.Compare(fmt, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase) == 0)
                { b.Append(t.Hour < 12 ? "AM" : "PM"); i += 5; continue; }
                if (fmt[i] == '"' || fmt[i] == '\'')
                {
                    int end = fmt.IndexOf(fmt[i], i + 1);
                    if (end < 0) end = fmt.Length;
                    b.Append(fmt, i + 1, end - i - 1); i = end + 1; continue;
                }
                switch (c)
                {
                    case 'd':
                        b.Append(n == 1 ? t.Day.ToString(Inv) : n == 2 ? t.Day.ToString("00") : n == 3 ? t.ToString("ddd", Inv) : t.ToString("dddd", Inv));
                        break;
                    case 'm':
                        if (afterHour && n <= 2) b.Append(n == 1 ? t.Minute.ToString(Inv) : t.Minute.ToString("00"));
                        else b.Append(n == 1 ? t.Month.ToString(Inv) : n == 2 ? t.Month.ToString("00") : n == 3 ? t.ToString("MMM", Inv) : t.ToString("MMMM", Inv));
                        break;
                    case 'y': b.Append(n <= 2 ? (t.Year % 100).ToString("00") : t.Year.ToString("0000")); break;
                    case 'h':
                        int h = ampm ? (t.Hour % 12 == 0 ? 12 : t.Hour % 12) : t.Hour;
                        b.Append(n == 1 ? h.ToString(Inv) : h.ToString("00"));
                        afterHour = true; i += n; continue;
                    case 's': b.Append(n == 1 ? t.Second.ToString(Inv) : t.Second.ToString("00")); break;
                    case 'f':
                        long ticks = t.Ticks % TimeSpan.TicksPerSecond;
                        b.Append(ticks.ToString("0000000").Substring(0, Math.Min(n, 7)).PadRight(n, '0'));
                        break;
                    default: b.Append(fmt, i, n); break;
                }
                if (c != 'm' && c != ':' && c != 's' && c != 'f' && !char.IsWhiteSpace(c)) afterHour = false;
                i += n;
            }
            return b.ToString();
        }

        // ---- numbers ----

        public static PBBoolean IsNumber(PBString s)
            => N(s) ? PBBoolean.NullValue : new PBBoolean(double.TryParse(s.Value, NumberStyles.Float, Inv, out _));
        public static PBInt Integer(PBAny v) => v.IsNull ? PBInt.NullValue : v.Obj is PBString s ? new PBInt(PBConvert.ToLong(s.Value)) : (PBInt)PBConvert.To(v.Obj, typeof(PBInt));
        public static PBLong Long(PBAny v) => v.IsNull ? PBLong.NullValue : v.Obj is PBString s ? new PBLong(PBConvert.ToLong(s.Value)) : (PBLong)PBConvert.To(v.Obj, typeof(PBLong));
        public static PBDecimal Dec(PBAny v) => v.IsNull ? PBDecimal.NullValue : new PBDecimal(PBConvert.ToDecimal(v.Obj));
        public static PBDouble Double(PBAny v) => v.IsNull ? PBDouble.NullValue : new PBDouble(PBConvert.ToDouble(v.Obj));
        public static PBReal Real(PBAny v) => v.IsNull ? new PBReal { n = true } : new PBReal((float)PBConvert.ToDouble(v.Obj));

        public static PBDecimal Round(PBDecimal x, PBInt places) => x.n || places.n ? PBDecimal.NullValue : new PBDecimal(Math.Round(x.v, Math.Max(0, (int)places.v), MidpointRounding.AwayFromZero));
        public static PBDouble Round(PBDouble x, PBInt places) => x.n || places.n ? PBDouble.NullValue : new PBDouble(Math.Round(x.v, Math.Max(0, (int)places.v), MidpointRounding.AwayFromZero));
        public static PBDecimal Truncate(PBDecimal x, PBInt places)
        {
            if (x.n || places.n) return PBDecimal.NullValue;
            decimal f = (decimal)Math.Pow(10, places.v);
            return new PBDecimal(Math.Truncate(x.v * f) / f);
        }
        public static PBLong Abs(PBLong x) => x.n ? x : new PBLong(Math.Abs((long)x.v));
        public static PBDecimal Abs(PBDecimal x) => x.n ? x : new PBDecimal(Math.Abs(x.v));
        public static PBDouble Abs(PBDouble x) => x.n ? x : new PBDouble(Math.Abs(x.v));
        public static PBLong Mod(PBLong x, PBLong y) => x.n || y.n ? PBLong.NullValue : new PBLong(x.v % y.v);
        public static PBDouble Mod(PBDouble x, PBDouble y) => x.n || y.n ? PBDouble.NullValue : new PBDouble(x.v % y.v);
        public static PBLong Max(PBLong x, PBLong y) => x.n || y.n ? PBLong.NullValue : new PBLong(Math.Max(x.v, y.v));
        public static PBDouble Max(PBDouble x, PBDouble y) => x.n || y.n ? PBDouble.NullValue : new PBDouble(Math.Max(x.v, y.v));
        public static PBLong Min(PBLong x, PBLong y) => x.n || y.n ? PBLong.NullValue : new PBLong(Math.Min(x.v, y.v));
        public static PBDouble Min(PBDouble x, PBDouble y) => x.n || y.n ? PBDouble.NullValue : new PBDouble(Math.Min(x.v, y.v));
        /// <summary>The largest whole number not greater than x.</summary>
        public static PBDouble Int(PBDouble x) => x.n ? x : new PBDouble(Math.Floor(x.v));
        public static PBLong RGB(PBInt red, PBInt green, PBInt blue)
            => red.n || green.n || blue.n ? PBLong.NullValue : new PBLong((blue.v & 255) * 65536 + (green.v & 255) * 256 + (red.v & 255));

        // ---- dates and times ----

        /// <summary>Today's date. It keeps the current time, so String(Today(), format) with time codes shows it.</summary>
        public static PBDate Today() => PBDate.WithTime(System.DateTime.Now);
        public static PBTime Now() => new PBTime(System.DateTime.Now.TimeOfDay);

        /// <summary>Date from text (or the date part of a datetime); text that is no date gives 1900-01-01.</summary>
        public static PBDate Date(PBAny v)
        {
            if (v.IsNull) return PBDate.NullValue;
            switch (v.Obj)
            {
                case PBDate d: return new PBDate(d.v);
                case PBDateTime dt: return new PBDate(dt.v);
                default: return new PBDate(ParseDateTime(PBConvert.ToText(v.Obj))?.Date ?? PBDate.Initial);
            }
        }
        public static PBDate Date(PBInt year, PBInt month, PBInt day)
        {
            if (year.n || month.n || day.n) return PBDate.NullValue;
            try { return new PBDate(new System.DateTime(year.v, month.v, day.v)); }
            catch (ArgumentOutOfRangeException) { return new PBDate(PBDate.Initial); }
        }

        public static PBDateTime DateTime(PBAny date) => DateTime(date, new PBAny((object)new PBTime(TimeSpan.Zero)));
        public static PBDateTime DateTime(PBAny date, PBAny time)
        {
            if (date.IsNull || time.IsNull) return PBDateTime.NullValue;
            if (date.Obj is PBDateTime dt) return dt;
            PBDate d = Date(date);
            PBTime t = time.Obj is PBTime tt ? tt : Time(new PBString(PBConvert.ToText(time.Obj)));
            return new PBDateTime(d, t);
        }

        /// <summary>Time from "hh:mm[:ss[.ffffff]]" (24 hour, or with AM/PM); other text gives 00:00:00.</summary>
        public static PBTime Time(PBString s)
        {
            if (N(s)) return PBTime.NullValue;
            return new PBTime(ParseTime(s.Value) ?? TimeSpan.Zero);
        }
        public static PBBoolean IsTime(PBString s) => N(s) ? PBBoolean.NullValue : new PBBoolean(ParseTime(s.Value).HasValue);
        public static PBBoolean IsDate(PBString s) => N(s) ? PBBoolean.NullValue : new PBBoolean(ParseDateTime(s.Value).HasValue);

        /// <summary>The date n days after d (before, when n is negative).</summary>
        public static PBDate RelativeDate(PBDate d, PBLong n) => d.n || n.n ? PBDate.NullValue : new PBDate(d.v.AddDays(n.v));
        public static PBLong DaysAfter(PBDate a, PBDate b) => a.n || b.n ? PBLong.NullValue : new PBLong((int)(b.v - a.v).TotalDays);

        static readonly string[] DateFormats = {
            "yyyy-MM-dd", "yyyy-M-d", "M/d/yyyy", "M/d/yy", "d-MMM-yy", "d-MMM-yyyy", "dd-MMM-yy", "yyyy/M/d", "yyyyMMdd",
            "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm", "yyyy-MM-ddTHH:mm:ss", "M/d/yyyy H:mm:ss", "M/d/yyyy h:mm:ss tt",
            "M/d/yyyy H:mm", "M/d/yyyy h:mm tt" };

        internal static System.DateTime? ParseDateTime(string s)
        {
            s = (s ?? "").Trim();
            if (s.Length == 0) return null;
            if (System.DateTime.TryParseExact(s, DateFormats, Inv, DateTimeStyles.AllowWhiteSpaces, out System.DateTime t)) return t;
            if (System.DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out t)) return t;
            return null;
        }

        static TimeSpan? ParseTime(string s)
        {
            s = (s ?? "").Trim();
            string[] f = { "H:mm", "H:mm:ss", "H:mm:ss.FFFFFFF", "h:mm tt", "h:mm:ss tt", "htt", "h tt" };
            if (System.DateTime.TryParseExact(s, f, Inv, DateTimeStyles.None, out System.DateTime t)) return t.TimeOfDay;
            return null;
        }

        // ---- blobs ----

        /// <summary>A blob of the text (UTF-16, as PowerBuilder's Unicode strings) or of the blob itself.</summary>
        public static PBBlob Blob(PBAny v)
        {
            if (v.IsNull) return PBBlob.NullValue;
            if (v.Obj is PBBlob b) return b;
            return new PBBlob(Encoding.Unicode.GetBytes(PBConvert.ToText(v.Obj)));
        }
        public static PBBlob BlobMid(PBBlob b, PBULong start) => BlobMid(b, start, new PBULong(uint.MaxValue));
        public static PBBlob BlobMid(PBBlob b, PBULong start, PBULong length)
        {
            if (((IPBValue)b).IsNull || start.n || length.n) return PBBlob.NullValue;
            byte[] a = b.Bytes;
            long from = (long)start.v - 1;
            if (from < 0 || from >= a.Length) return new PBBlob(new byte[0]);
            long n = Math.Min(length.v, a.Length - from);
            byte[] r = new byte[n];
            Array.Copy(a, from, r, 0, n);
            return new PBBlob(r);
        }

        // ---- files ----

        sealed class OpenFile
        {
            public FileStream Stream;
            public PBFileMode Mode;
            public Encoding Encoding;
        }
        static readonly Dictionary<int, OpenFile> files = new Dictionary<int, OpenFile>();

        /// <summary>A Windows path as the local file system takes it.</summary>
        internal static string LocalPath(string p)
        {
            if (p == null) return null;
            if (Path.DirectorySeparatorChar == '/') p = p.Replace('\\', '/');
            return p;
        }

        public static PBBoolean FileExists(PBString name) => N(name) ? PBBoolean.NullValue : new PBBoolean(File.Exists(LocalPath(name.Value)));
        public static PBBoolean DirectoryExists(PBString name) => N(name) ? PBBoolean.NullValue : new PBBoolean(Directory.Exists(LocalPath(name.Value)));
        public static PBInt CreateDirectory(PBString name)
        {
            if (N(name)) return PBInt.NullValue;
            try { Directory.CreateDirectory(LocalPath(name.Value)); return new PBInt(1); } catch (Exception) { return new PBInt(-1); }
        }
        public static PBInt ChangeDirectory(PBString name)
        {
            if (N(name)) return PBInt.NullValue;
            try { Directory.SetCurrentDirectory(LocalPath(name.Value)); return new PBInt(1); } catch (Exception) { return new PBInt(-1); }
        }
        public static PBString GetCurrentDirectory() => new PBString(Directory.GetCurrentDirectory());
        public static PBBoolean FileDelete(PBString name)
        {
            if (N(name)) return PBBoolean.NullValue;
            string p = LocalPath(name.Value);
            if (!File.Exists(p)) return PBBoolean.False;
            try { File.Delete(p); return PBBoolean.True; } catch (Exception) { return PBBoolean.False; }
        }
        public static PBLong FileLength(PBString name)
        {
            if (N(name)) return PBLong.NullValue;
            string p = LocalPath(name.Value);
            return File.Exists(p) ? new PBLong(new FileInfo(p).Length) : new PBLong(-1);
        }
        public static PBLongLong FileLength64(PBString name)
        {
            if (N(name)) return PBLongLong.NullValue;
            string p = LocalPath(name.Value);
            return new PBLongLong(File.Exists(p) ? new FileInfo(p).Length : -1);
        }

        /// <summary>Opens a file; gives its handle or -1. Line mode reads and writes lines, stream
        /// mode blobs; write access creates the file, Replace empties it first.</summary>
        public static PBInt FileOpen(PBString name, PBFileModeValue mode = default, PBFileAccessValue access = default,
            PBFileLockValue fileLock = default, PBWriteModeValue writeMode = default, PBEncodingValue encoding = default)
        {
            if (N(name)) return PBInt.NullValue;
            string p = LocalPath(name.Value);
            try
            {
                FileStream fs;
                if (access.Value == PBFileAccess.Write)
                {
                    // The fileLock argument is never read, and every file opens shared for both
                    // reading and writing. In PowerBuilder, the default LockReadWrite! keeps other
                    // users from reading or writing the file while it is open.
                    fs = new FileStream(p, writeMode.Value == PBWriteMode.Replace ? FileMode.Create : FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                }
                else
                {
                    if (!File.Exists(p)) return new PBInt(-1);
                    fs = new FileStream(p, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                }
                Encoding enc = encoding.Value == PBEncoding.PB_UTF8 ? new UTF8Encoding(false) : encoding.Value == PBEncoding.PB_UTF16LE ? Encoding.Unicode
                    : encoding.Value == PBEncoding.PB_UTF16BE ? Encoding.BigEndianUnicode : Encoding.Default;
                lock (files)
                {
                    int h = 1;
                    while (files.ContainsKey(h)) h++;
                    files[h] = new OpenFile { Stream = fs, Mode = mode.Value, Encoding = enc };
                    return new PBInt(h);
                }
            }
            catch (Exception) { return new PBInt(-1); }
        }

        static OpenFile Opened(PBInt h) { lock (files) return !h.n && files.TryGetValue(h.v, out OpenFile f) ? f : null; }

        public static PBInt FileClose(PBInt handle)
        {
            OpenFile f = Opened(handle);
            if (f == null) return new PBInt(-1);
            lock (files) files.Remove(handle.v);
            f.Stream.Dispose();
            return new PBInt(1);
        }

        /// <summary>Line mode: reads the next line (gives its length, -100 at end of file).
        /// Stream mode: reads the rest of the file as text.</summary>
        public static PBInt FileRead(PBInt handle, ref PBString text)
        {
            OpenFile f = Opened(handle);
            if (f == null) return new PBInt(-1);
            if (f.Mode == PBFileMode.LineMode)
            {
                string line = ReadLine(f);
                if (line == null) return new PBInt(-100);
                text = new PBString(line);
                return new PBInt(line.Length);
            }
            // In stream mode this stub reads everything left in the file in one call.
            // PowerBuilder's FileRead reads at most 32,765 bytes per call, so reading a whole file
            // there takes a loop; only FileReadEx reads it all at once.
            byte[] all = ReadRest(f);
            if (all.Length == 0) return new PBInt(-100);
            text = new PBString(f.Encoding.GetString(all));
            return new PBInt(text.Value.Length);
        }
        public static PBLong FileReadEx(PBInt handle, ref PBString text) => FileRead(handle, ref text);
        public static PBLong FileReadEx(PBInt handle, ref PBBlob data)
        {
            OpenFile f = Opened(handle);
            if (f == null) return new PBLong(-1);
            byte[] all = ReadRest(f);
            if (all.Length == 0) return new PBLong(-100);
            data = new PBBlob(all);
            return new PBLong(all.Length);
        }

        static byte[] ReadRest(OpenFile f)
        {
            MemoryStream m = new MemoryStream();
            f.Stream.CopyTo(m);
            return m.ToArray();
        }

        static string ReadLine(OpenFile f)
        {
            List<byte> b = new List<byte>();
            int c;
            while ((c = f.Stream.ReadByte()) >= 0)
            {
                if (c == '\n') break;
                b.Add((byte)c);
            }
            if (c < 0 && b.Count == 0) return null;
            if (b.Count > 0 && b[b.Count - 1] == '\r') b.RemoveAt(b.Count - 1);
            return f.Encoding.GetString(b.ToArray());
        }

        /// <summary>Writes text (line mode adds a line end); gives the number of characters written or -1.</summary>
        public static PBInt FileWrite(PBInt handle, PBString text) => (PBInt)FileWriteEx(handle, text);
        public static PBLong FileWriteEx(PBInt handle, PBString text)
        {
            OpenFile f = Opened(handle);
            if (f == null || N(text)) return new PBLong(-1);
            // The whole text is written in one call, with no per-call cap. PowerBuilder's
            // FileWrite writes at most 32,766 bytes per call and leaves longer text to
            // FileWriteEx.
            byte[] b = f.Encoding.GetBytes(text.Value + (f.Mode == PBFileMode.LineMode ? "\r\n" : ""));
            f.Stream.Write(b, 0, b.Length);
            f.Stream.Flush();
            return new PBLong(text.Value.Length);
        }
        public static PBLong FileWriteEx(PBInt handle, PBBlob data)
        {
            OpenFile f = Opened(handle);
            if (f == null || ((IPBValue)data).IsNull) return new PBLong(-1);
            f.Stream.Write(data.Bytes, 0, data.Bytes.Length);
            f.Stream.Flush();
            return new PBLong(data.Bytes.Length);
        }

        // ---- ini files ----

        /// <summary>The value of key in [section] of the ini file, or the default when the file,
        /// section or key is missing. Section and key names ignore case.</summary>
        public static PBString ProfileString(PBString file, PBString section, PBString key, PBString defaultValue)
        {
            if (N(file) || N(section) || N(key) || N(defaultValue)) return PBString.NullValue;
            string p = LocalPath(file.Value);
            if (!File.Exists(p)) return defaultValue;
            string current = null;
            foreach (string raw in File.ReadAllLines(p))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) { current = line.Substring(1, line.Length - 2).Trim(); continue; }
                if (line.Length == 0 || line.StartsWith(";") || current == null) continue;
                if (!current.Equals(section.Value, StringComparison.OrdinalIgnoreCase)) continue;
                int eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim().Equals(key.Value, StringComparison.OrdinalIgnoreCase))
                    return new PBString(line.Substring(eq + 1).Trim());
            }
            return defaultValue;
        }
        public static PBInt ProfileInt(PBString file, PBString section, PBString key, PBInt defaultValue)
        {
            PBString s = ProfileString(file, section, key, new PBString(defaultValue.ToString()));
            return N(s) ? PBInt.NullValue : new PBInt(PBConvert.ToLong(s.Value));
        }

        /// <summary>Writes key=value into [section] of the ini file, adding the section, the key or the file as needed; 1 or -1.</summary>
        public static PBInt SetProfileString(PBString file, PBString section, PBString key, PBString value)
        {
            if (N(file) || N(section) || N(key) || N(value)) return PBInt.NullValue;
            string p = LocalPath(file.Value);
            try
            {
                List<string> lines = File.Exists(p) ? File.ReadAllLines(p).ToList() : new List<string>();
                int start = -1, end = lines.Count;
                for (int i = 0; i < lines.Count; i++)
                {
                    string t = lines[i].Trim();
                    if (!(t.StartsWith("[") && t.EndsWith("]"))) continue;
                    if (start >= 0) { end = i; break; }
                    if (t.Substring(1, t.Length - 2).Trim().Equals(section.Value, StringComparison.OrdinalIgnoreCase)) start = i;
                }
                string entry = key.Value + "=" + value.Value;
                if (start < 0)
                {
                    if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0) lines.Add("");
                    lines.Add("[" + section.Value + "]");
                    lines.Add(entry);
                }
                else
                {
                    int found = -1, last = start;
                    for (int i = start + 1; i < end; i++)
                    {
                        string t = lines[i].Trim();
                        if (t.Length > 0) last = i;
                        int eq = t.IndexOf('=');
                        if (eq > 0 && !t.StartsWith(";") && t.Substring(0, eq).Trim().Equals(key.Value, StringComparison.OrdinalIgnoreCase)) { found = i; break; }
                    }
                    if (found >= 0) lines[found] = entry; else lines.Insert(last + 1, entry);
                }
                File.WriteAllLines(p, lines);
                return new PBInt(1);
            }
            catch (Exception) { return new PBInt(-1); }
        }

        // ---- registry, environment, programs ----

        /// <summary>Reads a registry value (Mono keeps its registry under MONO_REGISTRY_PATH); 1 if found, -1 otherwise.</summary>
        public static PBInt RegistryGet(PBString key, PBString valueName, PBRegistryValueType type, ref PBString value)
        {
            if (N(key) || N(valueName)) return new PBInt(-1);
            object v = ReadRegistry(key.Value, valueName.Value);
            if (v == null) return new PBInt(-1);
            value = new PBString(v is string[] a ? string.Join("\n", a) : Convert.ToString(v, Inv));
            return new PBInt(1);
        }
        public static PBInt RegistryGet(PBString key, PBString valueName, ref PBString value)
            => RegistryGet(key, valueName, PBRegistryValueType.String, ref value);

        static object ReadRegistry(string key, string name)
        {
            int slash = key.IndexOf('\\');
            string hive = slash < 0 ? key : key.Substring(0, slash), sub = slash < 0 ? "" : key.Substring(slash + 1);
            Microsoft.Win32.RegistryKey root;
            switch (hive.ToUpperInvariant())
            {
                case "HKEY_LOCAL_MACHINE": case "HKLM": root = Microsoft.Win32.Registry.LocalMachine; break;
                case "HKEY_CURRENT_USER": case "HKCU": root = Microsoft.Win32.Registry.CurrentUser; break;
                case "HKEY_CLASSES_ROOT": root = Microsoft.Win32.Registry.ClassesRoot; break;
                case "HKEY_USERS": root = Microsoft.Win32.Registry.Users; break;
                default: return null;
            }
            try { using (Microsoft.Win32.RegistryKey k = root.OpenSubKey(sub)) return k?.GetValue(name); }
            catch (Exception) { return null; }
        }

        /// <summary>Fills the environment object with the screen size; 1 on success.</summary>
        public static PBInt GetEnvironment(ref PBEnvironment env)
        {
            if (env == null) env = new PBEnvironment();
            System.Drawing.Rectangle r;
            try { r = System.Windows.Forms.Screen.PrimaryScreen.Bounds; }
            catch (Exception) { return new PBInt(-1); }
            // Only ScreenWidth and ScreenHeight are filled here. PowerBuilder's GetEnvironment
            // also sets the operating system, processor, colour depth and PowerBuilder version
            // fields of the environment object.
            env.ScreenWidth = new PBLong(r.Width);
            env.ScreenHeight = new PBLong(r.Height);
            return new PBInt(1);
        }
        public static PBInt GetEnvironment<T>(ref T env) where T : PBEnvironment
        {
            PBEnvironment e = env;
            PBInt r = GetEnvironment(ref e);
            env = (T)e;
            return r;
        }

        /// <summary>Starts a program from a command line ("program" args); 1 if it started, -1 if not.</summary>
        public static PBInt Run(PBString command)
        {
            if (N(command)) return PBInt.NullValue;
            string c = command.Value.Trim(), file, args;
            if (c.StartsWith("\""))
            {
                int end = c.IndexOf('"', 1);
                file = end < 0 ? c.Substring(1) : c.Substring(1, end - 1);
                args = end < 0 ? "" : c.Substring(end + 1).Trim();
            }
            else
            {
                int sp = c.IndexOf(' ');
                file = sp < 0 ? c : c.Substring(0, sp);
                args = sp < 0 ? "" : c.Substring(sp + 1).Trim();
            }
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(LocalPath(file), args) { UseShellExecute = false });
                return new PBInt(1);
            }
            catch (Exception) { return new PBInt(-1); }
        }

        /// <summary>Lets pending window messages and posted calls run; true if there were any.</summary>
        public static PBBoolean Yield()
        {
            System.Windows.Forms.Application.DoEvents();
            PBSessionBase.GetCurrentSession().RunPosted();
            // This stub always gives false, whether or not anything was pending. PowerBuilder's
            // Yield gives true when it found messages waiting in the queue.
            return PBBoolean.False;
        }

        public static PBBoolean KeyDown(PBKeyCodeValue key)
        {
            System.Windows.Forms.Keys m = System.Windows.Forms.Control.ModifierKeys;
            switch (key.Value)
            {
                case PBKeyCode.KeyShift: return new PBBoolean((m & System.Windows.Forms.Keys.Shift) != 0);
                case PBKeyCode.KeyControl: return new PBBoolean((m & System.Windows.Forms.Keys.Control) != 0);
                // Only Shift and Control are checked here, and any other key code gives false.
                // PowerBuilder's KeyDown reports the state of any key, for example KeyEnter!.
                default: return PBBoolean.False;
            }
        }
    }
}

namespace Sybase.PowerBuilder.Win
{
    /// <summary>The same system functions under the Win namespace.</summary>
    public class PBSystemFunctions : Sybase.PowerBuilder.PBSystemFunctions
    {
        protected PBSystemFunctions() { }
    }
}
