using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

namespace ASPMAssBase
{
  /// <summary>
  /// Data access helper: every command runs a stored procedure on the configured connection
  /// </summary>
  public static class BaseDB
  {
    #region Connection

    /// <summary>
    /// The connection string named CyvoRio in the application's configuration
    /// </summary>
    private static ConnectionStringSettings Settings
    {
      get { return ConfigurationManager.ConnectionStrings["CyvoRio"]; }
    }

    #endregion

    #region Commands

    /// <summary>
    /// Creates a stored procedure command on a new connection of the configured provider
    /// </summary>
    public static DbCommand CreateCommand()
    {
      DbProviderFactory factory = DbProviderFactories.GetFactory(Settings.ProviderName);
      DbConnection conn = factory.CreateConnection();
      conn.ConnectionString = Settings.ConnectionString;
      DbCommand comm = conn.CreateCommand();
      comm.CommandType = CommandType.StoredProcedure;
      return comm;
    }

    /// <summary>
    /// Runs the command and returns its rows, all of them: no key of the source table is applied
    /// </summary>
    public static DataTable ExecuteSelect(DbCommand command)
    {
      DataTable table = new DataTable();
      DbDataAdapter adapter = DbProviderFactories.GetFactory(Settings.ProviderName).CreateDataAdapter();
      adapter.SelectCommand = command;
      adapter.Fill(table);
      return table;
    }

    /// <summary>
    /// Runs the command and returns the number of rows affected
    /// </summary>
    public static int ExecuteNonQuery(DbCommand command)
    {
      try
      {
        command.Connection.Open();
        return command.ExecuteNonQuery();
      }
      finally
      {
        command.Connection.Close();
      }
    }

    /// <summary>
    /// Runs the command and returns the first value of the first row as text
    /// </summary>
    public static string ExecuteScalar(DbCommand command)
    {
      try
      {
        command.Connection.Open();
        object value = command.ExecuteScalar();
        return value == null || value == DBNull.Value ? null : value.ToString();
      }
      finally
      {
        command.Connection.Close();
      }
    }

    #endregion
  }
}
