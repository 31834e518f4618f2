// Stands in for the PowerBuilder .NET runtime (Sybase.PowerBuilder, .DB): the transaction object
// and embedded SQL, handed to the database through System.Data.Odbc. A statement is its text
// fragments with a ? marker between each two (the host variables, bound as ODBC parameters).
// As PowerBuilder does, every statement sets SQLCode (0 ok, 100 no row, -1 error), SQLErrText,
// SQLDBCode and SQLNRows; nothing throws. The transaction runs with AutoCommit off: work is kept
// until COMMIT (or dropped by ROLLBACK).
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Sybase.PowerBuilder
{
    public class PBTransaction : PBNonVisualObject
    {
        /// <summary>
        /// DBMS is never read in this stub, so every CONNECT opens an ODBC connection, whereas
        /// PowerBuilder picks the database interface from this value.
        /// </summary>
        public PBString DBMS = PBString.DefaultValue;
        public PBString DBParm = PBString.DefaultValue;
        public PBString Lock = PBString.DefaultValue;
        public PBString ServerName = PBString.DefaultValue;
        public PBString Database = PBString.DefaultValue;
        public PBString LogId = PBString.DefaultValue;
        public PBString LogPass = PBString.DefaultValue;
        public PBBoolean AutoCommit = PBBoolean.False;
        public PBLong SQLCode;
        public PBLong SQLNRows;
        public PBLong SQLDBCode;
        public PBString SQLErrText = PBString.DefaultValue;

        internal OdbcConnection Connection;
        internal OdbcTransaction Tx;

        public PBInt TriggerEvent(string name) => base.TriggerEvent(new PBString(name));

        /// <summary>Fills the object from a structure's any-array form; gives the number of values taken.</summary>
        public PBLong FromUnboundedAnyArray(PBUnboundedAnyArray values) => new PBLong(values == null ? 0 : values.UpperBound);

        /// <summary>DataWindow source for a SELECT in the given presentation style ("style(type=Grid)").</summary>
        public PBString SyntaxFromSQL(PBString sql, PBString presentation, ref PBString err)
        {
            if (Connection == null) { err = new PBString("Not connected"); return new PBString(""); }
            try
            {
                using (OdbcCommand c = Command(sql.Value + ""))
                using (OdbcDataReader r = c.ExecuteReader(CommandBehavior.SchemaOnly))
                {
                    err = new PBString("");
                    return new PBString(DataWindowDefinition.FromSchema(sql.Value, r.GetSchemaTable(), presentation.Value).ToSyntax());
                }
            }
            catch (OdbcException e) { err = new PBString(e.Message); return new PBString(""); }
        }

        internal OdbcCommand Command(string sql)
        {
            OdbcCommand c = Connection.CreateCommand();
            c.CommandText = sql;
            c.Transaction = Tx;
            return c;
        }

        internal void Ok(long rows, int code = 0)
        {
            SQLCode = new PBLong(code);
            SQLNRows = new PBLong(rows);
            SQLDBCode = new PBLong(0);
            SQLErrText = new PBString("");
        }

        internal void Fail(Exception e)
        {
            SQLCode = new PBLong(-1);
            SQLNRows = new PBLong(0);
            SQLDBCode = new PBLong(e is OdbcException o && o.Errors.Count > 0 ? o.Errors[0].NativeError : -1);
            SQLErrText = new PBString(e.Message);
        }

        internal bool Connected()
        {
            if (Connection != null) return true;
            SQLCode = new PBLong(-1);
            SQLErrText = new PBString("Transaction not connected");
            return false;
        }

        // Lock names the isolation level of the transactions (RU, RC, RR, TS); without one the database's default holds
        internal void Begin()
        {
            int i = Array.IndexOf(new[] { "RU", "RC", "RR", "TS" }, (Lock.Value ?? "").ToUpperInvariant());
            Tx = i < 0 ? Connection.BeginTransaction() : Connection.BeginTransaction(new[] { IsolationLevel.ReadUncommitted,
                IsolationLevel.ReadCommitted, IsolationLevel.RepeatableRead, IsolationLevel.Serializable }[i]);
        }

        /// <summary>The ODBC connect string in DBParm: ConnectString='…'.</summary>
        internal string ConnectString()
        {
            Match m = Regex.Match(DBParm.Value ?? "", @"ConnectString\s*=\s*'([^']*)'", RegexOptions.IgnoreCase);
            if (m.Success) return m.Groups[1].Value;
            string s = "DSN=" + (Database.Value ?? "");
            if (!string.IsNullOrEmpty(LogId.Value)) s += ";UID=" + LogId.Value + ";PWD=" + LogPass.Value;
            return s;
        }
    }

    /// <summary>Prototype of an argument of a database procedure or function.</summary>
    public class PBObProtoArg
    {
        internal readonly string Name;
        internal readonly PBDataType Type;
        internal readonly PBArgCallingConvention Convention;
        public PBObProtoArg(string name, string typeName, PBDataType type, bool isInput, PBArgCallingConvention convention)
        { Name = name; Type = type; Convention = convention; }
    }

    /// <summary>Result of a database function call.</summary>
    public class PBObReturnArg
    {
        internal readonly PBDataType Type;
        public IPBValue returnValue;
        public PBObReturnArg(PBDataType type) { Type = type; }
    }
}

