/*
 * Builds an in-memory DataSet from the preload configuration. Each preload row names a source
 * table. That table is either loaded as a standard code table with its columns renamed to common
 * names, or read with the row's own SQL (or a select-all) through DBSync. Every loaded table is
 * copied and added under its short name, so callers find tables by the last part of a three-part
 * name. GetMemoryDB reads only rows flagged IsUsed=1 and uses SqlString, while GetMemoryDB_bk
 * reads every preload row and ignores SqlString.
 */
using System;
using System.Data;

using RENRILIA.Base.Common;
using RENRILIA.Base.SystemFrameworks;


namespace RENRILIA.Base.BusinessRules
{
    /// <summary>
    /// ¼ÓÔØÄÚ´æÊý¾Ý¿â
    /// </summary>
    public class MemoryDB
    {
        public MemoryDB()
        {
        }

        /// <summary>
        /// ÄÚ´æÊý¾Ý¿â
        /// </summary>
        public DataSet GetMemoryDB()
        {
            // Accumulates one DataTable per preload row that loads without error; nothing is kept
            // between calls.
            DataSet source = new DataSet();
            //·ÃÎÊÊý¾Ý¿â    
            DataSet preLoadTableSet = new PreLoadTable().GetPreLoadTableByCondition(" WHERE IsUsed=1");

            // Rows are handled in the order the preload query returns them. An exception in the
            // code-table branch is not caught and ends the whole load, while one in the SQL branch
            // only skips that table.
            foreach (DataRow row in preLoadTableSet.Tables[0].Rows)
            {
                string preLoadTableName = GHelper.GetDBString(row["PreLoadTableName"]);
                bool isSTDCodeTable = GHelper.GetDBBool(row["IsSTDCodeTable"]);
                string sqlString = GHelper.GetDBString(row["SqlString"]);
                // A three-part name such as "db.dbo.Area" gives "Area"; a two-part "dbo.Area" or a
                // plain name is kept whole as the table name.
                string[] sArray = preLoadTableName.Split('.');
                string tableName = preLoadTableName;
                if (sArray.Length >= 3)
                {
                    tableName = sArray[2];
                }

                if (isSTDCodeTable)
                {
                    DataSet codeDataSet = new CodeTable().GetCodeTableByTableName(preLoadTableName);
                    // Copy detaches the table from codeDataSet, because a DataTable that already
                    // belongs to one DataSet cannot be added to another.
                    DataTable dt = codeDataSet.Tables[0].Copy();
                    //×Ö¶ÎÃû³æÖÂ»¯
                    foreach (DataColumn col in dt.Columns)
                    {
                        string colname = col.ColumnName;
                        // IndexOf > 0 needs the fragment after the first character, so "AreaID"
                        // becomes "ID" while "ID" or "IDCode" stay as they are. The tests run in
                        // order, so "DefENID" becomes "ID", not "DefEN".
                        if (colname.IndexOf("ID") > 0)
                        {
                            col.ColumnName = "ID";
                        }
                        else if (colname.IndexOf("DefCN") > 0)
                        {
                            col.ColumnName = "DefCN";
                        }
                        else if (colname.IndexOf("DefEN") > 0)
                        {
                            col.ColumnName = "DefEN";
                        }
                        else if (colname.IndexOf("DefBIG") > 0)
                        {
                            col.ColumnName = "DefBIG";
                        }
                    } 

                    dt.TableName = tableName;
                    source.Tables.Add(dt);
                }
                else
                {
                    try
                    {
                        // An empty SqlString falls back to selecting every column and row of the
                        // named table.
                        if (sqlString == "")
                        {
                            sqlString = string.Format("select * from {0}", preLoadTableName);
                        }
                        DataSet tableDataSet = new DBSync().GetDataSetBySQLCmd(sqlString);
                        DataTable dataTable = tableDataSet.Tables[0].Copy();
                        dataTable.TableName = tableName;
                        source.Tables.Add(dataTable);
                    }
                    catch (Exception exp)
                    {
                        // The failure is only logged; the table is left out of the result and the
                        // loop moves on to the next preload row.
                        EventLogHelper.LogFailureAudit(exp.Message);
                    }
                }
            }

            return source;

        }

        /// <summary>
        /// Unlike GetMemoryDB, this reads every preload row whatever its IsUsed flag and always
        /// selects the whole table. It renames code-table columns only when the name has three or
        /// more parts.
        /// </summary>
        public DataSet GetMemoryDB_bk()
        {
            DataSet source = new DataSet();
            //·ÃÎÊÊý¾Ý¿â    
            DataSet preLoadTableSet = new PreLoadTable().GetPreLoadTableByCondition(" WHERE 1=1");

            foreach (DataRow row in preLoadTableSet.Tables[0].Rows)
            {
                string preLoadTableName = GHelper.GetDBString(row["PreLoadTableName"]);
                bool isSTDCodeTable = GHelper.GetDBBool(row["IsSTDCodeTable"]);

                if (isSTDCodeTable)
                {
                    
                    DataSet codeDataSet = new CodeTable().GetCodeTableByTableName(preLoadTableName);
                    DataTable dt = codeDataSet.Tables[0].Copy();
                    
                    string[] sArray = preLoadTableName.Split('.');
                    string tableName = preLoadTableName;
                    if (sArray.Length >= 3)
                    {
                        tableName = sArray[2];
                        //×Ö¶ÎÃû³æÖÂ»¯
                        foreach (DataColumn col in dt.Columns)
                        {
                            string colname = col.ColumnName;
                            if (colname.IndexOf("ID") > 0)
                            {
                                col.ColumnName = "ID";
                            }
                            else if (colname.IndexOf("DefCN") > 0)
                            {
                                col.ColumnName = "DefCN";
                            }
                            else if (colname.IndexOf("DefEN") > 0)
                            {
                                col.ColumnName = "DefEN";
                            }
                            else if (colname.IndexOf("DefBIG") > 0)
                            {
                                col.ColumnName = "DefBIG";
                            }
                        }
                    }

                    dt.TableName = tableName;
                    source.Tables.Add(dt);
                }
                else
                {
                    try
                    {
                        DataSet tableDataSet = new DBSync().GetDataSetBySQLCmd(string.Format("select * from {0}", preLoadTableName));
                        DataTable dataTable = tableDataSet.Tables[0].Copy();
                        // The full preload name is kept here, so "db.dbo.Area" is added as
                        // "db.dbo.Area" rather than "Area".
                        dataTable.TableName = preLoadTableName;
                        source.Tables.Add(dataTable);
                    }
                    catch (Exception exp)
                    {
                        EventLogHelper.LogFailureAudit(exp.Message);
                    }
                }
            }

            return source;

        }

        
    }
}
