namespace GarlaRix
{
	using System;
	using System.Data;
	using System.Data.Common;
	using ASPMAssBase;

	/// <summary>
	/// Shipping methods: their details, taxes, and the charge and discount bands that price them.
	/// </summary>
	public static class AdminShipping
	{
		#region Admin Shipping specific methods

		/// <summary>
		/// Creates a shipping method with only its name and returns its new ID.
		/// </summary>
		public static int AddnewShipping(string shippingName)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddNewShipping";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingName";
			param.Value = shippingName;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			return int.Parse(BaseDB.ExecuteScalar(comm));
		}

		/// <summary>
		/// One row with every column of the shipping method (ShippingName, ShippingDesc, DeliveryTime,
		/// WeightLimitUp, WeightLimitDown, ShippingServiceID, DestinationID, ShippingAvailable).
		/// </summary>
		public static DataTable GetShipping(int shippingID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetShipping";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return BaseDB.ExecuteSelect(comm);
		}

		/// <summary>
		/// Saves the details of a shipping method.
		/// </summary>
		public static bool UpdateShippingDetails(int shippingID, string shippingName, string shippingDesc, string deliveryTime,
			decimal weightLimitUp, decimal weightLimitDown, int shippingServiceID, int destinationID, bool shippingAvailable)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "UpdateShippingDetails";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@ShippingName";
			param.Value = shippingName;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@ShippingDesc";
			param.Value = shippingDesc;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@DeliveryTime";
			param.Value = deliveryTime;
			param.Size = 125;
			param.DbType = DbType.String;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@WeightLimitUp";
			param.Value = weightLimitUp;
			param.DbType = DbType.Decimal;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@WeightLimitDown";
			param.Value = weightLimitDown;
			param.DbType = DbType.Decimal;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@ShippingServiceID";
			param.Value = shippingServiceID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@DestinationID";
			param.Value = destinationID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@ShippingAvailable";
			param.Value = shippingAvailable;
			param.DbType = DbType.Boolean;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		/// <summary>
		/// The taxes charged on the shipping method (TaxID, TaxName).
		/// </summary>
		public static DataTable GetShippingTaxes(int shippingID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetShippingTaxes";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return BaseDB.ExecuteSelect(comm);
		}

		/// <summary>
		/// Removes every tax of the shipping method.
		/// </summary>
		public static bool DeleteShippingTaxes(int shippingID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "DeleteShippingTaxes";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		/// <summary>
		/// Charges a tax on the shipping method.
		/// </summary>
		public static bool AddShippingTax(int shippingID, int taxID)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "AddShippingTax";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@TaxID";
			param.Value = taxID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			return (BaseDB.ExecuteNonQuery(comm) != -1);
		}

		/// <summary>
		/// The price of the highest weight band the order weight reaches, 0 when none applies.
		/// </summary>
		public static decimal GetShippingPrice(int shippingID, decimal weight)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetShippingPrice";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@Weight";
			param.Value = weight;
			param.DbType = DbType.Decimal;
			comm.Parameters.Add(param);

			return decimal.Parse(BaseDB.ExecuteScalar(comm));
		}

		/// <summary>
		/// The discount of the highest subtotal band the order subtotal reaches, 0 when none applies.
		/// </summary>
		public static decimal GetShippingDiscount(int shippingID, decimal subTotal)
		{
			DbCommand comm = BaseDB.CreateCommand();
			comm.CommandText = "GetShippingDiscount";

			DbParameter param = comm.CreateParameter();
			param.ParameterName = "@ShippingID";
			param.Value = shippingID;
			param.DbType = DbType.Int32;
			comm.Parameters.Add(param);

			param = comm.CreateParameter();
			param.ParameterName = "@SubTotal";
			param.Value = subTotal;
			param.DbType = DbType.Decimal;
			comm.Parameters.Add(param);

			return decimal.Parse(BaseDB.ExecuteScalar(comm));
		}

		#endregion
	}
}
