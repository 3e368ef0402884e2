// Stand-in for SQL Server's dialect: a command that hands everything to a MySqlConnector
// command, with plain SQL text turned into MariaDB's dialect first.
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace SqlServerDialect
{
    /// <summary>
    /// Wraps a MySqlCommand. Text commands are rewritten by <see cref="Dialect.ToMariaDB"/> when
    /// they run; stored-procedure calls pass through unchanged.
    /// </summary>
    public sealed class DialectCommand : DbCommand
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private DialectConnection connection;
        private string commandText = "";

        public override string CommandText
        {
            get { return commandText; }
            set { commandText = value ?? ""; }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return inner.DesignTimeVisible; }
            set { inner.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (DialectConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return inner.Parameters; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return inner.Transaction; }
            set { inner.Transaction = (MySqlTransaction)value; }
        }

        protected override DbParameter CreateDbParameter()
        {
            return inner.CreateParameter();
        }

        /// <summary>
        /// Gives the inner command the text to run: rewritten for plain text, as set otherwise.
        /// </summary>
        private MySqlCommand Ready()
        {
            inner.CommandText = CommandType == CommandType.Text ? Dialect.ToMariaDB(commandText) : commandText;
            return inner;
        }

        public override int ExecuteNonQuery()
        {
            return Ready().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Ready().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return Ready().ExecuteReader(behavior);
        }

        public override void Prepare()
        {
            Ready().Prepare();
        }

        public override void Cancel()
        {
            inner.Cancel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
