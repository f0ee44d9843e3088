// Stand-in for Oracle.ManagedDataAccess.Client (no Oracle driver or server can be had here), written
// from the calls in IXVIVEX.Common/src/Database/OracleLibrary.cs only. The work goes to a SQLite
// file through Mono.Data.Sqlite: "Data Source" in the connection string names an existing database
// file, text commands run there (":name" parameters bind as SQLite parameters), transactions are
// real. Stored procedures and RefCursor outputs have no SQLite counterpart and throw OracleException.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType { Int16, Int32, Decimal, Long, Varchar2, RefCursor }

    public class OracleException : DbException
    {
        public OracleException(string message, Exception inner = null) : base(message, inner) { }

        internal static T Run<T>(Func<T> work)
        {
            try { return work(); }
            catch (SqliteException ex) { throw new OracleException(ex.Message, ex); }
        }
    }

    public class OracleConnection : IDisposable
    {
        internal SqliteConnection Sqlite;

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        public void Open()
        {
            var file = Regex.Match(ConnectionString, @"Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            if (!File.Exists(file))
                throw new OracleException("Oracle stand-in on SQLite: there is no database file " + file + ".");
            Sqlite = new SqliteConnection("Data Source=" + file);
            OracleException.Run(() => { Sqlite.Open(); return 0; });
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Close();
        }

        public void Dispose()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
        }

        public OracleTransaction BeginTransaction()
        {
            return new OracleTransaction { Sqlite = OracleException.Run(() => Sqlite.BeginTransaction()) };
        }
    }

    public class OracleTransaction
    {
        internal SqliteTransaction Sqlite;
        internal bool Ended;

        public void Commit()
        {
            OracleException.Run(() => { Sqlite.Commit(); return Ended = true; });
        }

        public void Rollback()
        {
            OracleException.Run(() => { Sqlite.Rollback(); return Ended = true; });
        }
    }

    public class OracleParameter
    {
        public string ParameterName { get; set; }
        public OracleDbType OracleDbType { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public object Value { get; set; }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
        public OracleParameter Add(string name, OracleDbType type)
        {
            var p = new OracleParameter { ParameterName = name, OracleDbType = type };
            Add(p);
            return p;
        }
    }

    public class OracleCommand : IDisposable
    {
        private OracleTransaction _transaction;

        public OracleConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public int CommandTimeout { get; set; }
        public OracleParameterCollection Parameters { get; } = new OracleParameterCollection();

        // A committed or rolled-back transaction no longer belongs to the command.
        public OracleTransaction Transaction
        {
            get { return _transaction == null || _transaction.Ended ? null : _transaction; }
            set { _transaction = value; }
        }

        /// <summary>
        /// Output parameters get no value back here, whereas the real driver writes one into each
        /// such parameter's Value after execution.
        /// </summary>
        public int ExecuteNonQuery()
        {
            using (var command = ToSqlite())
                return OracleException.Run(() => command.ExecuteNonQuery());
        }

        /// <summary>
        /// Dispose does nothing in this stub, whereas the real OracleCommand releases its
        /// resources.
        /// </summary>
        public void Dispose() { }

        internal SqliteCommand ToSqlite()
        {
            if (CommandType == CommandType.StoredProcedure)
                throw new OracleException("Oracle stand-in on SQLite: SQLite has no stored procedures" + (Parameters.Any(p => p.OracleDbType == OracleDbType.RefCursor) ? " and no RefCursor outputs" : "") + "; cannot run " + CommandText + ".");
            var command = new SqliteCommand(CommandText, Connection.Sqlite) { CommandTimeout = CommandTimeout };
            if (Transaction != null)
                command.Transaction = Transaction.Sqlite;
            foreach (var p in Parameters)
                command.Parameters.Add(new SqliteParameter(":" + p.ParameterName.TrimStart(':'), p.Value));
            return command;
        }
    }

    public class OracleDataAdapter
    {
        private readonly OracleCommand _command;

        public OracleDataAdapter(OracleCommand command)
        {
            _command = command;
        }

        public int Fill(DataTable table)
        {
            using (var command = _command.ToSqlite())
                return OracleException.Run(() => new SqliteDataAdapter(command).Fill(table));
        }

        public int Fill(DataSet dataSet)
        {
            using (var command = _command.ToSqlite())
                return OracleException.Run(() => new SqliteDataAdapter(command).Fill(dataSet));
        }
    }
}
