// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder): the DataWindow data engine
// behind PBDataStore (and so behind every DataWindow, DataStore and DataWindowChild): the primary,
// filter and delete buffers with row and column status, retrieval and update through the
// transaction's ODBC connection, filter/sort/find, Modify/Describe, child DataWindows, import and
// export. Rows and columns are numbered from 1; a column is named or numbered.
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace Sybase.PowerBuilder
{
    internal class DWRow
    {
        internal object[] Cur, Orig;
        internal bool[] Mod;
        internal PBDWItemStatus Status;
        internal bool Selected;
        internal DWRow(int n, PBDWItemStatus status) { Cur = new object[n]; Orig = new object[n]; Mod = new bool[n]; Status = status; }
        internal DWRow Copy(PBDWItemStatus status) { DWRow r = new DWRow(Cur.Length, status); Array.Copy(Cur, r.Cur, Cur.Length); Array.Copy(Cur, r.Orig, Cur.Length); return r; }
    }

    public partial class PBDataStore : IPBExtTarget
    {
        internal DataWindowDefinition Def;
        internal readonly List<DWRow> Primary = new List<DWRow>(), Filtered = new List<DWRow>(), Deleted = new List<DWRow>();
        internal PBTransaction Transaction;
        string filter = "", sort = "", select;
        int current, column = 1;
        readonly Dictionary<string, string> props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, PBDataWindowChild> children = new Dictionary<string, PBDataWindowChild>(StringComparer.OrdinalIgnoreCase);
        PBString dataObject = PBString.DefaultValue;

        /// <summary>Told when the rows or the current row change (the DataWindow control redraws).</summary>
        internal Action Changed;
        internal Action<int> RowFocusChanged;
        internal Action<int> RetrieveEnd;
        internal Func<int, string, string, bool> DbError;
        /// <summary>The first and last rows the DataWindow control shows (null: no view, or not drawn yet).</summary>
        internal Func<int[]> Page;

        /// <summary>The DataWindow object: setting it loads its definition and empties the buffers.</summary>
        public PBString DataObject
        {
            get => dataObject;
            set
            {
                dataObject = value;
                Use(string.IsNullOrEmpty(value.Value) ? null : DataWindowDefinition.Load(value.Value));
            }
        }

        internal void Use(DataWindowDefinition d)
        {
            // The transaction is kept when the DataWindow object changes here. PowerBuilder drops
            // it, so its scripts must call SetTransObject again after setting DataObject.
            Def = d;
            select = d?.Select;
            props.Clear();
            children.Clear();
            filter = sort = "";
            ResetRows();
        }

        /// <summary>dw.Object: late-bound access to the columns' data and the objects' properties.</summary>
        public dynamic Object => new DWObjectAccess(new PBExtObject(this));

        void ResetRows() { Primary.Clear(); Filtered.Clear(); Deleted.Clear(); current = 0; Changed?.Invoke(); }

        int Col(PBAny column)
        {
            if (Def == null || column.IsNull) return -1;
            object o = column.Obj;
            if (o is PBString s) return Def.Index(s.Value.Trim());
            int k = (int)PBConvert.ToDecimal(o) - 1;
            return k >= 0 && k < Def.Columns.Count ? k : -1;
        }

        List<DWRow> Buffer(PBDWBufferValue b) => b.Value == PBDWBuffer.Delete ? Deleted : b.Value == PBDWBuffer.Filter ? Filtered : Primary;
        DWRow RowAt(List<DWRow> buf, int row) => row >= 1 && row <= buf.Count ? buf[row - 1] : null;

        internal object Value(int row, int col)
        {
            DWRow r = RowAt(Primary, row);
            if (r == null || col < 0 || col >= r.Cur.Length) return null;
            return Def.Columns[col].Compute != null ? Def.Columns[col].Computed(this, row) : r.Cur[col];
        }

        // ---- transaction and retrieval ----

        public PBInt SetTransObject(PBTransaction trans) { Transaction = trans; return new PBInt(1); }

        public PBLong Retrieve(params PBAny[] args) => RetrieveRows(args ?? new PBAny[0]);
        public PBLong Retrieve(PBAny first, params PBAny[] rest) => RetrieveRows(new[] { first }.Concat(rest ?? new PBAny[0]).ToArray());

        /// <summary>Runs the SELECT with the retrieval arguments (:name markers, bound in the order
        /// they appear) and fills the primary buffer; the filter and sort then apply. Gives the row count or -1.</summary>
        internal PBLong RetrieveRows(PBAny[] args)
        {
            if (Def == null || Transaction == null || !Transaction.Connected()) return new PBLong(-1);
            List<object> values = new List<object>();
            string sql = BindArguments(select ?? Def.Select, args, values);
            DataWindowDefinition src = Def.Source ?? Def;
            RetrieveChildren();
            ResetRows();
            try
            {
                using (OdbcCommand c = Transaction.Command(sql))
                {
                    DB.PBSQL.Bind(c, values);
                    using (OdbcDataReader r = c.ExecuteReader())
                        while (r.Read())
                        {
                            DWRow row = new DWRow(src.Columns.Count, PBDWItemStatus.NotModified);
                            for (int i = 0; i < src.Columns.Count && i < r.FieldCount; i++)
                                row.Cur[i] = row.Orig[i] = src.Columns[i].Coerce(r.IsDBNull(i) ? null : r.GetValue(i));
                            Primary.Add(row);
                        }
                }
                if (src.Crosstab != null) { List<DWRow> cells = Primary.ToList(); Primary.Clear(); Def = src.Pivot(cells, Primary); }
                Transaction.Ok(Primary.Count);
            }
            catch (Exception e)
            {
                Transaction.Fail(e);
                DbError?.Invoke(Transaction.SQLDBCode.v, Transaction.SQLErrText.Value, sql);
                return new PBLong(-1);
            }
            if (filter.Length > 0) Filter();
            if (sort.Length > 0) Sort();
            current = Primary.Count > 0 ? 1 : 0;
            Changed?.Invoke();
            RetrieveEnd?.Invoke(Primary.Count);
            return new PBLong(Primary.Count);
        }

        /// <summary>The drop-down DataWindows that hold no rows (the window did not retrieve them itself) are
        /// retrieved with the parent, as PowerBuilder does; ones that take retrieval arguments are left alone.</summary>
        void RetrieveChildren()
        {
            if (Transaction == null || Def.Columns.All(c => c.Dddw == null)) return;
            foreach (PBDataWindowChild ch in Def.Columns.Where(c => c.Dddw != null).Select(c => Child(c.Name)).ToList())
                if (ch.Def != null && ch.Def.Arguments.Count == 0 && ch.Primary.Count == 0)
                {
                    ch.Transaction = ch.Transaction ?? Transaction;
                    ch.RetrieveRows(new PBAny[0]);
                }
        }

        string BindArguments(string sql, PBAny[] args, List<object> values)
        {
            StringBuilder b = new StringBuilder();
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0') { if (c == quote) quote = '\0'; b.Append(c); continue; }
                if (c == '\'' || c == '"') { quote = c; b.Append(c); continue; }
                if (c == ':' && i + 1 < sql.Length && (char.IsLetter(sql[i + 1]) || sql[i + 1] == '_'))
                {
                    int st = i + 1, e = st;
                    while (e < sql.Length && (char.IsLetterOrDigit(sql[e]) || sql[e] == '_')) e++;
                    string name = sql.Substring(st, e - st);
                    int k = Def.Arguments.FindIndex(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase));
                    object v = k >= 0 && k < args.Length ? args[k].Obj : null;
                    if (v is PBArray arr)
                    {
                        // An array argument expands to a list: IN (:list).
                        b.Append(string.Join(", ", arr.items.Select(_ => "?")));
                        values.AddRange(arr.items);
                    }
                    else { b.Append('?'); values.Add(v); }
                    i = e - 1;
                    continue;
                }
                b.Append(c);
            }
            return b.ToString();
        }

        // ---- rows ----

        public PBLong RowCount() => new PBLong(Primary.Count);
        public PBLong FilteredCount() => new PBLong(Filtered.Count);
        public PBLong DeletedCount() => new PBLong(Deleted.Count);
        public PBLong ModifiedCount() => new PBLong(Primary.Concat(Filtered).Count(r => r.Status == PBDWItemStatus.DataModified || r.Status == PBDWItemStatus.NewModified));

        /// <summary>Inserts an empty new row before row (0: at the end); gives its number.</summary>
        public PBLong InsertRow(PBLong row)
        {
            if (Def == null) return new PBLong(-1);
            RetrieveChildren();
            int at = row.v <= 0 || row.v > Primary.Count ? Primary.Count : row.v - 1;
            Primary.Insert(at, new DWRow(Def.Columns.Count, PBDWItemStatus.New));
            if (current == 0) current = at + 1;
            Changed?.Invoke();
            return new PBLong(at + 1);
        }

        /// <summary>Moves the row (0: the current one) to the delete buffer; rows never saved are dropped.</summary>
        public PBInt DeleteRow(PBLong row)
        {
            int n = row.v == 0 ? current : row.v;
            DWRow r = RowAt(Primary, n);
            if (r == null) return new PBInt(-1);
            Primary.RemoveAt(n - 1);
            if (r.Status != PBDWItemStatus.New && r.Status != PBDWItemStatus.NewModified) Deleted.Add(r);
            if (current > Primary.Count) current = Primary.Count;
            Changed?.Invoke();
            return new PBInt(1);
        }

        public PBInt Reset() { ResetRows(); return new PBInt(1); }

        /// <summary>Marks every row and column not modified and empties the delete buffer.</summary>
        public PBInt ResetUpdate()
        {
            foreach (DWRow r in Primary.Concat(Filtered))
            {
                r.Status = PBDWItemStatus.NotModified;
                Array.Copy(r.Cur, r.Orig, r.Cur.Length);
                Array.Clear(r.Mod, 0, r.Mod.Length);
            }
            Deleted.Clear();
            return new PBInt(1);
        }

        /// <summary>
        /// In this stub AcceptText does nothing and always gives 1. In PowerBuilder it validates
        /// the text in the edit control and moves it into the buffer, giving -1 when validation
        /// fails.
        /// </summary>
        public PBInt AcceptText() => new PBInt(1);

        // ---- items ----

        object Item(PBLong row, PBAny column, PBDWBufferValue buffer, bool original)
        {
            DWRow r = RowAt(Buffer(buffer), row.v);
            int c = Col(column);
            if (r == null || c < 0) return null;
            if (!original && Def.Columns[c].Compute != null && Buffer(buffer) == Primary) return Value(row.v, c);
            return original ? r.Orig[c] : r.Cur[c];
        }

        public PBString GetItemString(PBLong row, PBAny column) => GetItemString(row, column, PBDWBuffer.Primary, PBBoolean.False);
        public PBString GetItemString(PBLong row, PBAny column, PBDWBufferValue buffer, PBBoolean original)
        {
            object v = Item(row, column, buffer, original);
            return v == null ? PBString.NullValue : new PBString(v is DateTime t ? PBSystemFunctions.FormatDateTime(t, "yyyy-mm-dd hh:mm:ss") : PBConvert.ToText(v));
        }
        public PBDouble GetItemNumber(PBLong row, PBAny column) => GetItemNumber(row, column, PBDWBuffer.Primary, PBBoolean.False);
        public PBDouble GetItemNumber(PBLong row, PBAny column, PBDWBufferValue buffer, PBBoolean original)
        {
            object v = Item(row, column, buffer, original);
            return v == null || (v is string s && !PBConvert.TryDecimal(s, out _)) ? PBDouble.NullValue : new PBDouble(PBConvert.ToDouble(v));
        }
        public PBDecimal GetItemDecimal(PBLong row, PBAny column) => GetItemDecimal(row, column, PBDWBuffer.Primary, PBBoolean.False);
        public PBDecimal GetItemDecimal(PBLong row, PBAny column, PBDWBufferValue buffer, PBBoolean original)
        {
            object v = Item(row, column, buffer, original);
            return v == null || (v is string s && !PBConvert.TryDecimal(s, out _)) ? PBDecimal.NullValue : new PBDecimal(PBConvert.ToDecimal(v));
        }
        public PBDate GetItemDate(PBLong row, PBAny column)
        {
            object v = Item(row, column, PBDWBuffer.Primary, false);
            return v == null ? PBDate.NullValue : new PBDate(PBConvert.ToDateTime(v));
        }
        public PBDateTime GetItemDateTime(PBLong row, PBAny column)
        {
            object v = Item(row, column, PBDWBuffer.Primary, false);
            return v == null ? PBDateTime.NullValue : new PBDateTime(PBConvert.ToDateTime(v));
        }

        /// <summary>Sets an item of the primary buffer; the column and row become modified. 1, or -1 for a bad row or column.</summary>
        public PBInt SetItem(PBLong row, PBAny column, object value)
        {
            DWRow r = RowAt(Primary, row.v);
            int c = Col(column);
            if (r == null || c < 0) return new PBInt(-1);
            r.Cur[c] = Def.Columns[c].Coerce(value);
            r.Mod[c] = true;
            if (r.Status == PBDWItemStatus.NotModified) r.Status = PBDWItemStatus.DataModified;
            else if (r.Status == PBDWItemStatus.New) r.Status = PBDWItemStatus.NewModified;
            Changed?.Invoke();
            return new PBInt(1);
        }

        /// <summary>Status of a row (column 0) or of one of its columns.</summary>
        public PBDWItemStatusValue GetItemStatus(PBLong row, PBAny column, PBDWBufferValue buffer)
        {
            DWRow r = RowAt(Buffer(buffer), row.v);
            if (r == null) return new PBDWItemStatusValue(PBDWItemStatus.NotModified);
            int c = Col(column);
            if (c < 0) return new PBDWItemStatusValue(r.Status);
            return new PBDWItemStatusValue(r.Mod[c] ? PBDWItemStatus.DataModified : PBDWItemStatus.NotModified);
        }

        public PBInt SetItemStatus(PBLong row, PBAny column, PBDWBufferValue buffer, PBDWItemStatusValue status)
        {
            DWRow r = RowAt(Buffer(buffer), row.v);
            if (r == null) return new PBInt(-1);
            int c = Col(column);
            if (c >= 0)
            {
                r.Mod[c] = status.Value == PBDWItemStatus.DataModified;
                if (r.Mod[c] && r.Status == PBDWItemStatus.NotModified) r.Status = PBDWItemStatus.DataModified;
                return new PBInt(1);
            }
            r.Status = status.Value;
            if (status.Value == PBDWItemStatus.NotModified) { Array.Clear(r.Mod, 0, r.Mod.Length); Array.Copy(r.Cur, r.Orig, r.Cur.Length); }
            if (status.Value == PBDWItemStatus.DataModified || status.Value == PBDWItemStatus.NewModified)
                for (int i = 0; i < r.Mod.Length; i++) r.Mod[i] = r.Mod[i] || Def.Columns[i].Update;
            return new PBInt(1);
        }

        // ---- update ----

        public PBInt Update() => Update(PBBoolean.True, PBBoolean.True);
        public PBInt Update(PBBoolean accept) => Update(accept, PBBoolean.True);

        /// <summary>Saves the changes to the update table: DELETE for deleted rows, INSERT for new
        /// modified rows, UPDATE (by the key's original values) for modified rows. Nothing is
        /// committed. 1, or -1 on the first failing statement.</summary>
        public PBInt Update(PBBoolean accept, PBBoolean resetFlags)
        {
            // The accept argument is ignored here. In PowerBuilder a true value runs AcceptText
            // before any SQL is sent, and the update gives -1 without saving when that fails.
            if (Def == null || Transaction == null || !Transaction.Connected() || Def.Table.Length == 0) return new PBInt(-1);
            List<DWColumn> keys = Def.Columns.Where(c => c.Key).ToList();
            string table = Quote(Def.Table);
            foreach (DWRow r in Deleted)
                if (!Run("delete from " + table + " where " + Where(keys), keys.Select(k => r.Orig[Def.Columns.IndexOf(k)]))) return new PBInt(-1);
            foreach (DWRow r in Primary.Concat(Filtered))
            {
                if (r.Status == PBDWItemStatus.NewModified)
                {
                    List<int> cols = Enumerable.Range(0, Def.Columns.Count).Where(i => Def.Columns[i].Update || (Def.Columns[i].Key && r.Cur[i] != null)).ToList();
                    string sql = "insert into " + table + " (" + string.Join(", ", cols.Select(i => DbColumn(Def.Columns[i]))) + ") values (" + string.Join(", ", cols.Select(_ => "?")) + ")";
                    if (!Run(sql, cols.Select(i => r.Cur[i]))) return new PBInt(-1);
                }
                else if (r.Status == PBDWItemStatus.DataModified)
                {
                    List<int> cols = Enumerable.Range(0, Def.Columns.Count).Where(i => r.Mod[i] && Def.Columns[i].Update).ToList();
                    if (cols.Count == 0) continue;
                    string sql = "update " + table + " set " + string.Join(", ", cols.Select(i => DbColumn(Def.Columns[i]) + " = ?")) + " where " + Where(keys);
                    if (!Run(sql, cols.Select(i => r.Cur[i]).Concat(keys.Select(k => r.Orig[Def.Columns.IndexOf(k)])))) return new PBInt(-1);
                }
            }
            if (resetFlags) ResetUpdate();
            Transaction.Ok(0);
            return new PBInt(1);
        }

        static string Quote(string name) => string.Join(".", name.Split('.').Select(p => p.StartsWith("\"") ? p : "\"" + p + "\""));
        static string DbColumn(DWColumn c) => Quote(c.DbName != null && c.DbName.Contains('.') ? c.DbName.Substring(c.DbName.LastIndexOf('.') + 1) : c.DbName ?? c.Name);
        static string Where(List<DWColumn> keys) => string.Join(" and ", keys.Select(k => DbColumn(k) + " = ?"));

        bool Run(string sql, IEnumerable<object> values)
        {
            try
            {
                using (OdbcCommand c = Transaction.Command(sql))
                {
                    DB.PBSQL.Bind(c, values);
                    c.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception e)
            {
                Transaction.Fail(e);
                DbError?.Invoke(Transaction.SQLDBCode.v, Transaction.SQLErrText.Value, sql);
                return false;
            }
        }

        // ---- filter, sort, find ----

        public PBInt SetFilter(PBString expression)
        {
            string f = expression.Value ?? "";
            if (f.Trim().Length > 0) try { DWExpression.Parse(f, Def); } catch (FormatException) { return new PBInt(-1); }
            filter = f.Trim();
            return new PBInt(1);
        }

        /// <summary>Rows that do not pass the filter go to the filter buffer; the others come back.</summary>
        public PBInt Filter()
        {
            List<DWRow> all = Primary.Concat(Filtered).ToList();
            Primary.Clear(); Filtered.Clear();
            Primary.AddRange(all);
            if (filter.Length > 0)
            {
                DWExpression e;
                try { e = DWExpression.Parse(filter, Def); } catch (FormatException) { return new PBInt(-1); }
                List<DWRow> keep = new List<DWRow>();
                for (int i = 1; i <= Primary.Count; i++)
                {
                    object v = e.Eval(this, i);
                    (v != null && DWExpression.Truth(v) ? keep : Filtered).Add(Primary[i - 1]);
                }
                Primary.Clear();
                Primary.AddRange(keep);
            }
            if (sort.Length > 0) Sort();
            current = Primary.Count == 0 ? 0 : Math.Max(1, Math.Min(current, Primary.Count));
            Changed?.Invoke();
            return new PBInt(1);
        }

        public PBInt SetSort(PBString expression)
        {
            string s = expression.Value ?? "";
            if (s.Trim().Length > 0) try { DWExpression.ParseSort(s, Def); } catch (FormatException) { return new PBInt(-1); }
            sort = s.Trim();
            return new PBInt(1);
        }

        /// <summary>Sorts the primary buffer by the sort keys (stable; nulls first).</summary>
        public PBInt Sort()
        {
            if (sort.Length == 0) return new PBInt(1);
            List<KeyValuePair<DWExpression, bool>> keys;
            try { keys = DWExpression.ParseSort(sort, Def); } catch (FormatException) { return new PBInt(-1); }
            List<KeyValuePair<DWRow, object[]>> rows = Primary.Select((r, i) => new KeyValuePair<DWRow, object[]>(r, keys.Select(k => k.Key.Eval(this, i + 1)).ToArray())).ToList();
            List<KeyValuePair<DWRow, object[]>> sorted = rows.OrderBy(x => x, Comparer<KeyValuePair<DWRow, object[]>>.Create((a, b) =>
            {
                for (int k = 0; k < keys.Count; k++)
                {
                    object x = a.Value[k], y = b.Value[k];
                    int c = x == null ? (y == null ? 0 : -1) : y == null ? 1 : DWExpression.Compare(x, y);
                    if (c != 0) return keys[k].Value ? -c : c;
                }
                return 0;
            })).ToList();
            Primary.Clear();
            Primary.AddRange(sorted.Select(x => x.Key));
            Changed?.Invoke();
            return new PBInt(1);
        }

        /// <summary>The first row from start to end (backwards when start &gt; end) where the expression is true; 0 if none, -1 for a bad expression.</summary>
        public PBLong Find(PBString expression, PBLong start, PBLong end)
        {
            DWExpression e;
            try { e = DWExpression.Parse(expression.Value ?? "", Def); } catch (FormatException) { return new PBLong(-1); }
            int from = Math.Max(1, start.v), to = Math.Min(end.v, Primary.Count);
            if (start.v > end.v) { from = Math.Min(start.v, Primary.Count); to = Math.Max(1, end.v); }
            int step = from <= to ? 1 : -1;
            for (int i = from; step > 0 ? i <= to : i >= to; i += step)
            {
                object v = e.Eval(this, i);
                if (v != null && DWExpression.Truth(v)) return new PBLong(i);
            }
            return new PBLong(0);
        }

        /// <summary>The next row from row on whose group (the definition's groups up to level, else the sort key
        /// of that level) differs from the row before; 0 if none.</summary>
        public PBLong FindGroupChange(PBLong row, PBInt level)
        {
            List<KeyValuePair<DWExpression, bool>> keys;
            bool groups = Def != null && Def.Groups.Count > 0;
            if (groups && (level.v < 1 || level.v > Def.Groups.Count)) return new PBLong(-1);
            try { keys = DWExpression.ParseSort(groups ? string.Join(", ", Def.Groups.Take(level.v)) : sort, Def); } catch (FormatException) { return new PBLong(-1); }
            if (keys.Count == 0) return new PBLong(row.v >= 1 && row.v <= Primary.Count ? row.v : 0);
            // With no groups in the definition, this stub falls back to the sort key of the given
            // level. In PowerBuilder FindGroupChange works only on the DataWindow's groups and
            // gives -1 for a level with no group.
            List<DWExpression> k = groups ? keys.Select(x => x.Key).ToList() : new List<DWExpression> { keys[Math.Max(0, Math.Min(level.v, keys.Count) - 1)].Key };
            for (int i = Math.Max(1, row.v); i <= Primary.Count; i++)
                if (i == 1 || k.Any(e => DWExpression.Compare(e.Eval(this, i) ?? "", e.Eval(this, i - 1) ?? "") != 0)) return new PBLong(i);
            return new PBLong(0);
        }

        // ---- selection and current row ----

        public PBInt SelectRow(PBLong row, PBBoolean select)
        {
            if (row.v == 0) Primary.ForEach(r => r.Selected = select);
            else if (RowAt(Primary, row.v) is DWRow r) r.Selected = select;
            else return new PBInt(-1);
            Changed?.Invoke();
            return new PBInt(1);
        }
        public PBBoolean IsSelected(PBLong row) => new PBBoolean(RowAt(Primary, row.v)?.Selected ?? false);
        public PBLong GetSelectedRow(PBLong after)
        {
            for (int i = Math.Max(0, after.v); i < Primary.Count; i++) if (Primary[i].Selected) return new PBLong(i + 1);
            return new PBLong(0);
        }
        public PBLong GetRow() => new PBLong(current);
        public PBInt SetRow(PBLong row)
        {
            if (row.v < 1 || row.v > Primary.Count) return new PBInt(-1);
            if (current != row.v) { current = row.v; RowFocusChanged?.Invoke(current); }
            return new PBInt(1);
        }
        public PBInt ScrollToRow(PBLong row) => SetRow(new PBLong(Math.Max(1, Math.Min(row.v, Primary.Count))));
        public PBInt SetColumn(PBAny column) { int c = Col(column); if (c < 0) return new PBInt(-1); this.column = c + 1; return new PBInt(1); }
        internal int CurrentColumn => column;
        public PBString GetText() => current == 0 ? new PBString("") : new PBString(PBConvert.ToText(Value(current, column - 1)) ?? "");

        // ---- child DataWindows ----

        /// <summary>The drop-down DataWindow of a column, with its own definition and rows.</summary>
        public PBInt GetChild(PBString column, ref PBDataWindowChild child)
        {
            PBDataWindowChild c = Child(column.Value);
            if (c == null) return new PBInt(-1);
            child = c;
            return new PBInt(1);
        }
        public PBInt GetChild<T>(PBString column, ref T child) where T : PBDataWindowChild
        {
            PBDataWindowChild c = Child(column.Value);
            if (!(c is T t)) return new PBInt(-1);
            child = t;
            return new PBInt(1);
        }

        internal PBDataWindowChild Child(string column)
        {
            DWColumn col = Def?.Column(column ?? "");
            if (col?.Dddw == null) return null;
            if (!children.TryGetValue(col.Name, out PBDataWindowChild c))
            {
                c = new PBDataWindowChild();
                c.DataObject = new PBString(col.Dddw);
                c.Transaction = Transaction;
                children[col.Name] = c;
            }
            return c;
        }

        /// <summary>The display value of a column: its drop-down's display column or its value list's text.</summary>
        internal object LookupDisplay(int row, int col)
        {
            object v = Value(row, col);
            if (v == null || Def == null || col < 0 || col >= Def.Columns.Count) return v;
            DWColumn c = Def.Columns[col];
            if (c.Values.Count > 0)
                return c.Values.Where(p => DWExpression.Compare(c.Coerce(p.Value) ?? "", v) == 0).Select(p => (object)p.Key).FirstOrDefault() ?? v;
            PBDataWindowChild ch = Child(c.Name);
            if (ch?.Def == null) return v;
            int data = ch.Def.Index(c.DddwData), disp = ch.Def.Index(c.DddwDisplay);
            for (int i = 1; i <= ch.Primary.Count; i++)
                if (data >= 0 && DWExpression.Compare(ch.Value(i, data) ?? "", v) == 0) return disp >= 0 ? ch.Value(i, disp) : v;
            return v;
        }

        // ---- copy, import, export ----

        /// <summary>Copies rows start..end of a buffer into the target before row `before` (0 or past the end: appended), as new rows.</summary>
        public PBInt RowsCopy(PBLong start, PBLong end, PBDWBufferValue from, PBPowerObject target, PBLong before, PBDWBufferValue to)
        {
            PBDataStore t = target as PBDataStore ?? (target as Win.PBDataWindow)?.data;
            List<DWRow> src = Buffer(from);
            if (t == null || Def == null || start.v < 1 || start.v > src.Count) return new PBInt(-1);
            if (t.Def == null) t.Use(Def);
            List<DWRow> dst = t.Buffer(to);
            int at = before.v <= 0 || before.v > dst.Count ? dst.Count : before.v - 1;
            int n = t.Def.Columns.Count;
            foreach (DWRow r in src.Skip(start.v - 1).Take(Math.Min(end.v, src.Count) - start.v + 1).ToList())
            {
                DWRow c = new DWRow(n, PBDWItemStatus.NewModified);
                for (int i = 0; i < n; i++)
                {
                    int k = Def.Index(t.Def.Columns[i].Name);
                    c.Cur[i] = k >= 0 ? t.Def.Columns[i].Coerce(r.Cur[k]) : null;
                    c.Mod[i] = c.Cur[i] != null;
                }
                dst.Insert(at++, c);
            }
            if (t.current == 0 && t.Primary.Count > 0) t.current = 1;
            t.Changed?.Invoke();
            return new PBInt(1);
        }

        /// <summary>Writes the primary rows: CSV, Text (tab-separated), XML, or Excel (tab-separated text with headings,
        /// which the spreadsheet stand-in opens). 1, or -1 when the file can't be written.</summary>
        public PBInt SaveAs(PBString file, PBSaveAsTypeValue type, PBBoolean headings)
        {
            if (Def == null || string.IsNullOrEmpty(file.Value)) return new PBInt(-1);
            try
            {
                string p = PBSystemFunctions.LocalPath(file.Value);
                if (type.Value == PBSaveAsType.XML) File.WriteAllText(p, AsXml());
                else if (type.Value == PBSaveAsType.CSV) File.WriteAllText(p, AsDelimited(',', headings));
                else File.WriteAllText(p, AsDelimited('\t', type.Value == PBSaveAsType.Text ? (bool)headings : true));
                return new PBInt(1);
            }
            catch (Exception) { return new PBInt(-1); }
        }

        internal string AsText(bool headings) => AsDelimited('\t', headings);

        string AsDelimited(char sep, bool headings)
        {
            StringBuilder b = new StringBuilder();
            Func<string, string> q = s => sep == ',' && s.IndexOfAny(new[] { ',', '"', '\n' }) >= 0 ? "\"" + s.Replace("\"", "\"\"") + "\"" : s.Replace(sep, ' ');
            if (headings) b.Append(string.Join(sep.ToString(), Def.Columns.Select(c => q(c.Name)))).Append("\r\n");
            foreach (DWRow r in Primary)
                b.Append(string.Join(sep.ToString(), r.Cur.Select(v => q(v is DateTime t ? PBSystemFunctions.FormatDateTime(t, "yyyy-mm-dd hh:mm:ss") : PBConvert.ToText(v) ?? "")))).Append("\r\n");
            return b.ToString();
        }

        string AsXml()
        {
            string root = string.IsNullOrEmpty(Def.Name) ? "datawindow" : Def.Name;
            StringBuilder b = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<" + root + ">\r\n");
            foreach (DWRow r in Primary)
            {
                b.Append(" <" + root + "_row>\r\n");
                for (int i = 0; i < Def.Columns.Count; i++)
                    if (r.Cur[i] != null)
                        b.Append("  <").Append(Def.Columns[i].Name).Append('>').Append(System.Security.SecurityElement.Escape(r.Cur[i] is DateTime t
                            ? PBSystemFunctions.FormatDateTime(t, "yyyy-mm-ddThh:mm:ss") : PBConvert.ToText(r.Cur[i]))).Append("</").Append(Def.Columns[i].Name).Append(">\r\n");
                b.Append(" </" + root + "_row>\r\n");
            }
            return b.Append("</" + root + ">\r\n").ToString();
        }

        /// <summary>Appends rows from a file: CSV or tab-separated text (columns in order; an optional
        /// first argument is the first line to read), or XML whose row elements hold one element per
        /// column name. Gives the number of rows imported, or PowerBuilder's codes: -1 when it holds no rows, -2 when it is
        /// empty, -5 when the file can't be opened, -11 when the XML is not well formed.</summary>
        public PBLong ImportFile(PBSaveAsTypeValue type, PBString file, params PBAny[] args)
        {
            string p = PBSystemFunctions.LocalPath(file.Value);
            if (Def == null) return new PBLong(-1);
            if (p == null || !File.Exists(p)) return new PBLong(-5);
            return ImportString(type, new PBString(File.ReadAllText(p)), args);
        }
        /// <summary>
        /// Only a name ending in .xml is read as XML here, and every other file is read as
        /// tab-separated text. PowerBuilder also takes the format from other extensions, so a .csv
        /// file is read as comma-separated there.
        /// </summary>
        public PBLong ImportFile(PBString file) => ImportFile(file.Value?.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) == true ? PBSaveAsType.XML : PBSaveAsType.Text, file);

        public PBLong ImportString(PBSaveAsTypeValue type, PBString text, params PBAny[] args)
        {
            if (Def == null || ((IPBValue)text).IsNull) return new PBLong(-1);
            if (text.Value.Trim().Length == 0) return new PBLong(-2);
            List<object[]> rows = new List<object[]>();
            if (type.Value == PBSaveAsType.XML)
            {
                XmlDocument x = new XmlDocument();
                try { x.LoadXml(text.Value); } catch (XmlException) { return new PBLong(-11); }
                foreach (XmlElement row in x.DocumentElement.ChildNodes.OfType<XmlElement>())
                {
                    object[] v = new object[Def.Columns.Count];
                    foreach (XmlElement c in row.ChildNodes.OfType<XmlElement>())
                    {
                        int k = Def.Index(c.LocalName);
                        if (k >= 0) v[k] = c.InnerText;
                    }
                    rows.Add(v);
                }
            }
            else
            {
                char sep = type.Value == PBSaveAsType.CSV ? ',' : '\t';
                // Only the first optional argument, the first line to read, is honoured in this
                // stub. PowerBuilder's ImportFile and ImportString also take an end row, a start
                // and end column and the DataWindow column to start in, and these are ignored
                // here.
                int first = args != null && args.Length > 0 && !args[0].IsNull ? (int)PBConvert.ToDecimal(args[0].Obj) : 1;
                string[] lines = text.Value.Replace("\r", "").Split('\n');
                for (int i = Math.Max(1, first); i <= lines.Length; i++)
                {
                    if (lines[i - 1].Length == 0) continue;
                    List<string> cells = SplitDelimited(lines[i - 1], sep);
                    rows.Add(cells.Take(Def.Columns.Count).Cast<object>().Concat(Enumerable.Repeat<object>(null, Math.Max(0, Def.Columns.Count - cells.Count))).ToArray());
                }
            }
            if (rows.Count == 0) return new PBLong(-1);
            foreach (object[] v in rows)
            {
                DWRow r = new DWRow(Def.Columns.Count, PBDWItemStatus.NewModified);
                for (int i = 0; i < v.Length; i++)
                {
                    // the imported values are also the row's original values, as RowsCopy leaves them
                    r.Cur[i] = r.Orig[i] = v[i] is string s && s.Length == 0 ? null : Def.Columns[i].Coerce(v[i]);
                    r.Mod[i] = r.Cur[i] != null;
                }
                Primary.Add(r);
            }
            if (current == 0) current = 1;
            Changed?.Invoke();
            return new PBLong(rows.Count);
        }

        static List<string> SplitDelimited(string line, char sep)
        {
            List<string> cells = new List<string>();
            StringBuilder b = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < line.Length && line[i + 1] == '"') { b.Append('"'); i++; }
                    else if (c == '"') quoted = false;
                    else b.Append(c);
                }
                else if (c == '"' && b.Length == 0) quoted = true;
                else if (c == sep) { cells.Add(b.ToString()); b.Clear(); }
                else b.Append(c);
            }
            cells.Add(b.ToString());
            return cells;
        }

        // ---- SQL and syntax ----

        public PBString GetSQLSelect() => new PBString(select ?? "");
        public PBInt SetSQLSelect(PBString sql) { if (Def == null) return new PBInt(-1); select = sql.Value; return new PBInt(1); }

        /// <summary>Replaces the DataWindow object by the given definition text (see SyntaxFromSQL).</summary>
        public PBInt Create(PBString syntax, ref PBString error)
        {
            try
            {
                DataWindowDefinition d = DataWindowDefinition.Parse(syntax.Value ?? "");
                if (d.Columns.Count == 0) { error = new PBString("The syntax defines no columns"); return new PBInt(-1); }
                Use(d);
                error = new PBString("");
                return new PBInt(1);
            }
            catch (Exception e) { error = new PBString(e.Message); return new PBInt(-1); }
        }

        // ---- Modify and Describe ----

        /// <summary>Sets object properties: "obj.prop=value obj2.prop=value …" (a value may be quoted);
        /// DataWindow.Table.Select replaces the SELECT. Gives "" or an error text.</summary>
        public PBString Modify(PBString modification)
        {
            string s = modification.Value ?? "";
            int i = 0;
            while (true)
            {
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                if (i >= s.Length) break;
                int eq = s.IndexOf('=', i);
                if (eq < 0) return new PBString("Line 1  Column " + (i + 1) + ": incorrect syntax.");
                string key = s.Substring(i, eq - i).Trim();
                i = eq + 1;
                while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
                string value;
                if (i < s.Length && (s[i] == '\'' || s[i] == '"'))
                {
                    char q = s[i];
                    int end = i + 1;
                    StringBuilder b = new StringBuilder();
                    for (; end < s.Length; end++)
                    {
                        if (s[end] == '~' && end + 1 < s.Length) { b.Append(s[++end]); continue; }
                        if (s[end] == q) break;
                        b.Append(s[end]);
                    }
                    value = b.ToString();
                    i = end + 1;
                }
                else
                {
                    int end = i;
                    while (end < s.Length && !char.IsWhiteSpace(s[end])) end++;
                    value = s.Substring(i, end - i);
                    i = end;
                }
                int dot = key.IndexOf('.');
                if (key.StartsWith("#") && dot > 1 && int.TryParse(key.Substring(1, dot - 1), out int n) && n >= 1 && n <= (Def?.Columns.Count ?? 0))
                    key = Def.Columns[n - 1].Name + key.Substring(dot); // #n is the column's name
                if (key.Equals("DataWindow.Table.Select", StringComparison.OrdinalIgnoreCase)) select = value;
                else props[key] = value;
            }
            Changed?.Invoke();
            return new PBString("");
        }

        /// <summary>Reads properties (space-separated, answers newline-separated): object properties
        /// (name, type, coltype, x, width, visible, …), DataWindow.Column.Count, DataWindow.Objects,
        /// DataWindow.Table.Select, DataWindow.Syntax and Evaluate('expr', row). "!" for an unknown
        /// object or property, "?" for one that has no value.</summary>
        public PBString Describe(PBString properties)
        {
            List<string> answers = new List<string>();
            foreach (string p in SplitProperties(properties.Value ?? "")) answers.Add(DescribeOne(p));
            return new PBString(string.Join("\n", answers));
        }

        static IEnumerable<string> SplitProperties(string s)
        {
            int depth = 0, start = 0;
            char quote = '\0';
            for (int i = 0; i <= s.Length; i++)
            {
                char c = i < s.Length ? s[i] : ' ';
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '\'' || c == '"') quote = c;
                else if (c == '(') depth++;
                else if (c == ')') depth--;
                else if (char.IsWhiteSpace(c) && depth == 0)
                {
                    if (i > start) yield return s.Substring(start, i - start);
                    start = i + 1;
                }
            }
            if (quote != '\0' && start < s.Length) yield return s.Substring(start);   // a quote left open: the rest is one (unknown) property
        }

        string DescribeOne(string p)
        {
            if (p.StartsWith("Evaluate(", StringComparison.OrdinalIgnoreCase) && p.EndsWith(")"))
            {
                string inner = p.Substring(9, p.Length - 10);
                List<string> parts = DWExpression.SplitTop(inner);
                string expr = parts[0].Trim().Trim('\'', '"');
                int row = parts.Count > 1 && int.TryParse(parts[1].Trim(), out int r) ? r : 0;
                try
                {
                    object v = DWExpression.Parse(expr, Def).Eval(this, row == 0 ? Math.Max(current, 1) : row);
                    return v == null ? "" : v is bool b ? (b ? "true" : "false") : PBConvert.ToText(v);
                }
                catch (FormatException) { return "!"; }
            }
            if (props.TryGetValue(p, out string set)) return set;
            if (Def == null) return "!";
            switch (p.ToLowerInvariant())
            {
                case "datawindow.column.count": return Def.Columns.Count.ToString(CultureInfo.InvariantCulture);
                case "datawindow.table.select": return (select ?? "").Replace("~", "~~").Replace("\"", "~\""); // quotes escaped, as Modify reads them back
                case "datawindow.syntax": return Source();
                case "datawindow.objects": return string.Join("\t", Def.Columns.Select(c => c.Name).Concat(Def.Texts.Keys).Concat(Def.Buttons.Keys));
                case "datawindow.readonly": return "no";
                case "datawindow.firstrowonpage": return (Page?.Invoke()?[0] ?? Math.Min(1, Primary.Count)).ToString(CultureInfo.InvariantCulture);
                case "datawindow.lastrowonpage": return (Page?.Invoke()?[1] ?? Primary.Count).ToString(CultureInfo.InvariantCulture);
            }
            int dot = p.IndexOf('.');
            if (dot < 0) return "!";
            string obj = p.Substring(0, dot), prop = p.Substring(dot + 1).ToLowerInvariant();
            DWColumn col = obj.StartsWith("#") && int.TryParse(obj.Substring(1), out int n) && n >= 1 && n <= Def.Columns.Count ? Def.Columns[n - 1] : Def.Column(obj);
            bool button = col == null && Def.Buttons.ContainsKey(obj);
            if (col == null && !button && !Def.Texts.ContainsKey(obj)) return "!";
            if (col != null && props.TryGetValue(col.Name + "." + prop, out set)) return set;
            int index = col != null ? Def.Columns.IndexOf(col) : Def.Columns.Count + Def.Texts.Keys.ToList().FindIndex(k => k.Equals(obj, StringComparison.OrdinalIgnoreCase));
            switch (prop)
            {
                case "name": return col?.Name ?? obj;
                case "type": return col != null ? "column" : button ? "button" : "text";
                case "coltype": return col?.PBType ?? "!";
                case "text": return button ? Def.Buttons[obj][1] : col == null ? Def.Texts[obj] : "!";
                case "visible": return col?.Hidden == true ? "0" : "1";
                // The position and size answers are made up here: every object is 311 wide and 64
                // high, with x stepping 320 per column. In PowerBuilder Describe gives the values
                // from the object's definition. Only values that Modify has set, which are checked
                // first above, stand in for them.
                case "x": return (9 + 320 * (col != null ? index : Math.Max(0, Def.Columns.FindIndex(c => obj.StartsWith(c.Name, StringComparison.OrdinalIgnoreCase))))).ToString(CultureInfo.InvariantCulture);
                case "y": return col != null ? "8" : "4";
                case "width": return "311";
                case "height": return "64";
                case "x1": case "x2": case "y1": case "y2": return "0";
                case "edit.style": return col?.Dddw != null ? "dddw" : col?.Values.Count > 0 ? "ddlb" : "edit";
                case "dddw.displaycolumn": return col?.DddwDisplay ?? "?";
                case "dddw.datacolumn": return col?.DddwData ?? "?";
                case "dddw.name": return col?.Dddw ?? "?";
                case "protect": return "0";
                case "border": return "0";
                case "background.color": return "536870912";   // the painter's default: transparent
                case "band": return col != null || button ? "detail" : "header";
            }
            return "?";
        }

        internal string Property(string obj, string prop) => DescribeOne(obj + "." + prop);

        /// <summary>DataWindow.Syntax: the object as PowerBuilder source, one element a line (release, datawindow,
        /// the bands, table with its columns, SELECT and arguments, then a text(…) or column(…) for each object with
        /// its place and every property Modify set).</summary>
        string Source()
        {
            StringBuilder b = new StringBuilder("release 9;\r\n");
            b.Append("datawindow(").Append(Properties("datawindow", "units", "0")).Append(")\r\n");
            foreach (string band in new[] { "header", "detail", "summary", "footer" }) b.Append(band).Append('(').Append(Properties(band, "height", "64")).Append(")\r\n");
            b.Append("table(").Append(string.Join("\r\n ", Def.Columns.Select(c => "column=(type=" + c.Type + " name=" + c.Name + " dbname=" + Quoted(c.DbName ?? c.Name) + " )")));
            b.Append("\r\n retrieve=").Append(Quoted(select ?? ""));
            if (Def.Arguments.Count > 0) b.Append(" arguments=(").Append(string.Join(",", Def.Arguments.Select(a => "(" + Quoted(a.Key) + ", " + a.Value + ")"))).Append(')');
            b.Append(" )\r\n");
            foreach (KeyValuePair<string, string> t in Def.Texts) b.Append("text(").Append(Properties(t.Key, "band", "header", "text", t.Value)).Append(")\r\n");
            for (int i = 0; i < Def.Columns.Count; i++) b.Append("column(").Append(Properties(Def.Columns[i].Name, "band", "detail", "id", (i + 1).ToString(CultureInfo.InvariantCulture))).Append(")\r\n");
            return b.ToString();
        }

        /// <summary>An element's properties (name value pairs given first): its name and place, then those Modify
        /// set; names in lower case, values other than whole numbers in quotes.</summary>
        string Properties(string obj, params string[] given)
        {
            Dictionary<string, string> p = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            bool named = Def.Column(obj) != null || Def.Texts.ContainsKey(obj);
            if (named) p["name"] = obj;
            for (int i = 0; i + 1 < given.Length; i += 2) p[given[i]] = given[i + 1];
            if (named) foreach (string n in new[] { "x", "y", "width", "height", "visible" }) p[n] = DescribeOne(obj + "." + n);
            foreach (KeyValuePair<string, string> kv in props.Where(kv => kv.Key.StartsWith(obj + ".", StringComparison.OrdinalIgnoreCase)))
                p[kv.Key.Substring(obj.Length + 1)] = kv.Value;
            return string.Concat(p.Select(kv => kv.Key.ToLowerInvariant() + "=" + (kv.Key == "name" || kv.Key == "band" || int.TryParse(kv.Value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n) ? kv.Value : Quoted(kv.Value)) + " "));
        }

        static string Quoted(string v) => "\"" + v.Replace("~", "~~").Replace("\"", "~\"").Replace("\r", "~r").Replace("\n", "~n") + "\"";

        // ---- late-bound access (dw.Object) ----

        PBAny IPBExtTarget.GetMember(string name)
            => name.Equals("datawindow", StringComparison.OrdinalIgnoreCase) || Def?.Column(name) != null || (Def?.Texts.ContainsKey(name) ?? false) || props.Keys.Any(k => k.StartsWith(name + ".", StringComparison.OrdinalIgnoreCase))
                ? new PBAny((object)new PBExtObject(new DWObjectProperties(this, name))) : new PBAny((object)new PBString(DescribeOne(name)));
        void IPBExtTarget.SetMember(string name, PBAny value) => Modify(new PBString(name + "='" + PBConvert.ToText(value.Obj) + "'"));
        IPBExtTarget IPBExtTarget.Member(string name) => new DWObjectProperties(this, name);

        /// <summary>dw.Object.column.Primary[rows] (one row: its value; several: an any array of them).</summary>
        PBAny IPBExtTarget.GetData(string column, int buffer, PBUnboundedLongArray rows, bool original)
        {
            PBDWBufferValue b = new PBDWBufferValue((PBDWBuffer)buffer);
            if (rows == null || rows.UpperBound == 1)
                return PBExtObject.Wrap(Item(rows == null ? new PBLong(current) : rows[1], new PBString(column), b, original));
            PBUnboundedAnyArray r = new PBUnboundedAnyArray();
            for (int i = 1; i <= rows.UpperBound; i++) r.Add(PBExtObject.Wrap(Item(rows[i], new PBString(column), b, original)));
            return new PBAny((object)r);
        }
        void IPBExtTarget.SetData(string column, int buffer, PBUnboundedLongArray rows, PBAny value)
        {
            for (int i = 1; i <= (rows?.UpperBound ?? 0); i++) SetItem(rows[i], new PBString(column), value.Obj is PBUnboundedAnyArray a ? (object)a[i] : value);
        }
        /// <summary>dw.Object[name, false] (an object), dw.Object[name, true] (a value) and
        /// dw.Object[column, buffer, rows(, current)] with the generator's buffer numbers (1 Primary, 2 Delete, 3 Filter).</summary>
        object IPBExtTarget.GetIndex(object[] indexes)
        {
            IPBExtTarget t = this;
            string name = PBConvert.ToText(indexes[0]);
            if (indexes.Length < 3)
                return indexes.Length == 2 && indexes[1] is PBBoolean f && !(bool)f ? new PBAny((object)new PBExtObject(t.Member(name))) : t.GetMember(name);
            return t.GetData(name, (int)PBConvert.ToDecimal(indexes[1]) - 1, IndexRows(indexes[2]), indexes.Length > 3 && indexes[3] is PBBoolean c && !(bool)c);
        }
        void IPBExtTarget.SetIndex(object[] indexes, PBAny value)
        {
            IPBExtTarget t = this;
            if (indexes.Length < 3) t.SetMember(PBConvert.ToText(indexes[0]), value);
            else t.SetData(PBConvert.ToText(indexes[0]), (int)PBConvert.ToDecimal(indexes[1]) - 1, IndexRows(indexes[2]), value);
        }
        static PBUnboundedLongArray IndexRows(object rows) => rows as PBUnboundedLongArray ?? new PBUnboundedLongArray(new PBLong((int)PBConvert.ToDecimal(rows)));
        PBAny IPBExtTarget.Invoke(string name, object[] args) => new PBAny((object)new PBString(DescribeOne(name)));
        object IPBExtTarget.Value() => this;
    }

    /// <summary>One object of a DataWindow (a column, a text, "datawindow", or a property path like
    /// datawindow.print): its properties read through Describe and set through Modify.</summary>
    internal class DWObjectProperties : IPBExtTarget
    {
        readonly PBDataStore ds;
        readonly string path;
        internal DWObjectProperties(PBDataStore d, string p) { ds = d; path = p; }

        public PBAny GetMember(string name)
        {
            string full = path + "." + name;
            string v = ds.Describe(new PBString(full)).Value;
            return v == "?" || v == "!" ? new PBAny((object)new PBExtObject(new DWObjectProperties(ds, full))) : new PBAny(new PBString(v));
        }
        public void SetMember(string name, PBAny value)
        {
            object v = value.Obj;
            string text = v is PBBoolean b ? (b ? "1" : "0") : PBConvert.ToText(v) ?? "";
            ds.Modify(new PBString(path + "." + name + "='" + text.Replace("'", "~'") + "'"));
        }
        public IPBExtTarget Member(string name) => new DWObjectProperties(ds, path + "." + name);
        public PBAny GetData(string column, int buffer, PBUnboundedLongArray rows, bool original) => ((IPBExtTarget)ds).GetData(path, buffer, rows, original);
        public void SetData(string column, int buffer, PBUnboundedLongArray rows, PBAny value) => ((IPBExtTarget)ds).SetData(path, buffer, rows, value);
        public object GetIndex(object[] indexes)
        {
            // dw.Object.column[row] or dw.Object.column.Primary[rows]
            PBUnboundedLongArray rows = indexes.Length > 0 && indexes[indexes.Length - 1] is PBUnboundedLongArray r ? r : new PBUnboundedLongArray(new PBLong((int)PBConvert.ToDecimal(indexes[0])));
            return ((IPBExtTarget)ds).GetData(path, 0, rows, false);
        }
        public void SetIndex(object[] indexes, PBAny value)
        {
            PBUnboundedLongArray rows = indexes.Length > 0 && indexes[indexes.Length - 1] is PBUnboundedLongArray r ? r : new PBUnboundedLongArray(new PBLong((int)PBConvert.ToDecimal(indexes[0])));
            ((IPBExtTarget)ds).SetData(path, 0, rows, value);
        }
        public PBAny Invoke(string name, object[] args) => GetMember(name);
        public object Value() => ds.Describe(new PBString(path + ".name")).Value;
        internal PBDWObject AsDWObject() => new PBDWObject { Owner = ds, DWName = path };
    }

    /// <summary>What dw.Object gives to C# dynamic code: member access walks columns and properties,
    /// indexing reads and writes column data, and a cast gives the PBExtObject accessor.</summary>
    internal class DWObjectAccess : System.Dynamic.DynamicObject
    {
        readonly PBExtObject ext;
        internal DWObjectAccess(PBExtObject e) { ext = e; }
        IPBExtTarget T => (IPBExtTarget)ext.Target;

        public override bool TryConvert(System.Dynamic.ConvertBinder binder, out object result)
        {
            if (binder.Type.IsAssignableFrom(typeof(PBExtObject))) { result = ext; return true; }
            if (binder.Type == typeof(PBDWObject)) { result = ext.Target is PBDataStore d ? new PBDWObject { Owner = d, DWName = null } : (PBDWObject)ext; return true; }
            result = null;
            return false;
        }
        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
            result = new DWObjectAccess(new PBExtObject(T.Member(binder.Name)));
            return true;
        }
        public override bool TrySetMember(System.Dynamic.SetMemberBinder binder, object value)
        {
            T.SetMember(binder.Name, new PBAny(value));
            return true;
        }
        public override bool TryGetIndex(System.Dynamic.GetIndexBinder binder, object[] indexes, out object result)
        {
            result = T.GetIndex(indexes);
            return true;
        }
        public override bool TrySetIndex(System.Dynamic.SetIndexBinder binder, object[] indexes, object value)
        {
            T.SetIndex(indexes, new PBAny(value));
            return true;
        }
    }
}