namespace Sybase.PowerBuilder.DB
{
    public class DBOutputVarInfo
    {
        internal readonly bool Reference;
        public DBOutputVarInfo(bool bReference) { Reference = bReference; }
    }

    /// <summary>An embedded SQL statement: text fragments around the host variables, the input
    /// values, and the output variables of SELECT … INTO / FETCH … INTO.</summary>
    public class DBStatement
    {
        internal readonly string[] Fragments;
        internal readonly IPBValue[] Inputs;
        internal readonly DBOutputVarInfo[] Outputs;
        internal readonly DBFetchDirection Direction;
        internal readonly string Procedure;

        public DBStatement(string[] sqlFragments, IPBValue[] inputs) { Fragments = sqlFragments ?? new string[0]; Inputs = inputs; }
        public DBStatement(DBStatement statement, DBOutputVarInfo[] outputs) { Fragments = statement.Fragments; Inputs = statement.Inputs; Outputs = outputs; }
        public DBStatement(string procedureName) { Procedure = procedureName; Fragments = new string[0]; }
        public DBStatement(DBOutputVarInfo[] outputs, DBFetchDirection direction) { Outputs = outputs; Direction = direction; Fragments = new string[0]; }

        /// <summary>The SQL text with a ? for each host variable.</summary>
        internal string Text(int markers)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < Fragments.Length; i++)
            {
                b.Append(Fragments[i]);
                if (i < Fragments.Length - 1 && i < markers) b.Append(" ? ");
            }
            return b.ToString();
        }
    }

    public class DBDeclaration
    {
        internal readonly string Name;
        internal DBDeclaration(string name) { Name = name; }
    }

    /// <summary>A declared cursor: OPEN runs its SELECT, FETCH reads the next row, CLOSE ends it.</summary>
    public class DBCursor : DBDeclaration
    {
        internal readonly DBStatement Statement;
        internal readonly PBTransaction Transaction;
        internal OdbcDataReader Reader;
        public IPBValue[] InputVars;
        public DBCursor(string name, string[] sqlParts, IPBValue[] inputs, PBTransaction trans) : base(name)
        {
            Statement = new DBStatement(sqlParts, inputs);
            InputVars = inputs;
            Transaction = trans;
        }
    }

    public static class PBSQL
    {
        // ---- connection and transaction control ----

        /// <summary>CONNECT: opens the ODBC connection named by DBParm's ConnectString (DBMS must be ODBC).</summary>
        public static void Start(IntPtr session, PBTransaction trans, bool freeDBLibraries = false)
        {
            if (trans.Connection != null) { trans.Ok(0); return; }
            OdbcConnection c = null;
            try
            {
                c = new OdbcConnection(trans.ConnectString());
                c.Open();
                trans.Connection = c;
                if (!trans.AutoCommit) trans.Begin();
                trans.Ok(0);
            }
            catch (Exception e) { c?.Dispose(); trans.Connection = null; trans.Fail(e); }
        }

        /// <summary>DISCONNECT: commits pending work and closes the connection.</summary>
        public static void Stop(IntPtr session, PBTransaction trans)
        {
            if (!trans.Connected()) return;
            try { trans.Tx?.Commit(); trans.Ok(0); }
            catch (Exception e) { trans.Fail(e); }
            trans.Tx = null;
            trans.Connection.Dispose();
            trans.Connection = null;
        }

        public static void Commit(IntPtr session, PBTransaction trans) => EndTransaction(trans, true);
        public static void Rollback(IntPtr session, PBTransaction trans) => EndTransaction(trans, false);

        static void EndTransaction(PBTransaction trans, bool commit)
        {
            if (!trans.Connected()) return;
            try
            {
                if (trans.Tx != null) { if (commit) trans.Tx.Commit(); else trans.Tx.Rollback(); }
                trans.Tx = null;
                if (!trans.AutoCommit) trans.Begin();
                trans.Ok(0);
            }
            catch (Exception e) { trans.Fail(e); }
        }

        // ---- statements ----

        /// <summary>EXECUTE IMMEDIATE. BEGIN TRANSACTION starts a new unit of work (the open one is kept).</summary>
        public static void ExecuteDynamically1(IntPtr session, string sql, PBTransaction trans)
        {
            if (!trans.Connected()) return;
            string s = (sql ?? "").Trim().TrimEnd(';').Trim();
            // In this stub, BEGIN TRANSACTION, COMMIT and ROLLBACK never reach the database; they
            // act on the ODBC transaction object instead, whereas PowerBuilder's EXECUTE IMMEDIATE
            // passes any text on to the DBMS.
            if (Regex.IsMatch(s, @"^begin\s+tran(saction)?$", RegexOptions.IgnoreCase))
            {
                if (trans.Tx == null) trans.Begin();
                trans.Ok(0);
                return;
            }
            if (Regex.IsMatch(s, @"^commit(\s+work)?$", RegexOptions.IgnoreCase)) { Commit(session, trans); return; }
            if (Regex.IsMatch(s, @"^rollback(\s+work)?$", RegexOptions.IgnoreCase)) { Rollback(session, trans); return; }
            Execute(trans, s, new IPBValue[0], false);
        }

        public static void Insert(IntPtr session, DBStatement statement, IPBValue[] inputs, PBTransaction trans) => Execute(trans, statement, inputs, false);
        public static void Update(IntPtr session, DBStatement statement, IPBValue[] inputs, PBTransaction trans) => Execute(trans, statement, inputs, true);
        public static void Delete(IntPtr session, DBStatement statement, IPBValue[] inputs, PBTransaction trans) => Execute(trans, statement, inputs, true);

        /// <summary>UPDATEBLOB table SET column = :blob WHERE …</summary>
        public static void UpdateBlob(IntPtr session, DBStatement statement, IPBValue[] inputs, IPBValue blob, PBTransaction trans)
        {
            IPBValue[] ins = inputs ?? statement.Inputs ?? new IPBValue[0];
            string sql = Regex.Replace(statement.Text(ins.Length), @"^\s*updateblob\b", "update", RegexOptions.IgnoreCase);
            Execute(trans, sql, ins, true);
        }

        static void Execute(PBTransaction trans, DBStatement statement, IPBValue[] inputs, bool noRowIs100)
        {
            IPBValue[] ins = inputs ?? statement.Inputs ?? new IPBValue[0];
            Execute(trans, statement.Text(ins.Length), ins, noRowIs100);
        }

        static void Execute(PBTransaction trans, string sql, IPBValue[] inputs, bool noRowIs100)
        {
            if (!trans.Connected()) return;
            try
            {
                using (OdbcCommand c = trans.Command(sql))
                {
                    Bind(c, inputs);
                    int n = c.ExecuteNonQuery();
                    trans.Ok(Math.Max(0, n), noRowIs100 && n == 0 ? 100 : 0);
                }
            }
            catch (Exception e) { trans.Fail(e); }
        }

        /// <summary>SELECT … INTO: the single row's values go into outputs (converted to each
        /// variable's type, or the given data types); no row gives SQLCode 100 and leaves them,
        /// more than one row is an error.</summary>
        public static void Select(IntPtr session, DBStatement statement, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types, PBTransaction trans)
        {
            IPBValue[] ins = inputs ?? statement.Inputs ?? new IPBValue[0];
            Query(trans, statement.Text(ins.Length), ins, outputs, types);
        }
        public static void Select(IntPtr session, DBStatement statement, IPBValue[] inputs, out IPBValue[] outputs, PBDataType[] types, PBTransaction trans)
        {
            outputs = new IPBValue[types?.Length ?? statement.Outputs?.Length ?? 0];
            Select(session, statement, inputs, outputs, types, trans);
        }

        /// <summary>SELECTBLOB column FROM … WHERE …</summary>
        public static void SelectBlob(IntPtr session, DBStatement statement, IPBValue[] inputs, IPBValue[] outputs, PBTransaction trans)
        {
            IPBValue[] ins = inputs ?? statement.Inputs ?? new IPBValue[0];
            string sql = Regex.Replace(statement.Text(ins.Length), @"^\s*selectblob\b", "select", RegexOptions.IgnoreCase);
            Query(trans, sql, ins, outputs, outputs.Select(_ => PBDataType.Blob).ToArray());
        }

        static void Query(PBTransaction trans, string sql, IPBValue[] inputs, IPBValue[] outputs, PBDataType[] types)
        {
            if (!trans.Connected()) return;
            try
            {
                using (OdbcCommand c = trans.Command(sql))
                {
                    Bind(c, inputs);
                    using (OdbcDataReader r = c.ExecuteReader())
                    {
                        if (!r.Read()) { trans.Ok(0, 100); return; }
                        object[] row = new object[r.FieldCount];
                        r.GetValues(row);
                        if (r.Read()) { trans.Fail(new Exception("Select returned more than one row")); return; }
                        Store(row, outputs, types);
                        trans.Ok(1);
                    }
                }
            }
            catch (Exception e) { trans.Fail(e); }
        }

        internal static void Store(object[] row, IPBValue[] outputs, PBDataType[] types)
        {
            if (outputs == null) return;
            for (int i = 0; i < outputs.Length && i < row.Length; i++)
            {
                Type t = outputs[i]?.GetType() ?? TypeOf(types != null && i < types.Length ? types[i] : PBDataType.NotApplicable, row[i]);
                outputs[i] = (IPBValue)PBConvert.To(row[i] is DBNull ? null : row[i], t);
            }
        }

        internal static Type TypeOf(PBDataType t, object sample)
        {
            switch (t)
            {
                case PBDataType.Boolean: return typeof(PBBoolean);
                case PBDataType.Date: return typeof(PBDate);
                case PBDataType.DateTime: return typeof(PBDateTime);
                case PBDataType.Decimal: return typeof(PBDecimal);
                case PBDataType.Double: return typeof(PBDouble);
                case PBDataType.Int: return typeof(PBInt);
                case PBDataType.Long: return typeof(PBLong);
                case PBDataType.Real: return typeof(PBReal);
                case PBDataType.String: return typeof(PBString);
                case PBDataType.Time: return typeof(PBTime);
                case PBDataType.UInt: return typeof(PBUInt);
                case PBDataType.ULong: return typeof(PBULong);
                case PBDataType.Blob: return typeof(PBBlob);
                case PBDataType.ANY_T: return typeof(PBAny);
            }
            switch (sample)
            {
                case string _: return typeof(PBString);
                case short _: case int _: return typeof(PBLong);
                case long _: case decimal _: return typeof(PBDecimal);
                case double _: case float _: return typeof(PBDouble);
                case DateTime _: return typeof(PBDateTime);
                case byte[] _: return typeof(PBBlob);
                case bool _: return typeof(PBBoolean);
                default: return typeof(PBString);
            }
        }

        internal static void Bind(OdbcCommand c, IEnumerable<object> values)
        {
            foreach (object v in values ?? new object[0])
            {
                object x = PBConvert.Clr(v is PBAny a ? a.Value : v);
                OdbcParameter p = c.CreateParameter();
                switch (x)
                {
                    case null: p.Value = DBNull.Value; break;
                    case string s: p.OdbcType = OdbcType.NVarChar; p.Value = s; p.Size = Math.Max(1, s.Length); break;
                    case byte[] b: p.OdbcType = OdbcType.VarBinary; p.Value = b; p.Size = Math.Max(1, b.Length); break;
                    default: p.Value = x; break;
                }
                c.Parameters.Add(p);
            }
        }
        internal static void Bind(OdbcCommand c, IPBValue[] values) => Bind(c, values?.Cast<object>());

        // ---- cursors ----

        public static void Open(IntPtr session, DBCursor cursor)
        {
            PBTransaction trans = cursor.Transaction;
            if (!trans.Connected()) return;
            try
            {
                IPBValue[] ins = cursor.InputVars ?? new IPBValue[0];
                OdbcCommand c = trans.Command(cursor.Statement.Text(ins.Length));
                Bind(c, ins);
                cursor.Reader = c.ExecuteReader();
                trans.Ok(0);
            }
            catch (Exception e) { trans.Fail(e); }
        }

        /// <summary>FETCH cursor INTO outputs: 100 when there are no more rows.</summary>
        public static void Fetch(IntPtr session, DBDeclaration declaration, DBStatement statement, PBDataType[] types, IPBValue[] outputs)
        {
            DBCursor cursor = (DBCursor)declaration;
            PBTransaction trans = cursor.Transaction;
            if (cursor.Reader == null) { trans.Fail(new Exception("Cursor is not open")); return; }
            try
            {
                if (!cursor.Reader.Read()) { trans.Ok(0, 100); return; }
                object[] row = new object[cursor.Reader.FieldCount];
                cursor.Reader.GetValues(row);
                Store(row, outputs, types);
                trans.Ok(1);
            }
            catch (Exception e) { trans.Fail(e); }
        }
        public static void Fetch(IntPtr session, DBDeclaration declaration, DBStatement statement, PBDataType[] types, out IPBValue[] outputs)
        {
            outputs = new IPBValue[types?.Length ?? 0];
            Fetch(session, declaration, statement, types, outputs);
        }

        public static void Close(IntPtr session, DBDeclaration declaration)
        {
            DBCursor cursor = (DBCursor)declaration;
            cursor.Reader?.Dispose();
            cursor.Reader = null;
            cursor.Transaction.Ok(0);
        }

        // ---- database procedures and functions ----

        /// <summary>Calls the database function (the return argument has a type) or procedure
        /// (NotApplicable) named by the statement. By-reference arguments are written back into args.</summary>
        public static void RpcFuncCall(IntPtr session, DBStatement statement, IPBValue[] args, PBObProtoArg[] proto, PBObReturnArg ret, PBTransaction trans)
        {
            if (!trans.Connected()) return;
            args = args ?? new IPBValue[0];
            string marks = string.Join(", ", args.Select(_ => "?"));
            bool function = ret != null && ret.Type != PBDataType.NotApplicable;
            try
            {
                using (OdbcCommand c = trans.Command(function ? "select " + statement.Procedure + "(" + marks + ")" : "{call " + statement.Procedure + "(" + marks + ")}"))
                {
                    Bind(c, args);
                    for (int i = 0; i < args.Length && proto != null && i < proto.Length; i++)
                        if (proto[i].Convention == PBArgCallingConvention.ByReference)
                        {
                            c.Parameters[i].Direction = ParameterDirection.InputOutput;
                            // Mono's System.Data.Odbc cannot read a NUMERIC back from the driver; a decimal goes as a double.
                            if (c.Parameters[i].Value is decimal) c.Parameters[i].OdbcType = OdbcType.Double;
                        }
                    if (function)
                    {
                        object v = c.ExecuteScalar();
                        ret.returnValue = (IPBValue)PBConvert.To(v is DBNull ? null : v, TypeOf(ret.Type, v));
                    }
                    else c.ExecuteNonQuery();
                    for (int i = 0; i < args.Length; i++)
                        if (c.Parameters[i].Direction == ParameterDirection.InputOutput)
                        {
                            object v = c.Parameters[i].Value;
                            args[i] = (IPBValue)PBConvert.To(v is DBNull ? null : v, args[i]?.GetType() ?? TypeOf(proto[i].Type, v));
                        }
                    trans.Ok(0);
                }
            }
            catch (Exception e) { trans.Fail(e); }
        }
    }
}
