/*
 * Business layer for DataHistoryConfig records, which the history view in DataHistory reads to map
 * item names and code lookups. Each load goes through a DataHistoryConfigs object disposed after
 * the call, with an empty DataHistoryConfigData in place of null. A keyword search becomes a LIKE
 * condition that is fed to the condition loader. Update numbers added rows from the
 * "DataHistoryConfigID" sequence before saving.
 */
using System;
using System.Data;

using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// DataHistoryConfig ҵ ݴڲDataHistoryConfig,DataHistoryConfig,DataHistoryConfigۺϹܶݿݵĲ,DataHistoryConfigԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class DataHistoryConfig
	{
        #region get next id
        public string NextDataHistoryConfigID()
        {
            Seq seq = new Seq();
            // Six-digit zero padding turns the sequence value 315 into "000315". Longer values are
            // not truncated.
            return seq.GetNextValue("DataHistoryConfigID").ToString("000000"); 
        }
        #endregion

        #region gets
        /// <summary>
		/// ͨ鷽ʽ ȡDataHistoryConfigµλδεþҵ
		/// ȡDataHistoryConfigect
		/// </summary>
		/// <param name="id">DataHistoryConfig ID</param>
		/// <returns>DataHistoryConfigData</returns>
		public DataHistoryConfigData GetDataHistoryConfigByDataHistoryConfigID(string id)
		{
			DataHistoryConfigData data; 
			try 
			{
				using (RENRILIA.Base.DataAccess.DataHistoryConfigs o = new RENRILIA.Base.DataAccess.DataHistoryConfigs()) 
				{
					data = o.LoadDataHistoryConfigByDataHistoryConfigID(id);
				}
				// Null means nothing was loaded, and the caller gets an empty typed set instead.
				if (null == data) 
				{
					data = new DataHistoryConfigData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ DataHistoryConfig
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public DataHistoryConfigData GetDataHistoryConfigByCondition(string condition)
		{
			DataHistoryConfigData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.DataHistoryConfigs o = new RENRILIA.Base.DataAccess.DataHistoryConfigs()) 
				{
					data = o.LoadDataHistoryConfigByCondition(condition);
				}
				if (null == data) 
				{
					data = new DataHistoryConfigData();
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
		/// ͨķʽȡ DataHistoryConfig 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public DataHistoryConfigData QueryDataHistoryConfig(string queryFactor,string secuString)
		{
			// Quotes are doubled and the keyword is wrapped in %, so a null keyword yields LIKE
			// '%%'.
			string queryString=" LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
		
			string customizeSecuryString="DataHistoryConfigID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			// The OR pair is parenthesised so the optional secuString, appended after AND as
			// written, restricts both terms.
			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			// Runs through a new instance. The class holds no fields, so the result matches
			// calling GetDataHistoryConfigByCondition on this one.
			DataHistoryConfigData data=new RENRILIA.Base.BusinessRules.DataHistoryConfig().GetDataHistoryConfigByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="datahistoryconfigData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataSet datahistoryconfigData) 
		{
			ApplicationAssert.CheckCondition(datahistoryconfigData != null, "datahistoryconfigData can't be null", ApplicationAssert.LineNumber);

            // The table must be named "DataHistoryConfig". Only Added rows receive IDs, one
            // sequence value each, drawn before the save, so a failed save still uses them up.
            foreach (DataRow dr in datahistoryconfigData.Tables["DataHistoryConfig"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["DataHistoryConfigID"] = this.NextDataHistoryConfigID();
                }
            }

			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.DataHistoryConfigs o = new RENRILIA.Base.DataAccess.DataHistoryConfigs()) 
				{					
					rtValue = o.UpdateDataHistoryConfig(datahistoryconfigData);
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return rtValue;	
		}
		#endregion
	}
}
