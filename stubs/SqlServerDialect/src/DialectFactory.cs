// Stand-in for SQL Server's dialect: a data provider that runs the site's SQL Server command
// text on MariaDB through the MySqlConnector package.
using System.Data.Common;
using MySqlConnector;

namespace SqlServerDialect
{
    /// <summary>
    /// The provider factory named by the "SqlServerDialect" entry of DbProviderFactories. Its
    /// connections and commands hand everything to MySqlConnector; plain command text is first
    /// turned from SQL Server's dialect into MariaDB's (see <see cref="Dialect"/>).
    /// </summary>
    public sealed class DialectFactory : DbProviderFactory
    {
        /// <summary>
        /// The single instance, read by DbProviderFactories.
        /// </summary>
        public static readonly DialectFactory Instance = new DialectFactory();

        public override DbConnection CreateConnection()
        {
            return new DialectConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new DialectCommand();
        }

        public override DbParameter CreateParameter()
        {
            return new MySqlParameter();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new DialectDataAdapter();
        }
    }

    /// <summary>
    /// A data adapter that takes any command, so that it fills from a <see cref="DialectCommand"/>.
    /// </summary>
    public sealed class DialectDataAdapter : DbDataAdapter
    {
    }
}
