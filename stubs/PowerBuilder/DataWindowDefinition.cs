// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): DataWindow object definitions
// and the DataWindow expression language (Find, SetFilter, SetSort, Evaluate).
//
// A DataWindow object is a plain text file <name>.dwd in the folder "datawindows" beside the
// program (see README.md in this folder for the format). Lines are "key: value":
//   select:    the SELECT, retrieval arguments written :name
//   arguments: name type, name type, …          (in the order Retrieve passes them)
//   table:     the update table
//   column:    name type [key] [update] [dbname=table.column] [visible=0] [header=text] [values=display/data|display/data]
//              one per SELECT column, in SELECT order; type string|char(n)|long|number|decimal(n)|date|datetime|time|blob
//   dddw:      column childobject datacolumn displaycolumn
//   compute:   column expression                (a computed field: the column shows the expression's value)
//   group:     expression, …                    (one line per group level, for FindGroupChange)
//   text:      name the text (header texts, name_t …)
//   button:    name header text                 (a button in the detail band; a grid shows it as a button column headed
//              by the text object header, "-" for none; a click raises clicked and buttonclicked with dwo.name = name)
//   crosstab:  column value                     (one value column per distinct column value; see Pivot)
//   style:     grid|tabular|freeform
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Sybase.PowerBuilder
{
    internal class DWColumn
    {
        internal string Name, Type = "string", DbName;
        internal bool Key, Update, Hidden;
        internal List<KeyValuePair<string, string>> Values = new List<KeyValuePair<string, string>>();
        internal string Dddw, DddwData, DddwDisplay, Compute, Header; // Header: the text heading it when not name_t
        DWExpression expr;

        internal object Computed(PBDataStore ds, int row) => Coerce((expr = expr ?? DWExpression.Parse(Compute, ds.Def)).Eval(ds, row));

        internal bool IsString => Type.StartsWith("char") || Type.StartsWith("string") || Type.StartsWith("varchar");
        internal bool IsNumber => !IsString && !IsDate && Type != "blob";
        internal bool IsDate => Type == "date" || Type == "datetime" || Type == "time" || Type == "timestamp";

        /// <summary>Any value as this column holds it: string, decimal, DateTime, byte[] or null.</summary>
        internal object Coerce(object v)
        {
            v = PBConvert.Clr(v is PBAny a ? a.Obj : v);
            if (v == null) return null;
            if (IsString) return PBConvert.ToText(v);
            if (IsDate) return v is DateTime t ? t : PBSystemFunctions.ParseDateTime(PBConvert.ToText(v));
            if (Type == "blob") return v as byte[];
            if (v is string s) return PBConvert.TryDecimal(s, out decimal d) ? (object)d : null;
            if (v is bool b) return b ? 1m : 0m;
            return PBConvert.ToDecimal(v);
        }

        internal string PBType => IsString ? "char(" + (Type.Contains("(") ? Type.Substring(Type.IndexOf('(') + 1).TrimEnd(')') : "255") + ")"
            : Type == "long" || Type == "int" || Type == "integer" ? "long" : Type.StartsWith("decimal") ? Type : Type;
    }

    internal class DataWindowDefinition
    {
        internal string Name = "", Select = "", Table = "", Style = "grid";
        internal readonly List<DWColumn> Columns = new List<DWColumn>();
        internal readonly List<KeyValuePair<string, string>> Arguments = new List<KeyValuePair<string, string>>();
        internal readonly List<string> Groups = new List<string>();
        internal readonly Dictionary<string, string> Texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal readonly Dictionary<string, string[]> Buttons = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase); // name: header text object, caption
        internal string[] Crosstab;           // the column whose values head the value columns, and the value column
        internal DataWindowDefinition Source; // a crosstab's columns as the SELECT gives them

        static readonly Dictionary<string, DataWindowDefinition> cache = new Dictionary<string, DataWindowDefinition>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The folder the definitions are read from: "datawindows" beside the program.</summary>
        internal static string Folder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "datawindows");

        internal static DataWindowDefinition Load(string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue(name, out DataWindowDefinition d)) return d;
                string file = Path.Combine(Folder, name + ".dwd"); // the object name in any case, as PowerBuilder matches it
                if (!File.Exists(file)) file = Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.dwd").FirstOrDefault(f => string.Equals(Path.GetFileName(f), name + ".dwd", StringComparison.OrdinalIgnoreCase)) : null;
                if (file == null) return null;
                d = Parse(File.ReadAllText(file));
                d.Name = name;
                cache[name] = d;
                return d;
            }
        }

        internal DWColumn Column(string name) => Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        internal int Index(string name) => Columns.FindIndex(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));

        internal static DataWindowDefinition Parse(string text)
        {
            DataWindowDefinition d = new DataWindowDefinition();
            foreach (string raw in text.Replace("\r", "").Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int colon = line.IndexOf(':');
                if (colon < 0) continue;
                string key = line.Substring(0, colon).Trim().ToLowerInvariant(), value = line.Substring(colon + 1).Trim();
                switch (key)
                {
                    case "select": d.Select = d.Select.Length == 0 ? value : d.Select + " " + value; break;
                    case "table": d.Table = value; break;
                    case "style": d.Style = value.ToLowerInvariant(); break;
                    case "arguments":
                        foreach (string a in value.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0))
                        {
                            string[] p = a.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            d.Arguments.Add(new KeyValuePair<string, string>(p[0].TrimStart(':'), p.Length > 1 ? p[1] : "string"));
                        }
                        break;
                    case "column":
                        string[] w = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        DWColumn c = new DWColumn { Name = w[0].ToLowerInvariant(), Type = w.Length > 1 ? w[1].ToLowerInvariant() : "string" };
                        foreach (string o in w.Skip(2))
                        {
                            if (o == "key") c.Key = true;
                            else if (o == "update") c.Update = true;
                            else if (o.StartsWith("dbname=")) c.DbName = o.Substring(7);
                            else if (o == "visible=0") c.Hidden = true;
                            else if (o.StartsWith("header=")) c.Header = o.Substring(7);
                            else if (o.StartsWith("values="))
                                foreach (string pair in o.Substring(7).Split('|'))
                                {
                                    int slash = pair.LastIndexOf('/');
                                    if (slash > 0) c.Values.Add(new KeyValuePair<string, string>(pair.Substring(0, slash).Replace('_', ' '), pair.Substring(slash + 1)));
                                }
                        }
                        d.Columns.Add(c);
                        break;
                    case "dddw":
                        string[] v = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        DWColumn col = d.Column(v[0]);
                        if (col != null && v.Length >= 4) { col.Dddw = v[1]; col.DddwData = v[2].ToLowerInvariant(); col.DddwDisplay = v[3].ToLowerInvariant(); }
                        break;
                    case "group": d.Groups.Add(value); break;
                    case "crosstab": d.Crosstab = value.ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries); break;
                    case "compute":
                        int cs = value.IndexOf(' ');
                        DWColumn cc = cs < 0 ? null : d.Column(value.Substring(0, cs));
                        if (cc != null) cc.Compute = value.Substring(cs + 1).Trim();
                        break;
                    case "text":
                        int sp = value.IndexOf(' ');
                        d.Texts[sp < 0 ? value : value.Substring(0, sp)] = sp < 0 ? "" : value.Substring(sp + 1).Trim();
                        break;
                    case "button":
                        string[] bw = value.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                        d.Buttons[bw[0]] = new[] { bw.Length > 1 && bw[1] != "-" ? bw[1] : null, bw.Length > 2 ? bw[2] : "" };
                        break;
                }
            }
            return d;
        }

        internal string ToSyntax()
        {
            StringBuilder b = new StringBuilder();
            b.Append("style: ").Append(Style).Append('\n');
            b.Append("select: ").Append(Select.Replace("\r", " ").Replace("\n", " ")).Append('\n');
            if (Arguments.Count > 0) b.Append("arguments: ").Append(string.Join(", ", Arguments.Select(a => a.Key + " " + a.Value))).Append('\n');
            if (Table.Length > 0) b.Append("table: ").Append(Table).Append('\n');
            foreach (DWColumn c in Columns)
            {
                b.Append("column: ").Append(c.Name).Append(' ').Append(c.Type);
                if (c.Key) b.Append(" key");
                if (c.Update) b.Append(" update");
                if (c.DbName != null) b.Append(" dbname=").Append(c.DbName);
                if (c.Hidden) b.Append(" visible=0");
                if (c.Header != null) b.Append(" header=").Append(c.Header);
                b.Append('\n');
            }
            foreach (DWColumn c in Columns.Where(x => x.Compute != null)) b.Append("compute: ").Append(c.Name).Append(' ').Append(c.Compute).Append('\n');
            foreach (string g in Groups) b.Append("group: ").Append(g).Append('\n');
            foreach (DWColumn c in Columns.Where(x => x.Dddw != null)) b.Append("dddw: ").Append(c.Name).Append(' ').Append(c.Dddw).Append(' ').Append(c.DddwData).Append(' ').Append(c.DddwDisplay).Append('\n');
            foreach (KeyValuePair<string, string> t in Texts) b.Append("text: ").Append(t.Key).Append(' ').Append(t.Value).Append('\n');
            foreach (KeyValuePair<string, string[]> t in Buttons) b.Append("button: ").Append(t.Key).Append(' ').Append(t.Value[0] ?? "-").Append(' ').Append(t.Value[1]).Append('\n');
            return b.ToString();
        }

        /// <summary>A crosstab's rows: the SELECT's rows (one per row and column value) folded into one row per set of the
        /// other columns' values, with a value column per column value in the order they come: value, value_1, …,
        /// headed by the texts value_t, value_t_1, … that show the column value. Gives the definition of those columns.</summary>
        internal DataWindowDefinition Pivot(List<DWRow> cells, List<DWRow> rows)
        {
            int k = Index(Crosstab[0]), v = Index(Crosstab[1]);
            List<int> keep = Enumerable.Range(0, Columns.Count).Where(i => i != k && i != v).ToList();
            List<string> heads = cells.Select(r => PBConvert.ToText(r.Cur[k]) ?? "").Distinct().ToList();
            DataWindowDefinition d = new DataWindowDefinition { Name = Name, Select = Select, Table = Table, Style = Style, Source = this };
            d.Arguments.AddRange(Arguments);
            d.Columns.AddRange(keep.Select(i => Columns[i]));
            foreach (KeyValuePair<string, string> t in Texts) d.Texts[t.Key] = t.Value;
            for (int h = 0; h < heads.Count; h++)
            {
                string suffix = h == 0 ? "" : "_" + h;
                d.Columns.Add(new DWColumn { Name = Columns[v].Name + suffix, Type = Columns[v].Type, Header = Columns[v].Name + "_t" + suffix });
                d.Texts[Columns[v].Name + "_t" + suffix] = heads[h];
            }
            Dictionary<string, DWRow> byRow = new Dictionary<string, DWRow>();
            foreach (DWRow c in cells)
            {
                string key = string.Join("\u0001", keep.Select(i => PBConvert.ToText(c.Cur[i]) ?? "\u0002"));
                if (!byRow.TryGetValue(key, out DWRow r))
                {
                    rows.Add(byRow[key] = r = new DWRow(d.Columns.Count, PBDWItemStatus.NotModified));
                    for (int i = 0; i < keep.Count; i++) r.Cur[i] = r.Orig[i] = c.Cur[keep[i]];
                }
                int at = keep.Count + heads.IndexOf(PBConvert.ToText(c.Cur[k]) ?? "");
                r.Cur[at] = r.Orig[at] = c.Cur[v];
            }
            return d;
        }

        /// <summary>A definition for a SELECT from the shape of its result (SyntaxFromSQL).</summary>
        internal static DataWindowDefinition FromSchema(string sql, DataTable schema, string presentation)
        {
            DataWindowDefinition d = new DataWindowDefinition { Select = sql };
            if ((presentation ?? "").IndexOf("tabular", StringComparison.OrdinalIgnoreCase) >= 0) d.Style = "tabular";
            foreach (DataRow r in schema.Rows)
            {
                string name = Convert.ToString(r["ColumnName"]).ToLowerInvariant().Replace(' ', '_'); // a name with spaces, as PowerBuilder names it
                Type t = r["DataType"] as Type;
                string type = t == typeof(string) ? "char(" + Convert.ToString(r["ColumnSize"]) + ")" : t == typeof(DateTime) ? "datetime" : t == typeof(byte[]) ? "blob"
                    : t == typeof(decimal) || t == typeof(double) || t == typeof(float) ? "decimal" : "long";
                d.Columns.Add(new DWColumn { Name = name, Type = type });
                d.Texts[name + "_t"] = name;
            }
            return d;
        }
    }

    /// <summary>DataWindow expressions: comparison (= &lt;&gt; &lt; &gt; &lt;= &gt;=), and/or/not, like, between,
    /// in (…), + - * /, functions (upper, lower, trim, isnull, round, if, number, string, len, mid, left,
    /// right, abs, lookupdisplay, isselected, getrow, sum(… for all)), column names and #n.</summary>
    internal class DWExpression
    {
        abstract class Node { internal abstract object Eval(PBDataStore ds, int row); }

        sealed class Const : Node { internal object V; internal override object Eval(PBDataStore ds, int row) => V; }
        sealed class Col : Node
        {
            internal int Index;
            internal override object Eval(PBDataStore ds, int row) => ds.Value(row, Index);
        }
        sealed class Unary : Node
        {
            internal string Op; internal Node A;
            internal override object Eval(PBDataStore ds, int row)
            {
                object a = A.Eval(ds, row);
                if (Op == "not") return a == null ? null : (object)!Truth(a);
                return a == null ? null : (object)(-PBConvert.ToDecimal(a));
            }
        }
        sealed class Binary : Node
        {
            internal string Op; internal Node A, B;
            internal override object Eval(PBDataStore ds, int row)
            {
                if (Op == "and" || Op == "or")
                {
                    object x = A.Eval(ds, row), y = B.Eval(ds, row);
                    bool? p = x == null ? (bool?)null : Truth(x), q = y == null ? (bool?)null : Truth(y);
                    if (Op == "and") return p == false || q == false ? false : p == null || q == null ? (object)null : true;
                    return p == true || q == true ? true : p == null || q == null ? (object)null : false;
                }
                object a = A.Eval(ds, row), b = B.Eval(ds, row);
                if (a == null || b == null) return null;
                switch (Op)
                {
                    case "+": return a is string || b is string ? (object)(PBConvert.ToText(a) + PBConvert.ToText(b)) : PBConvert.ToDecimal(a) + PBConvert.ToDecimal(b);
                    case "-": return PBConvert.ToDecimal(a) - PBConvert.ToDecimal(b);
                    case "*": return PBConvert.ToDecimal(a) * PBConvert.ToDecimal(b);
                    case "/": return PBConvert.ToDecimal(b) == 0 ? null : (object)(PBConvert.ToDecimal(a) / PBConvert.ToDecimal(b));
                    case "like": return Like(PBConvert.ToText(a), PBConvert.ToText(b));
                }
                int c = Compare(a, b);
                switch (Op)
                {
                    case "=": return c == 0;
                    case "<>": return c != 0;
                    case "<": return c < 0;
                    case ">": return c > 0;
                    case "<=": return c <= 0;
                    default: return c >= 0;
                }
            }
        }
        sealed class Call : Node
        {
            internal string Name; internal List<Node> Args; internal bool ForAll;
            internal override object Eval(PBDataStore ds, int row)
            {
                switch (Name)
                {
                    // sum and count always run over every row of the primary buffer, whatever
                    // range was written. PowerBuilder takes the range from a for clause (all,
                    // group n, page) or, without one, from the band holding the expression.
                    case "if": { object c = Args[0].Eval(ds, row); return c != null && Truth(c) ? Args[1].Eval(ds, row) : Args[2].Eval(ds, row); }
                    case "isnull": return Args[0].Eval(ds, row) == null;
                    case "sum": return Enumerable.Range(1, ds.Primary.Count).Select(r => Args[0].Eval(ds, r)).Where(v => v != null).Sum(v => PBConvert.ToDecimal(v));
                    case "count": return (decimal)Enumerable.Range(1, ds.Primary.Count).Count(r => Args[0].Eval(ds, r) != null);
                    case "getrow": return (decimal)row;
                    case "isselected": return row >= 1 && row <= ds.Primary.Count && ds.Primary[row - 1].Selected;
                    case "lookupdisplay": return Args[0] is Col col ? ds.LookupDisplay(row, col.Index) : Args[0].Eval(ds, row);
                }
                object[] a = Args.Select(x => x.Eval(ds, row)).ToArray();
                if (a.Any(x => x == null)) return null;
                switch (Name)
                {
                    case "upper": return PBConvert.ToText(a[0]).ToUpperInvariant();
                    case "lower": return PBConvert.ToText(a[0]).ToLowerInvariant();
                    case "trim": return PBConvert.ToText(a[0]).Trim(' ');
                    case "len": return (decimal)PBConvert.ToText(a[0]).Length;
                    case "string": return PBConvert.ToText(a[0]);
                    case "number": case "dec": case "long": case "integer": return PBConvert.TryDecimal(PBConvert.ToText(a[0]), out decimal d) ? (object)d : null;
                    case "round": return Math.Round(PBConvert.ToDecimal(a[0]), a.Length > 1 ? (int)PBConvert.ToDecimal(a[1]) : 0, MidpointRounding.AwayFromZero);
                    case "abs": return Math.Abs(PBConvert.ToDecimal(a[0]));
                    case "left": { string s = PBConvert.ToText(a[0]); return s.Substring(0, Math.Min(s.Length, (int)PBConvert.ToDecimal(a[1]))); }
                    case "right": { string s = PBConvert.ToText(a[0]); int n = Math.Min(s.Length, (int)PBConvert.ToDecimal(a[1])); return s.Substring(s.Length - n); }
                    case "mid":
                        {
                            string s = PBConvert.ToText(a[0]); int st = (int)PBConvert.ToDecimal(a[1]) - 1;
                            if (st < 0 || st >= s.Length) return "";
                            return a.Length > 2 ? s.Substring(st, Math.Min((int)PBConvert.ToDecimal(a[2]), s.Length - st)) : s.Substring(st);
                        }
                    case "date": return PBSystemFunctions.ParseDateTime(PBConvert.ToText(a[0]))?.Date;
                }
                // A name outside the list above parses as a Call and throws only when evaluated.
                // PowerBuilder's expression language has many more functions, such as Today and
                // Year, so an expression using them fails here on its first Eval.
                throw new FormatException("Unknown function " + Name);
            }
        }
        sealed class In : Node
        {
            internal Node A; internal List<Node> List; internal bool Between;
            internal override object Eval(PBDataStore ds, int row)
            {
                object a = A.Eval(ds, row);
                if (a == null) return null;
                if (Between)
                {
                    object lo = List[0].Eval(ds, row), hi = List[1].Eval(ds, row);
                    return lo == null || hi == null ? null : (object)(Compare(a, lo) >= 0 && Compare(a, hi) <= 0);
                }
                return List.Any(x => { object v = x.Eval(ds, row); return v != null && Compare(a, v) == 0; });
            }
        }

        internal static bool Truth(object v) => v is bool b ? b : v is string s ? s.Length > 0 : PBConvert.ToDecimal(v) != 0;

        internal static int Compare(object a, object b)
        {
            if ((a is string || b is string) && !(PBConvert.IsNumber(a) && PBConvert.IsNumber(b)))
            {
                if (PBConvert.IsNumber(a) || PBConvert.IsNumber(b))
                    return PBConvert.TryDecimal(PBConvert.ToText(a), out decimal x) && PBConvert.TryDecimal(PBConvert.ToText(b), out decimal y) ? x.CompareTo(y) : string.CompareOrdinal(PBConvert.ToText(a), PBConvert.ToText(b));
                return string.CompareOrdinal(PBConvert.ToText(a), PBConvert.ToText(b));
            }
            if (a is DateTime da && b is DateTime db) return da.CompareTo(db);
            if (a is DateTime || b is DateTime) return PBConvert.ToDateTime(a).CompareTo(PBConvert.ToDateTime(b));
            if (a is bool || b is bool) return Truth(a).CompareTo(Truth(b));
            return PBConvert.ToDecimal(a).CompareTo(PBConvert.ToDecimal(b));
        }

        static bool Like(string s, string pattern)
        {
            StringBuilder r = new StringBuilder("^");
            foreach (char c in pattern) r.Append(c == '%' ? ".*" : c == '_' ? "." : System.Text.RegularExpressions.Regex.Escape(c.ToString()));
            return System.Text.RegularExpressions.Regex.IsMatch(s, r.Append('$').ToString(), System.Text.RegularExpressions.RegexOptions.Singleline);
        }

        readonly Node root;
        DWExpression(Node n) { root = n; }
        internal object Eval(PBDataStore ds, int row) => root.Eval(ds, row);

        // ---- parser ----

        sealed class Parser
        {
            readonly string s; int i; readonly DataWindowDefinition def;
            internal Parser(string text, DataWindowDefinition d) { s = text; def = d; }

            void Ws() { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }
            bool Word(string w)
            {
                Ws();
                if (i + w.Length <= s.Length && string.Compare(s, i, w, 0, w.Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (i + w.Length == s.Length || !(char.IsLetterOrDigit(s[i + w.Length]) || s[i + w.Length] == '_')))
                { i += w.Length; return true; }
                return false;
            }
            bool Sym(string w) { Ws(); if (string.CompareOrdinal(s, i, w, 0, w.Length) == 0) { i += w.Length; return true; } return false; }
            internal bool End { get { Ws(); return i >= s.Length; } }

            internal Node Or() { Node a = And(); while (Word("or")) a = new Binary { Op = "or", A = a, B = And() }; return a; }
            Node And() { Node a = Not(); while (Word("and")) a = new Binary { Op = "and", A = a, B = Not() }; return a; }
            Node Not() => Word("not") ? new Unary { Op = "not", A = Not() } : Cmp();
            Node Cmp()
            {
                Node a = Add();
                foreach (string op in new[] { "<>", "<=", ">=", "=", "<", ">", "!=" })
                    if (Sym(op)) return new Binary { Op = op == "!=" ? "<>" : op, A = a, B = Add() };
                if (Word("like")) return new Binary { Op = "like", A = a, B = Add() };
                if (Word("not"))
                {
                    if (Word("like")) return new Unary { Op = "not", A = new Binary { Op = "like", A = a, B = Add() } };
                    if (Word("in")) return new Unary { Op = "not", A = InList(a) };
                    if (Word("between")) return new Unary { Op = "not", A = BetweenOf(a) };
                    throw new FormatException("Expected like, in or between");
                }
                if (Word("in")) return InList(a);
                if (Word("between")) return BetweenOf(a);
                return a;
            }
            Node InList(Node a)
            {
                if (!Sym("(")) throw new FormatException("Expected (");
                List<Node> l = new List<Node>();
                do l.Add(Add()); while (Sym(","));
                if (!Sym(")")) throw new FormatException("Expected )");
                return new In { A = a, List = l };
            }
            Node BetweenOf(Node a)
            {
                Node lo = Add();
                if (!Word("and")) throw new FormatException("Expected and");
                return new In { A = a, Between = true, List = new List<Node> { lo, Add() } };
            }
            Node Add()
            {
                Node a = Mul();
                while (true)
                {
                    if (Sym("+")) a = new Binary { Op = "+", A = a, B = Mul() };
                    else if (Sym("-")) a = new Binary { Op = "-", A = a, B = Mul() };
                    else return a;
                }
            }
            Node Mul()
            {
                Node a = Prim();
                while (true)
                {
                    if (Sym("*")) a = new Binary { Op = "*", A = a, B = Prim() };
                    else if (Sym("/")) a = new Binary { Op = "/", A = a, B = Prim() };
                    else return a;
                }
            }
            Node Prim()
            {
                Ws();
                if (i >= s.Length) throw new FormatException("Unexpected end of expression");
                char c = s[i];
                if (c == '(') { i++; Node n = Or(); if (!Sym(")")) throw new FormatException("Expected )"); return n; }
                if (c == '-') { i++; return new Unary { Op = "-", A = Prim() }; }
                if (c == '\'' || c == '"' || c == '~')
                {
                    // A tilde is taken only as a prefix that makes the next character the string's
                    // delimiter. Inside the string no tilde escapes (~t, ~n, ~", ~~) are
                    // processed, and the string ends at the next copy of that delimiter. In
                    // PowerBuilder the tilde escapes the character that follows it.
                    if (c == '~') { i++; c = s[i]; }
                    int end = s.IndexOf(c, i + 1);
                    if (end < 0) throw new FormatException("Unterminated string");
                    string v = s.Substring(i + 1, end - i - 1);
                    i = end + 1;
                    return new Const { V = v };
                }
                if (c == '#')
                {
                    int st = ++i;
                    while (i < s.Length && char.IsDigit(s[i])) i++;
                    int n = int.Parse(s.Substring(st, i - st), CultureInfo.InvariantCulture);
                    return new Col { Index = n - 1 };
                }
                if (char.IsDigit(c) || c == '.')
                {
                    int st = i;
                    while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
                    return new Const { V = decimal.Parse(s.Substring(st, i - st), CultureInfo.InvariantCulture) };
                }
                if (char.IsLetter(c) || c == '_')
                {
                    int st = i;
                    while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '.')) i++;
                    string name = s.Substring(st, i - st).ToLowerInvariant();
                    if (Sym("("))
                    {
                        List<Node> args = new List<Node>();
                        bool forAll = false;
                        if (!Sym(")"))
                        {
                            do
                            {
                                args.Add(Or());
                                // Only "for all" is read here. After "for", any other word (for
                                // group 1, for page) leaves text that is neither "," nor ")", so
                                // the call throws "Expected )", where PowerBuilder accepts those
                                // ranges.
                                if (Word("for")) { Word("all"); forAll = true; }
                            } while (Sym(","));
                            if (!Sym(")")) throw new FormatException("Expected )");
                        }
                        return new Call { Name = name, Args = args, ForAll = forAll };
                    }
                    if (name == "true" || name == "false") return new Const { V = name == "true" };
                    if (name == "null") return new Const { V = null };
                    int k = def?.Index(name) ?? -1;
                    if (k < 0) throw new FormatException("Unknown column " + name);
                    return new Col { Index = k };
                }
                throw new FormatException("Unexpected " + c);
            }
        }

        internal static DWExpression Parse(string text, DataWindowDefinition def)
        {
            Parser p = new Parser(text, def);
            Node n = p.Or();
            if (!p.End) throw new FormatException("Unexpected text in expression: " + text);
            return new DWExpression(n);
        }

        /// <summary>Sort keys "expr A|D|asc|desc, …" (commas inside parentheses belong to the expression).</summary>
        internal static List<KeyValuePair<DWExpression, bool>> ParseSort(string text, DataWindowDefinition def)
        {
            List<KeyValuePair<DWExpression, bool>> keys = new List<KeyValuePair<DWExpression, bool>>();
            foreach (string part in SplitTop(text ?? ""))
            {
                string p = part.Trim();
                if (p.Length == 0) continue;
                bool desc = false;
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(p, @"\s(asc|desc)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (m.Success) { desc = m.Groups[1].Length == 4; p = p.Substring(0, m.Index).Trim(); }
                else if (p.Length > 2 && char.IsWhiteSpace(p[p.Length - 2]) && (char.ToUpperInvariant(p[p.Length - 1]) == 'A' || char.ToUpperInvariant(p[p.Length - 1]) == 'D'))
                {
                    desc = char.ToUpperInvariant(p[p.Length - 1]) == 'D';
                    p = p.Substring(0, p.Length - 1).Trim();
                }
                keys.Add(new KeyValuePair<DWExpression, bool>(Parse(p, def), desc));
            }
            return keys;
        }

        internal static List<string> SplitTop(string s)
        {
            List<string> r = new List<string>();
            int depth = 0, start = 0;
            char quote = '\0';
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '\'' || c == '"') quote = c;
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (c == ',' && depth == 0) { r.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            r.Add(s.Substring(start));
            return r;
        }
    }
}
