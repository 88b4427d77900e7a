using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the application's code tables, whose columns end with ID, DefCN, DefEN and DefBIG.
    /// </summary>
    public class CodeTables : IDisposable
    {
        public DataSet LoadCodeTableByTableName(string tableName)
        {
            return TableAccess.Fill(new DataSet(), null, "SELECT * FROM " + tableName, CommandType.Text);
        }

        /// <summary>
        /// Saves the rows of the CodeTable table into the table tableName, each unified column
        /// written to the table's column that ends with its name.
        /// </summary>
        public bool UpdateCodeTable(string tableName, CodeTableData codeTableData)
        {
            DataColumnCollection columns = TableAccess.Fill(new DataSet(), null, "SELECT * FROM " + tableName + " WHERE 1=0", CommandType.Text).Tables[0].Columns;
            Func<string, string> columnOf = name =>
            {
                foreach (DataColumn column in columns)
                {
                    if (column.ColumnName.EndsWith(name))
                        return column.ColumnName;
                }
                return name;
            };
            DataTable rows = codeTableData.Tables["CodeTable"];
            bool saved = TableAccess.InTransaction((tx, conn) => TableAccess.Save(rows, tableName, "ID", columnOf, tx, conn));
            if (saved)
                rows.AcceptChanges();
            return saved;
        }

        public void Dispose()
        {
        }
    }
}
