// Stand-in for SQL Server's dialect: a connection that hands everything to a MySqlConnector
// connection.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerDialect
{
    /// <summary>
    /// Wraps a MySqlConnection so that the commands it creates rewrite their text.
    /// </summary>
    public sealed class DialectConnection : DbConnection
    {
        /// <summary>
        /// The MariaDB connection that does the work.
        /// </summary>
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void Open()
        {
            Inner.Open();
        }

        public override void Close()
        {
            Inner.Close();
        }

        public override void ChangeDatabase(string databaseName)
        {
            Inner.ChangeDatabase(databaseName);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return Inner.BeginTransaction(isolationLevel);
        }

        protected override DbCommand CreateDbCommand()
        {
            DialectCommand command = new DialectCommand();
            command.Connection = this;
            return command;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
