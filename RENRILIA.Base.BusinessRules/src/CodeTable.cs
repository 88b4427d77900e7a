// Module : CodeTableMaintenance 
using System;
using System.Data;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.SystemFrameworks;


namespace RENRILIA.Base.BusinessRules
{
    public class CodeTable
    {
        public CodeTable()
        {
        }

        /// <summary>
        /// Draws from the sequence named "ID" and pads it to at least six digits after "CT", so 123
        /// becomes "CT000123".
        /// </summary>
        public string NextCTID()
        {
            int seq = new Seq().GetNextValue("ID");
            return "CT" + seq.ToString("000000");
        }
        /// <summary>
        /// 代码表的检索通过调用数据库访问逻辑层的代码表数据访问程序进行的,而检索数据项的前置名称不尽相同,
        /// 在此对列名进行了统一
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataSet GetCodeTableByTableName(string tableName)
        {
            DataSet codeTableData;
            using (CodeTables codeTables = new CodeTables())
            {
                codeTableData = codeTables.LoadCodeTableByTableName(tableName);
            }
            if (null == codeTableData)
                codeTableData = new DataSet();
            if (codeTableData.Tables.Count > 0)
            {
                string columnName;
                // A column whose name contains a marker after its first character is renamed to
                // the bare marker. Markers are tested in the order ID, DefCN, DefEN, DefBIG, so
                // CountryID becomes ID and CountryDefEN becomes DefEN. A column already named ID
                // is left alone because IndexOf returns 0 for it.
                foreach (DataColumn myCol in codeTableData.Tables[0].Columns)
                {
                    columnName = myCol.ColumnName;
                    if (columnName.IndexOf("ID") > 0)
                    {
                        // If two columns match the same marker, both would be given one name, and
                        // DataColumnCollection rejects a duplicate column name.
                        myCol.ColumnName = "ID";
                    }
                    else if (columnName.IndexOf("DefCN") > 0)
                    {
                        myCol.ColumnName = "DefCN";
                    }
                    else if (columnName.IndexOf("DefEN") > 0)
                    {
                        myCol.ColumnName = "DefEN";
                    }
                    else if (columnName.IndexOf("DefBIG") > 0)
                    {
                        myCol.ColumnName = "DefBIG";
                    }
                }
                // For a dotted name the third part becomes the table name, so "db.dbo.Country"
                // gives "Country" and a four-part name also gives its third part. Names with fewer
                // than three parts are kept whole.
                string shortTableName = tableName;
                String[] nameParts = tableName.Split('.');
                if (nameParts.Length >= 3)
                {
                    shortTableName = nameParts[2];
                }
                codeTableData.Tables[0].TableName = shortTableName;
            }
            return codeTableData;
        }
        /// <summary>
        /// 代码表的更新是通过调用数据库访问逻辑层的代码表数据访问程序更新的
        /// </summary>
        /// <param name="codeTableName"></param>
        /// <param name="codeTableData"></param>
        /// <returns></returns>
        public bool Update(string codeTableName, CodeTableData codeTableData)
        {
            ApplicationAssert.CheckCondition((codeTableData != null), "codeTableData can't be null", ApplicationAssert.LineNumber);
            // Every Added row gets a fresh CT identifier before the save, replacing any ID the
            // caller set. The rows must be in a table named "CodeTable" that has an "ID" column.
            foreach (DataRow row in codeTableData.Tables["CodeTable"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["ID"] = NextCTID();
                }
            }
            bool result;
            using (CodeTables codeTables = new CodeTables())
            {
                result = codeTables.UpdateCodeTable(codeTableName, codeTableData);
            }
            return result;
        }

        /// <summary>
        /// Same steps as the overload above. The body never replaces the object, so the generated
        /// IDs are visible to the caller through either overload.
        /// </summary>
        public bool Update(string codeTableName, ref CodeTableData codeTableData)
        {
            ApplicationAssert.CheckCondition((codeTableData != null), "codeTableData can't be null", ApplicationAssert.LineNumber);
            foreach (DataRow row in codeTableData.Tables["CodeTable"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["ID"] = NextCTID();
                }
            }
            bool result;
            using (CodeTables codeTables = new CodeTables())
            {
                result = codeTables.UpdateCodeTable(codeTableName, codeTableData);
            }
            return result;
        }
    }
}
