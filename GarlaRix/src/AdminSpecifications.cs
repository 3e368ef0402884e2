namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;

	/// <summary>
	/// Specifications of a category: groups of specifications, the specifications of a group, the
	/// values of select specifications and the values each product has.
	/// </summary>
	public static class AdminSpecifications
	{
		/// <summary>
		/// SpecType of a free text specification.
		/// </summary>
		public const int textSpecType = 1;
		/// <summary>
		/// SpecType of a yes/no specification; the product value is SpecValueID 1 when checked.
		/// </summary>
		public const int checkboxSpecType = 2;
		/// <summary>
		/// SpecType of a specification chosen from its list of values.
		/// </summary>
		public const int selectSpecType = 3;

		#region Specification groups

		/// <summary>
		/// Adds a specification group to the category and returns its SpecCatID.
		/// </summary>
		public static int AddSpecificationCategory(int categoryID, string specCatName)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddSpecificationCategory";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@CategoryID";
			param.Value = categoryID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecCatName";
			param.Value = specCatName;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			return int.Parse(BaseDB.ExecuteScalar(comm));
		}

		/// <summary>
		/// The specification groups of the category (SpecCatID, SpecCatName, CategoryID).
		/// </summary>
		public static DataTable GetSpecificationsCategories(int categoryID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetSpecificationsCategories";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@CategoryID";
			param.Value = categoryID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return BaseDB.ExecuteSelect(comm);
		}

		/// <summary>
		/// Renames a specification group.
		/// </summary>
		public static bool UpdateSpecificationsCategory(int specCatID, string specCatName)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateSpecificationsCategory";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecCatID";
			param.Value = specCatID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecCatName";
			param.Value = specCatName;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		#endregion

		#region Specifications

		/// <summary>
		/// The specifications of a group (SpecID, SpecName, SpecType).
		/// </summary>
		public static DataTable GetSpecifications(int specCatID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetSpecifications";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecCatID";
			param.Value = specCatID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return BaseDB.ExecuteSelect(comm);
		}

		/// <summary>
		/// Adds a specification of the given SpecType to a group and returns its SpecID.
		/// </summary>
		public static int AddSpecification(int specCatID, string specName, int specType)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddSpecification";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecCatID";
			param.Value = specCatID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecName";
			param.Value = specName;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecType";
			param.Value = specType;
			param.DbType = DbType.Int16;
			comm.Parameters.Add(param);

			return int.Parse(BaseDB.ExecuteScalar(comm));
		}

		/// <summary>
		/// Renames a specification.
		/// </summary>
		public static bool UpdateSpecification(int specID, string specName)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateSpecification";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecID";
			param.Value = specID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecName";
			param.Value = specName;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		/// <summary>
		/// Deletes a specification with its values and the products' values of it.
		/// </summary>
		public static bool DeleteSpecification(int specID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "DeleteSpecification";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecID";
			param.Value = specID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		/// <summary>
		/// The values a select specification offers (SpecValueID, SpecValue).
		/// </summary>
		public static DataTable GetSpecificationValues(int specID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetSpecificationValues";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecID";
			param.Value = specID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return BaseDB.ExecuteSelect(comm);
		}

		#endregion

		#region Product specifications

		/// <summary>
		/// Every specification of the group with the product's value, empty where the product has none
		/// (SpecID, SpecName, SpecType, SpecValue, SpecValueID).
		/// </summary>
		public static DataTable GetProductSpecificationsByCatSpec(int specCatID, int productID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetProductSpecificationsByCatSpec";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@SpecCatID";
			param.Value = specCatID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@ProductID";
			param.Value = productID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return BaseDB.ExecuteSelect(comm);
		}

		/// <summary>
		/// Stores the text value of a specification for the product.
		/// </summary>
		public static bool UpdateProductSpecificationValue(int productID, int specID, string specValue)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateProductSpecificationValue";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ProductID";
			param.Value = productID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecID";
			param.Value = specID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecValue";
			param.Value = specValue;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		/// <summary>
		/// Stores the chosen value ID of a specification for the product (1/0 for a checkbox).
		/// </summary>
		public static bool UpdateProductSpecificationValueID(int productID, int specID, int specValueID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateProductSpecificationValueID";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ProductID";
			param.Value = productID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecID";
			param.Value = specID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SpecValueID";
			param.Value = specValueID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		#endregion
	}
}
