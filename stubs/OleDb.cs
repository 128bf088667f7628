// Stand-in for System.Data.OleDb with the Jet 4.0 provider (Mono's classes throw NotImplementedException), on SQLite through Mono.Data.Sqlite (JetSql): only the members this program calls. Compiled into the program in place of Mono's types (CS0436).
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : DbConnection
    {
        ConnectionState _state;
        internal SqliteConnection Sqlite;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return JetSql.DataSource(ConnectionString); } }
        /// <summary>
        /// Fixed here and returned even while closed; the real OleDbConnection reports the
        /// provider's version and throws InvalidOperationException when the connection is closed.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }
        public override ConnectionState State { get { return _state; } }

        /// <summary>An .xls book through Jet's Excel 8.0 driver rather than an .mdb.</summary>
        internal bool IsExcel { get { return ConnectionString.Contains("Excel 8.0"); } }

        public override void Open()
        {
            if (_state == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            if (!IsExcel) Sqlite = JetSql.Open(DataSource);
            _state = ConnectionState.Open;
        }

        public override void Close()
        {
            Sqlite?.Dispose();
            Sqlite = null;
            _state = ConnectionState.Closed;
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        public new OleDbCommand CreateCommand() { return new OleDbCommand(null, this); }

        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        /// <summary>
        /// Transactions are refused here; the real OleDbConnection starts one through the provider.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel level) { throw new NotSupportedException(); }
        public override void ChangeDatabase(string name) { throw new NotSupportedException(); }
    }

    public class OleDbCommand : DbCommand
    {
        public OleDbCommand() { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public new OleDbConnection Connection { get; set; }
        public new OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public override int ExecuteNonQuery()
        {
            CheckOpen();
            if (Connection.IsExcel) return ExcelJet.ExecuteNonQuery(Connection.DataSource, CommandText);
            using (var cmd = Sqlite()) return cmd.ExecuteNonQuery();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            CheckOpen();
            return Sqlite().ExecuteReader(behavior);
        }

        void CheckOpen()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The command requires an open and available connection. The connection's current state is closed.");
        }

        SqliteCommand Sqlite()
        {
            return JetSql.Command(Connection.Sqlite, CommandText, Parameters.Select(p => p.Value).ToList());
        }

        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { throw new NotSupportedException(); } }
        protected override DbTransaction DbTransaction { get; set; }
        public override int CommandTimeout { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        /// <summary>
        /// Throws here, where the real OleDbCommand returns the first column of the first row.
        /// </summary>
        public override object ExecuteScalar() { throw new NotSupportedException(); }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { throw new NotSupportedException(); }
    }

    /// <summary>Bound by position to the ? marks, whatever their names.</summary>
    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter AddWithValue(string name, object value)
        {
            var p = new OleDbParameter(name, value);
            Add(p);
            return p;
        }
    }

    public class OleDbParameter
    {
        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }

        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection) : this(new OleDbCommand(selectCommandText, connection)) { }

        public new OleDbCommand SelectCommand { get { return (OleDbCommand)base.SelectCommand; } set { base.SelectCommand = value; } }
    }

    /// <summary>The program only creates it; its adapters are never updated.</summary>
    public class OleDbCommandBuilder
    {
        /// <summary>
        /// The adapter is ignored here; the real builder hooks the adapter's RowUpdating event to
        /// generate its insert, update and delete commands.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { }
    }
}
