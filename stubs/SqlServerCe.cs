// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which has no build that runs here:
// a small working replacement with only the members the terminal program calls, handing its SQL
// on to SQLite through Mono.Data.Sqlite.
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public enum ResultSetOptions { None = 0, Updatable = 2 }

    public class SqlCeException : Exception
    {
        // 25016 is the native error SQL Server Compact gives for a duplicate key.
        public SqlCeException(SqliteException inner) : base(inner.Message, inner)
        {
            // Only a UNIQUE constraint failure is mapped to a SQL Server Compact native error.
            // Every other failure carries SQLite's own error code, while SQL Server Compact
            // reports its own codes in NativeError.
            NativeError = inner.ErrorCode == SQLiteErrorCode.Constraint && inner.Message.Contains("UNIQUE") ? 25016 : (int)inner.ErrorCode;
        }

        public int NativeError { get; private set; }

        internal static T Run<T>(Func<T> action)
        {
            try { return action(); }
            catch (SqliteException e) { throw new SqlCeException(e); }
        }
    }

    public class SqlCeEngine
    {
        private readonly string path;

        public SqlCeEngine(string connectionString)
        {
            path = DataSource(connectionString);
        }

        public void CreateDatabase()
        {
            SqliteConnection.CreateFile(path);
        }

        // The Data Source of a connection string, with '\' read as the folder separator.
        internal static string DataSource(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            return ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
        }
    }

    public class SqlCeConnection
    {
        internal readonly SqliteConnection Sqlite;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder["Data Source"] = SqlCeEngine.DataSource(connectionString);
            Sqlite = new SqliteConnection(builder.ConnectionString);
        }

        public ConnectionState State { get { return Sqlite.State; } }

        /// <summary>
        /// Opening a missing file creates an empty SQLite database here, while SQL Server Compact
        /// throws when the database file does not exist.
        /// </summary>
        public void Open() { Sqlite.Open(); }

        public void Close() { Sqlite.Close(); }

        public SqlCeCommand CreateCommand() { return new SqlCeCommand("", this); }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteCommand command;

        internal SqlCeParameterCollection(SqliteCommand command) { this.command = command; }

        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.AddWithValue(parameterName, Value(value));
        }

        public void Clear() { command.Parameters.Clear(); }

        // Decimals go to SQLite as invariant text, which a NUMERIC column stores as a number.
        internal static object Value(object value)
        {
            return value is decimal ? ((decimal)value).ToString(CultureInfo.InvariantCulture) : value;
        }
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Sqlite;
        private readonly SqlCeConnection connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            this.connection = connection;
            Sqlite = new SqliteCommand(commandText, connection.Sqlite);
            Parameters = new SqlCeParameterCollection(Sqlite);
        }

        public string CommandText { get { return Sqlite.CommandText; } set { Sqlite.CommandText = value; } }

        // With TableDirect, CommandText names a table.
        public CommandType CommandType { get; set; }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return SqlCeException.Run(() => Sqlite.ExecuteNonQuery()); }

        public object ExecuteScalar() { return SqlCeException.Run(() => Sqlite.ExecuteScalar()); }

        public SqlCeResultSet ExecuteResultSet(ResultSetOptions options)
        {
            // The options argument and CommandType are ignored, and CommandText is always taken as
            // a table name. SQL Server Compact instead runs CommandText as a query unless
            // CommandType is TableDirect, and allows Insert only with Updatable.
            return new SqlCeResultSet(connection, CommandText);
        }

        public void Dispose() { Sqlite.Dispose(); }
    }

    public class SqlCeDataAdapter
    {
        private readonly SqlCeCommand command;

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { command = selectCommand; }

        public int Fill(DataTable dataTable)
        {
            return SqlCeException.Run(() => new SqliteDataAdapter(command.Sqlite).Fill(dataTable));
        }
    }

    // An updatable result set over one table, used here to insert records.
    public class SqlCeResultSet : IDisposable
    {
        private readonly SqlCeConnection connection;
        private readonly string table;
        private readonly string[] columns;

        internal SqlCeResultSet(SqlCeConnection connection, string table)
        {
            this.connection = connection;
            this.table = table;
            using (SqliteCommand cmd = new SqliteCommand("SELECT * FROM [" + table + "] LIMIT 0", connection.Sqlite))
            using (SqliteDataReader reader = SqlCeException.Run(() => cmd.ExecuteReader()))
            {
                columns = new string[reader.FieldCount];
                for (int i = 0; i < columns.Length; i++) columns[i] = reader.GetName(i);
            }
        }

        public SqlCeUpdatableRecord CreateRecord() { return new SqlCeUpdatableRecord(columns); }

        public void Insert(SqlCeUpdatableRecord record)
        {
            using (SqliteCommand cmd = new SqliteCommand("", connection.Sqlite))
            {
                string names = "", values = "";
                for (int i = 0; i < columns.Length; i++)
                {
                    names += (i > 0 ? ", [" : "[") + columns[i] + "]";
                    values += (i > 0 ? ", @p" : "@p") + i;
                    cmd.Parameters.AddWithValue("@p" + i, SqlCeParameterCollection.Value(record.Values[i]));
                }
                cmd.CommandText = "INSERT INTO [" + table + "] (" + names + ") VALUES (" + values + ")";
                SqlCeException.Run(() => cmd.ExecuteNonQuery());
            }
        }

        public void Dispose() { }
    }

    public class SqlCeUpdatableRecord
    {
        private readonly string[] columns;
        internal readonly object[] Values;

        internal SqlCeUpdatableRecord(string[] columns)
        {
            this.columns = columns;
            Values = new object[columns.Length];
            for (int i = 0; i < Values.Length; i++) Values[i] = DBNull.Value;
        }

        public int GetOrdinal(string name)
        {
            int i = Array.FindIndex(columns, c => string.Equals(c, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }

        public void SetInt32(int ordinal, int value) { Values[ordinal] = value; }

        public void SetDecimal(int ordinal, decimal value) { Values[ordinal] = value; }

        public void SetString(int ordinal, string value) { Values[ordinal] = value; }

        public void SetByte(int ordinal, byte value) { Values[ordinal] = value; }
    }
}
