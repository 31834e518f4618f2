// Stand-in for the MobiLink server's .NET script API (iAnywhere.MobiLink.Script):
// the connection context, connection, command, parameters and row reader that
// scripts receive from the server. The connection runs the SQL on the project's
// database through System.Data.Odbc.
using System;
using System.Data;
using System.Data.Odbc;

namespace iAnywhere.MobiLink.Script
{
    /// <summary>
    /// This stub defines only SQL_VARCHAR, whereas MobiLink's SQLType lists the full range of SQL
    /// types.
    /// </summary>
    public enum SQLType
    {
        SQL_VARCHAR = 12
    }

    public class DBConnectionContext
    {
        private readonly String connectionString;
        private DBConnection conn;

        /// <summary>
        /// MobiLink's server supplies the context to scripts; this stub instead takes an ODBC
        /// connection string and opens it on the first GetConnection.
        /// </summary>
        public DBConnectionContext(String connectionString)
        {
            this.connectionString = connectionString;
        }

        public DBConnection GetConnection()
        {
            if (null == conn)
            {
                OdbcConnection odbc = new OdbcConnection(connectionString);
                odbc.Open();
                conn = new DBConnection(odbc);
            }
            return conn;
        }

        public void Close()
        {
            if (null != conn)
            {
                conn.Close();
                conn = null;
            }
        }
    }

    public class DBConnection
    {
        private readonly OdbcConnection odbc;

        internal DBConnection(OdbcConnection odbc)
        {
            this.odbc = odbc;
        }

        public DBCommand CreateCommand()
        {
            return new DBCommand(odbc.CreateCommand());
        }

        internal void Close()
        {
            odbc.Close();
        }
    }

    public class DBParameter
    {
        public SQLType DbType { get; set; }
        public Int32 Size { get; set; }
        public Object Value { get; set; }
    }

    public class DBParameterCollection
    {
        private readonly OdbcParameterCollection odbcParams;

        internal DBParameterCollection(OdbcParameterCollection odbcParams)
        {
            this.odbcParams = odbcParams;
        }

        public void Add(DBParameter par)
        {
            OdbcParameter p = new OdbcParameter();
            // Every parameter binds as ODBC VarChar and DbType is ignored, unlike MobiLink, which
            // binds by the parameter's DbType.
            p.OdbcType = OdbcType.VarChar;
            p.Size = par.Size;
            p.Value = par.Value ?? DBNull.Value;
            odbcParams.Add(p);
        }
    }

    public class DBCommand
    {
        private readonly OdbcCommand cmd;
        private DBParameterCollection parameters;

        internal DBCommand(OdbcCommand cmd)
        {
            this.cmd = cmd;
        }

        public String CommandText
        {
            get { return cmd.CommandText; }
            set { cmd.CommandText = value; }
        }

        public DBParameterCollection Parameters
        {
            get
            {
                if (null == parameters)
                {
                    parameters = new DBParameterCollection(cmd.Parameters);
                }
                return parameters;
            }
        }

        public void Prepare()
        {
            cmd.Prepare();
        }

        public DBRowReader ExecuteReader()
        {
            return new DBRowReader(cmd.ExecuteReader());
        }

        public Int32 ExecuteNonQuery()
        {
            return cmd.ExecuteNonQuery();
        }

        public void Close()
        {
            cmd.Dispose();
        }
    }

    public class DBRowReader
    {
        private readonly IDataReader reader;

        internal DBRowReader(IDataReader reader)
        {
            this.reader = reader;
        }

        // the next row's values (SQL NULL as null), or null after the last row
        public Object[] NextRow()
        {
            if (reader.IsClosed || !reader.Read())
            {
                return null;
            }
            Object[] row = new Object[reader.FieldCount];
            reader.GetValues(row);
            for (int i = 0; i < row.Length; i++)
            {
                if (row[i] is DBNull)
                {
                    row[i] = null;
                }
            }
            return row;
        }

        public void Close()
        {
            reader.Close();
        }
    }
}
