using System;
using System.Data;

namespace ASPMAssBase.DataTableTools
{
  /// <summary>
  /// Helpers over DataTables
  /// </summary>
  public class DataSetHelper
  {
    /// <summary>
    /// A new table holding each distinct non-null value of one column of the source, in order
    /// </summary>
    public DataTable SelectDistinct(string tableName, DataTable source, string fieldName)
    {
      DataTable table = new DataTable(tableName);
      table.Columns.Add(fieldName, source.Columns[fieldName].DataType);
      object last = null;
      foreach (DataRow row in source.Select("", fieldName))
      {
        object value = row[fieldName];
        if (value == DBNull.Value || value.Equals(last))
          continue;
        last = value;
        table.Rows.Add(value);
      }
      return table;
    }
  }
}
