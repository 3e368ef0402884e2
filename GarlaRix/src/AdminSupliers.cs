using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace GarlaRix
{
  /// <summary>
  /// Summary description for AdminSupliers
  /// </summary>
  public class AdminSupliers
  {
    /// <summary>
    /// Every member is static, so this constructor is never needed to call the data methods.
    /// </summary>
    public AdminSupliers()
    {
    }

    // Get the details of a supplier
    public static DataTable GetSuplier(int suplierID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetSuplier";

      // Create the suplierID input parameter
      DbParameter parameterSuplierID = comandaSql.CreateParameter();
      // The name must match the parameter declared by the GetSuplier stored procedure, or the call
      // fails when it runs.
      parameterSuplierID.ParameterName = "@SuplierID";
      parameterSuplierID.Value = suplierID;
      parameterSuplierID.DbType = DbType.Int32;
      parameterSuplierID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierID);

      // Execute the stored procedure
      DataTable rezultat;
      // Any database error reaches the caller as an exception, so callers never receive a partly
      // filled table.
      try
      {
        // An unknown suplierID is not treated as an error here; the caller must check the row
        // count of the returned table.
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    // Update a supplier's details
    public static bool UpdateSuplier(int suplierID, string suplierName, string suplierCompany,
      string suplierAddress, string suplierEmail, string suplierDetails)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "UpdateSuplier";

      // Create the suplierID input parameter
      DbParameter parameterSuplierID = comandaSql.CreateParameter();
      // The parameter names, not the order they are added in, must line up with those declared by
      // UpdateSuplier.
      parameterSuplierID.ParameterName = "@SuplierID";
      parameterSuplierID.Value = suplierID;
      parameterSuplierID.DbType = DbType.Int32;
      parameterSuplierID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierID);

      // Create the suplierName input parameter
      DbParameter parameterSuplierName = comandaSql.CreateParameter();
      parameterSuplierName.ParameterName = "@SuplierName";
      parameterSuplierName.Value = suplierName;
      // The declared sizes (125 for name and email, 255 for company and address) should stay equal
      // to the column widths used by the procedure.
      parameterSuplierName.Size = 125;
      parameterSuplierName.DbType = DbType.String;
      parameterSuplierName.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierName);

      // Create the suplierCompany input parameter
      DbParameter parameterSuplierCompany = comandaSql.CreateParameter();
      parameterSuplierCompany.ParameterName = "@SuplierCompany";
      parameterSuplierCompany.Value = suplierCompany;
      parameterSuplierCompany.Size = 255;
      parameterSuplierCompany.DbType = DbType.String;
      parameterSuplierCompany.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierCompany);

      // Create the suplierAddress input parameter
      DbParameter parameterSuplierAddress = comandaSql.CreateParameter();
      parameterSuplierAddress.ParameterName = "@SuplierAddress";
      parameterSuplierAddress.Value = suplierAddress;
      parameterSuplierAddress.Size = 255;
      parameterSuplierAddress.DbType = DbType.String;
      parameterSuplierAddress.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierAddress);

      // Create the suplierEmail input parameter
      DbParameter parameterSuplierEmail = comandaSql.CreateParameter();
      parameterSuplierEmail.ParameterName = "@SuplierEmail";
      parameterSuplierEmail.Value = suplierEmail;
      parameterSuplierEmail.Size = 125;
      parameterSuplierEmail.DbType = DbType.String;
      parameterSuplierEmail.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierEmail);

      // Create the suplierDetails input parameter
      DbParameter parameterSuplierDetails = comandaSql.CreateParameter();
      // No Size is set here, so the length is taken from the value itself rather than capped.
      parameterSuplierDetails.ParameterName = "@SuplierDetails";
      parameterSuplierDetails.Value = suplierDetails;
      parameterSuplierDetails.DbType = DbType.String;
      parameterSuplierDetails.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierDetails);

      // Execute the command
      int rezultat = -1;
      // Errors are rethrown rather than turned into false, so false means only that the executor
      // reported -1.
      try
      {
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      // A call that changes no rows still returns true, because only -1 counts as failure.
      return (rezultat != -1);
    }

    // add a supplier
    public static int AddNewSuplier(string suplierName)
    {
      // assign default value
      int rezultat = 0;

      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "AddNewSuplier";

      // Create the suplierName input parameter
      DbParameter parameterSuplierName = comandaSql.CreateParameter();
      // The name is the only value stored at creation; the other supplier details are filled in
      // later through UpdateSuplier.
      parameterSuplierName.ParameterName = "@SuplierName";
      parameterSuplierName.Value = suplierName;
      parameterSuplierName.Size = 125;
      parameterSuplierName.DbType = DbType.String;
      parameterSuplierName.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterSuplierName);

      // Execute the stored procedure
      try
      {
        // The procedure must return the new supplier's ID as an integer value; a null or
        // non-numeric result makes int.Parse throw instead of returning 0.
        rezultat = int.Parse(BaseDB.ExecuteScalar(comandaSql));
      }
      catch (Exception ex) { throw ex; }
      // The initial 0 is never returned, because a failed parse or query throws before this line.
      return rezultat;
    }
  }
}
