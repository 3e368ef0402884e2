using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace GarlaRix
{
  /// <summary>
  /// Summary description for AdminFields
  /// </summary>
  public class AdminFields
  {
    /// <summary>
    /// Every member is static, so this constructor is never needed to call the data methods.
    /// </summary>
    public AdminFields()
    {
    }

    //Add a product extra field type
    public static int AddField(string fieldName, string fieldDetails, int fieldType)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "AddNewField";

      // create the fieldName parameter
      DbParameter parameterFieldName = comandaSql.CreateParameter();
      // A size of 30 keeps field names short, and UpdateFIeld must use the same width so updates
      // and inserts stay consistent.
      parameterFieldName.ParameterName = "@FieldName";
      parameterFieldName.Value = fieldName;
      parameterFieldName.Size = 30;
      parameterFieldName.DbType = DbType.String;
      parameterFieldName.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldName);

      // create the fieldDetails parameter
      DbParameter parameterFieldDetails = comandaSql.CreateParameter();
      // The C# name fieldDetails maps to the procedure parameter @FieldDescription; the mismatch
      // is only in naming.
      parameterFieldDetails.ParameterName = "@FieldDescription";
      parameterFieldDetails.Value = fieldDetails;
      parameterFieldDetails.Size = 255;
      parameterFieldDetails.DbType = DbType.String;
      parameterFieldDetails.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldDetails);

      // create the fieldType parameter
      DbParameter parameterFieldType = comandaSql.CreateParameter();
      // The type is sent as Int16, so fieldType must lie in the range -32768 to 32767 even though
      // the argument is an int.
      parameterFieldType.ParameterName = "@FieldType";
      parameterFieldType.Value = fieldType;
      parameterFieldType.DbType = DbType.Int16;
      parameterFieldType.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldType);

      // assign to default
      int rezultat = 0;

      // execute the stored procedure
      try
      {
        // The procedure must return the new field's ID; int.Parse throws if the scalar is null or
        // not numeric, so 0 is never returned on success.
        rezultat = int.Parse(BaseDB.ExecuteScalar(comandaSql));
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    // Get details for a product extra field
    public static DataTable GetField(int fieldID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetField";

      // Create the fieldID input parameter
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      // An unknown fieldID is not treated as an error; the caller must check whether the returned
      // table has rows.
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // execute the stored procedure
      DataTable rezultat;
      try
      {
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    //Update a product extra field
    public static bool UpdateFIeld(int fieldID, string fieldName, string fieldDetails)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "UpdateField";

      // create the fieldName parameter
      DbParameter parameterFieldName = comandaSql.CreateParameter();
      // The field type cannot be changed here; only the name and description are updated.
      parameterFieldName.ParameterName = "@FieldName";
      parameterFieldName.Value = fieldName;
      parameterFieldName.Size = 30;
      parameterFieldName.DbType = DbType.String;
      parameterFieldName.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldName);

      // create the fieldDetails parameter
      DbParameter parameterFieldDetails = comandaSql.CreateParameter();
      parameterFieldDetails.ParameterName = "@FieldDescription";
      parameterFieldDetails.Value = fieldDetails;
      parameterFieldDetails.Size = 255;
      parameterFieldDetails.DbType = DbType.String;
      parameterFieldDetails.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldDetails);

      // create the fieldID parameter
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      // The parameter is added last, which is fine because stored procedure parameters are matched
      // by name.
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // execute the command
      int rezultat = -1;
      try
      {
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      // A call that changes no rows still returns true, because only -1 counts as failure.
      return (rezultat != -1);
    }

    // Add a possible value for a product extra field type
    public static bool AddFieldValue(int fieldID, string fieldValueName)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "AddFieldValue";

      // create the fieldID parameter
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      // The new value is linked to this field; the fieldID must already exist for the procedure to
      // store it.
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // create the fieldValueName parameter
      DbParameter parameterFieldValueName = comandaSql.CreateParameter();
      // Allowed values may be up to 255 characters, wider than the 30 allowed for field names.
      parameterFieldValueName.ParameterName = "@FieldValueName";
      parameterFieldValueName.Value = fieldValueName;
      parameterFieldValueName.Size = 255;
      parameterFieldValueName.DbType = DbType.String;
      parameterFieldValueName.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldValueName);

      // execute the command
      int rezultat = -1;
      try
      {
        // Errors are rethrown rather than turned into false, so false means only that the executor
        // reported -1.
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return (rezultat != -1);
    }

    // returns the extra fields that are associated with product's category
    public static DataTable GetProductCategoriesFields(int categoryID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetProductCategoriesFields";

      // Create the CategoryID input parameter
      DbParameter parameterCategoryID = comandaSql.CreateParameter();
      // Only the category is passed, so the result lists field definitions without any product's
      // values.
      parameterCategoryID.ParameterName = "@CategoryID";
      parameterCategoryID.Value = categoryID;
      parameterCategoryID.DbType = DbType.Int32;
      parameterCategoryID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterCategoryID);

      // Excute the stored procedure
      DataTable rezultat;
      try
      {
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    // returns the extra fields that are associated with product and category
    public static DataTable GetProductIDCategoriesFields(int categoryID, int productID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetProductIDCategoriesFields";

      // Create the CategoryID input parameter
      DbParameter parameterCategoryID = comandaSql.CreateParameter();
      // This query differs from GetProductCategoriesFields only by the added product ID, which
      // lets it return that product's values alongside the category's fields.
      parameterCategoryID.ParameterName = "@CategoryID";
      parameterCategoryID.Value = categoryID;
      parameterCategoryID.DbType = DbType.Int32;
      parameterCategoryID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterCategoryID);

          // Create the ProductID input parameter
          DbParameter parameterProductID = comandaSql.CreateParameter();
          parameterProductID.ParameterName = "@ProductID";
          parameterProductID.Value = productID;
          parameterProductID.DbType = DbType.Int32;
          parameterProductID.Direction = ParameterDirection.Input;
          comandaSql.Parameters.Add(parameterProductID);

      // Excute the stored procedure
      DataTable rezultat;
      try
      {
        // A product with no stored values still yields the category's fields, provided the
        // procedure joins that way; the caller must handle empty value columns.
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }


    // returns the extra fields of a product (regardless of the category)
    public static DataTable GetProductOtherFields(int productID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetProductOtherFields";

      // Create the ProductID input parameter
      DbParameter parameterProductID = comandaSql.CreateParameter();
      // The category is not passed, so the fields returned are not limited to the product's
      // category.
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // Excute the stored procedure
      DataTable rezultat;
      try
      {
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    // Get extra field's possible values
    public static DataTable GetFieldValues(int fieldID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetFieldValues";

      // Create the FieldID input parameter
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      // The returned rows are the allowed values added through AddFieldValue for this field.
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // Execute the stored procedure
      DataTable rezultat;
      try
      {
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    // Update a text-type extra field for a product
    public static bool UpdateProductFieldValue(int productID, int fieldID, string fieldValue)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "UpdateProductFieldValue";

      // create the fieldValue parameter
      DbParameter parameterFieldValue = comandaSql.CreateParameter();
      // No Size is set, so free-text values are not capped here; the column width is enforced only
      // by the database.
      parameterFieldValue.ParameterName = "@FieldValue";
      parameterFieldValue.Value = fieldValue;
      // This method is for text-type fields; list-type fields store a value ID through
      // UpdateProductFieldValueID instead.
      parameterFieldValue.DbType = DbType.String;
      parameterFieldValue.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldValue);

      // create the productID parameter
      DbParameter parameterProductID = comandaSql.CreateParameter();
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // create the FieldID parameter
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // execute the command
      int rezultat = -1;
      try
      {
        // A call that changes no rows still returns true, because only -1 counts as failure.
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return (rezultat != -1);
    }

    // Update a possible-values-type extra field for a product
    public static bool UpdateProductFieldValueID(int productID, int fieldID, int fieldValueID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "UpdateProductFieldValueID";

      // create the fieldValueID parameter
      DbParameter parameterFieldValueID = comandaSql.CreateParameter();
      // fieldValueID should be one of the rows returned by GetFieldValues for the same fieldID.
      parameterFieldValueID.ParameterName = "@FieldValueID";
      parameterFieldValueID.Value = fieldValueID;
      parameterFieldValueID.DbType = DbType.Int32;
      parameterFieldValueID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldValueID);

      // create the productID parameter
      DbParameter parameterProductID = comandaSql.CreateParameter();
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // create the FieldID parameter
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // execute the command
      int rezultat = -1;
      try
      {
        // Errors are rethrown rather than turned into false, so false means only that the executor
        // reported -1.
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return (rezultat != -1);
    }

    // Add a product-extra field association
    public static bool AddProductsField(int productID, int fieldValueID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "AddProductsField";

      // Create the input parameter FieldValueId
      DbParameter parameterFieldValueId = comandaSql.CreateParameter();
      // Only the value ID is passed, so the field the link belongs to is implied by that value.
      parameterFieldValueId.ParameterName = "@FieldValueID";
      parameterFieldValueId.Value = fieldValueID;
      parameterFieldValueId.DbType = DbType.Int32;
      parameterFieldValueId.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldValueId);

      // Create the input parameter ProductID
      DbParameter parameterProductID = comandaSql.CreateParameter();
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // Execute the command; if command was successfuly executed
      int rezultat = -1;
      try 
      {
        // A call that changes no rows still returns true, because only -1 counts as failure.
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return (rezultat != -1);
    }

    // Delete extra field data for product
    public static bool DeleteProductsFields(int productID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "DeleteProductsFields";

      // Create the input parameter ProductID
      DbParameter parameterProductID = comandaSql.CreateParameter();
      // This removes every extra field entry for the product at once; use DeleteProductField to
      // remove a single field.
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // Execute the command; if command was successfuly executed
      int rezultat = -1;
      try
      {
        // Deleting for a product that has no entries still returns true, because only -1 counts as
        // failure.
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return (rezultat != -1);
    }

    // Get a list of all the product's extra fields
    public static DataTable GetProductSelectedFieldsIDs(int productID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "GetProductSelectedFieldsIDs";

      // Create the input parameter ProductID
      DbParameter parameterProductID = comandaSql.CreateParameter();
      // An empty table means the product has no selected extra fields, not an error.
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // Execute the stored procedure; return the list
      DataTable rezultat;
      try
      {
        rezultat = BaseDB.ExecuteSelect(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return rezultat;
    }

    // Delete extra field data for product
    public static bool DeleteProductField(int productID, int fieldID)
    {
      // Get a DbCommand object
      DbCommand comandaSql = BaseDB.CreateCommand();

      // Set the stored procedure's name
      comandaSql.CommandText = "DeleteProductField";

      // Create the input parameter ProductID
      DbParameter parameterProductID = comandaSql.CreateParameter();
      // The product ID and field ID together pick out one entry, unlike DeleteProductsFields,
      // which clears them all.
      parameterProductID.ParameterName = "@ProductID";
      parameterProductID.Value = productID;
      parameterProductID.DbType = DbType.Int32;
      parameterProductID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterProductID);

      // Create the input parameter FieldID
      DbParameter parameterFieldID = comandaSql.CreateParameter();
      parameterFieldID.ParameterName = "@FieldID";
      parameterFieldID.Value = fieldID;
      parameterFieldID.DbType = DbType.Int32;
      parameterFieldID.Direction = ParameterDirection.Input;
      comandaSql.Parameters.Add(parameterFieldID);

      // Execute the command; if command was successfuly executed
      int rezultat = -1;
      try
      {
        // Errors are rethrown rather than turned into false, so false means only that the executor
        // reported -1.
        rezultat = BaseDB.ExecuteNonQuery(comandaSql);
      }
      catch (Exception ex) { throw ex; }
      return (rezultat != -1);
    }
  }
}
