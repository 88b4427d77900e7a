/*
 * Business layer for change-history records, following the same load, search and save pattern as
 * the other entity classes. It also builds a history view that makes entries readable.
 * GetDataHistoryView builds a WHERE clause from up to three keys and loads the matching history,
 * newest first. It then uses the DataHistoryConfig rows for key1 to replace each item name with
 * its display name. For coded items, it swaps the stored IDs in NewValue and OldValue for text
 * looked up through DBSync. Update stamps sequence IDs on added rows before saving.
 */
using System;
using System.Data;

using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using DormeVan.Common.Data;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// DataHistory ҵ ݴڲDataHistory,DataHistory,DataHistoryۺϹܶݿݵĲ,DataHistoryԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class DataHistory
	{
        #region get next id
        /// <summary>
        /// Takes the next "DataHistoryID" sequence value, zero-padded to six digits (7 becomes
        /// "000007").
        /// </summary>
        public string NextDataHistoryID()
        {
            Seq seq = new Seq();
            return seq.GetNextValue("DataHistoryID").ToString("000000"); 
        }
        #endregion

        /// <summary>
        /// Doubles single quotes so the value can sit inside '...' in SQL. Null stays null and
        /// concatenates as empty text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region gets
        /// <summary>
		/// ͨ鷽ʽ ȡDataHistoryµλδεþҵ
		/// ȡDataHistoryect
		/// </summary>
		/// <param name="id">DataHistory ID</param>
		/// <returns>DataHistoryData</returns>
		public DataHistoryData GetDataHistoryByDataHistoryID(string id)
		{
			DataHistoryData data; 
			try 
			{
				using (RENRILIA.Base.DataAccess.DataHistorys o = new RENRILIA.Base.DataAccess.DataHistorys()) 
				{
					data = o.LoadDataHistoryByDataHistoryID(id);
				}
				if (null == data) 
				{
					data = new DataHistoryData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ DataHistory
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public DataHistoryData GetDataHistoryByCondition(string condition)
		{
			DataHistoryData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.DataHistorys o = new RENRILIA.Base.DataAccess.DataHistorys()) 
				{
					data = o.LoadDataHistoryByCondition(condition);
				}
				if (null == data) 
				{
					data = new DataHistoryData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		#endregion

		#region query associates
		/// <summary>
		/// ͨķʽȡ DataHistory 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public DataHistoryData QueryDataHistory(string queryFactor,string secuString)
		{
			// Both the ID and Memo columns are searched with the escaped keyword. The keyword "x"
			// yields "WHERE (DataHistoryID LIKE '%x%' OR Memo LIKE '%x%')" before any secuString
			// is ANDed on as written.
			string queryString=" LIKE '%" + EscapeSqlValue(queryFactor) + "%'";
		
			string customizeSecuryString="DataHistoryID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			DataHistoryData data=new RENRILIA.Base.BusinessRules.DataHistory().GetDataHistoryByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="datahistoryData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataHistoryData datahistoryData) 
		{
			ApplicationAssert.CheckCondition(datahistoryData != null, "datahistoryData can't be null", ApplicationAssert.LineNumber);

            // Requires a "DataHistory" table in the DataSet. Only its Added rows get a new ID, one
            // sequence value each, drawn before the save.
            foreach (DataRow dr in datahistoryData.Tables["DataHistory"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["DataHistoryID"] = this.NextDataHistoryID();
                }
            }

			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.DataHistorys o = new RENRILIA.Base.DataAccess.DataHistorys()) 
				{					
					rtValue = o.UpdateDataHistory(datahistoryData);
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return rtValue;	
		}


        /// <summary>
        /// ȡøǼӦĸijϢ
        /// </summary>
        /// <param name="key1">һؼ</param>
        /// <param name="key2">ڶؼ</param>
        /// <param name="key3">ؼ</param>
        /// <returns>DataHistory  DataHistoryConfig</returns>
        public DataSet GetDataHistoryView(string key1, string key2, string key3)
        {
            // A key adds a condition only when its GHelper.GetDBString form is non-empty, so a
            // blank key widens the search rather than narrowing it.
            string key1Condition = GHelper.GetDBString(key1) == "" ? "" : "(key1='" + EscapeSqlValue(key1) + "')";
            string key2Condition = GHelper.GetDBString(key2) == "" ? "" : "(key2='" + EscapeSqlValue(key2) + "')";
            string key3Condition = GHelper.GetDBString(key3) == "" ? "" : "(key3='" + EscapeSqlValue(key3) + "')";
            
            string whereClause = key1Condition;
            // " and " goes in only when both sides are non-empty, so any mix of keys joins
            // cleanly: key1 "A", key2 empty and key3 "C" give "(key1='A') and (key3='C')".
            if (whereClause != "" && key2Condition != "")
            {
                whereClause += " and ";
            }
            whereClause += key2Condition;
            if (whereClause != "" && key3Condition != "")
            {
                whereClause += " and ";
            }
            whereClause += key3Condition;
            // With all keys empty, only " ORDER BY UpdateTime DESC" remains and every history row
            // is loaded, newest first.
            whereClause = (whereClause == "" ? "" : " WHERE " + whereClause) + " ORDER BY UpdateTime DESC";
            // The config is filtered by key1 alone, even when key1 is empty, in which case the
            // condition becomes key1=''.
            DataSet dsConfig = new DataHistoryConfig().GetDataHistoryConfigByCondition("WHERE key1='" + EscapeSqlValue(key1) + "'");
            DataSet ds = this.GetDataHistoryByCondition(whereClause);
            string tempItemName;
            DataRow[] rows;
            string tablename, IDColumn, valueColumn, newValueID, oldValueID;
            string sqlString;
            DataSet dsCodeValue;
            // Rows are rewritten in place in the loaded DataSet, and the changes are not saved
            // back to the database.
            foreach (DataRow dr in ds.Tables["DataHistory"].Rows)
            {
                tempItemName = GHelper.GetDBString(dr["ItemName"]);
                // Config rows are matched by the stored ItemName and only the first match is used.
                // A history row with no match keeps its stored name and values.
                rows = dsConfig.Tables["DataHistoryConfig"].Select("ItemName='" + tempItemName + "'");
                if (rows.Length > 0)
                {
                    dr["ItemName"] = rows[0]["ItemDisplayName"];
                    // For a coded item, the config row names a lookup table, its ID column and its
                    // value column.
                    if (GHelper.GetDBBool(rows[0]["IsCode"]))
                    {
                        tablename = GHelper.GetDBString(rows[0]["CodeTableName"]);
                        IDColumn = GHelper.GetDBString(rows[0]["IDColumnName"]);
                        valueColumn = GHelper.GetDBString(rows[0]["ValueColumnName"]);
                        newValueID = GHelper.GetDBString(dr["NewValue"]);
                        oldValueID = GHelper.GetDBString(dr["OldValue"]);
                        // Table and column names come straight from the config row, and only the
                        // ID is quoted. With tablename Dept, IDColumn DeptID, valueColumn DeptName
                        // and NewValue 01, the query is "select DeptName from Dept where
                        // DeptID='01'".
                        sqlString = string.Format("select {0} from {1} where {2}='{3}'", valueColumn, tablename, IDColumn, EscapeSqlValue(newValueID));
                        dsCodeValue = new DBSync().GetDataSetBySQLCmd(sqlString);
                        // When the ID has no match, the stored ID is kept. The same lookup then
                        // runs for OldValue.
                        if (dsCodeValue.Tables[0].Rows.Count > 0)
                        {
                            dr["NewValue"] = dsCodeValue.Tables[0].Rows[0][0];
                        }
                        sqlString = string.Format("select {0} from {1} where {2}='{3}'", valueColumn, tablename, IDColumn, EscapeSqlValue(oldValueID));
                        dsCodeValue = new DBSync().GetDataSetBySQLCmd(sqlString);
                        if (dsCodeValue.Tables[0].Rows.Count > 0)
                        {
                            dr["OldValue"] = dsCodeValue.Tables[0].Rows[0][0];
                        }
                    }
                }
            }
            return ds;
        }
        #endregion
	}
}
