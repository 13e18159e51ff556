// Stand-in for the Jet OLE DB provider, which exists only on Windows. It serves the few
// System.Data.OleDb members that PerforationDatabase calls and hands each query on to SQLite
// through Mono.Data.Sqlite, so main.mdb is an SQLite file built from stubs/main.sql.
// Compiled into PerfoCheck.DataAccess only off Windows; there the real provider stays.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Connection { get; private set; }

        public OleDbConnection(string connectionString)
        {
            Connection = new SqliteConnection("Data Source=" + DataSourcePath(connectionString));
        }

        /// <summary>
        /// The Data Source as a local path: under Mono it reads like "file:/dir/net48\main.mdb".
        /// </summary>
        private static string DataSourcePath(string connectionString)
        {
            string source = null;
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    source = part.Substring(eq + 1).Trim();
            }
            if (source == null)
                throw new ArgumentException("No Data Source in the connection string.");
            source = source.Replace('\\', '/');
            if (source.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                source = "/" + source.Substring(5).TrimStart('/');
            return source;
        }

        public void Open()
        {
            Connection.Open();
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    public class OleDbParameter
    {
        public string ParameterName { get; private set; }
        public object Value { get; private set; }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter parameter)
        {
            Items.Add(parameter);
            return parameter;
        }
    }

    public class OleDbCommand : IDisposable
    {
        private readonly string commandText;
        private readonly OleDbConnection connection;

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            this.commandText = commandText;
            this.connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public object ExecuteScalar()
        {
            using (var command = new SqliteCommand(commandText, connection.Connection))
            {
                foreach (OleDbParameter p in Parameters.Items)
                    command.Parameters.Add(new SqliteParameter(":" + p.ParameterName, p.Value));
                return command.ExecuteScalar();
            }
        }

        /// <summary>Nothing to release: each query's SQLite command is disposed when it is done.</summary>
        public void Dispose()
        {
        }
    }
}
