using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;

namespace ASPMassFrontend
{
    /// <summary>
    /// Reads shipping methods.
    /// </summary>
    public static class Shipping
    {
        #region Methods

        /// <summary>
        /// Returns the row of one shipping method; the table is empty when the ID matches nothing.
        /// </summary>
        public static DataTable GetShipping(int shippingMethodID)
        {
            DbCommand comm = BaseDB.CreateCommand();
            comm.CommandText = "GetShipping";

            DbParameter param = comm.CreateParameter();
            param.ParameterName = "@ShippingID";
            param.Value = shippingMethodID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            comm.Parameters.Add(param);

            return BaseDB.ExecuteSelect(comm);
        }

        #endregion
    }
}
