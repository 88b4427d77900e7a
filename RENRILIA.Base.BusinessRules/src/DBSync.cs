/*
 * Forwards generic database work to RENRILIA.Base.DataAccess.DBSyncs, creating and disposing a new
 * DBSyncs inside every method that calls it. That work covers saving a DataSet, raw SQL queries,
 * stored procedure calls and DDL runs. The three Get methods swap a null DataSet for an empty one,
 * while the execute methods return whatever count, DataSet or log the data layer produces. GB2BIG
 * builds on GetDataSetBySQLCmd: it calls a database function and falls back to the input text when
 * no row comes back.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// DBSync ҵ,ṩDateSetǾͨ乤Ĺ̿
	/// </summary>
	public class DBSync
	{
		/// <summary>
		/// DBSync,ûвʵڲʵ
		/// </summary>
		public DBSync()
		{}

		/// <summary>
		/// DateSetͨĴ湦
		/// </summary>
		/// <param name="ds">Ҫ浽ݿDataSet</param>
		/// <returns>Ƿɹ</returns>
        public bool UpdateDs2DB(DataSet ds) 
		{
			// Starts as false and changes only through the data layer's return value, since
			// failures leave the method by rethrowing.
			bool Result = false;
			try 
			{
				using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
				{
					Result = dbSyncs.UpdateDs2DB(ds);
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return Result;
		}

		/// <summary>
		/// ͨSQL̵õDataSetͨõ
		/// </summary>
		/// <param name="sqlCmd">SQL</param>
		/// <returns>SQLЧݵDataSet</returns>
		public DataSet GetDataSetBySQLCmd(string sqlCmd)
		{
            DataSet ds;
			try 
			{
				using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
				{
                    ds = dbSyncs.LoadDataSetBySQLCmd(sqlCmd);
				}
				// A null load becomes an empty DataSet with no tables, so callers must check
				// Tables.Count before reading a table.
				if (null == ds) 
				{
					ds = new DataSet();
				}
															
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return ds;
		}

		/// <summary>
		/// ͨӴ̵õһDataSet
		/// </summary>
		/// <param name="condition">ʵĲ</param>
		/// <param name="spName">ӴĴ洢̵</param>
		/// <returns>뷽Ƽꡢinfo table</returns>
		public DataSet GetDataSetBySPCondition(string condition, string spName)
		{
			DataSet ds;
			try 
			{
				using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
				{
					// condition and spName are passed through unchanged, and this layer adds no
					// quoting.
					ds = dbSyncs.LoadDataSetBySPCondition(condition, spName);
				}
				if (null == ds) 
				{
					ds = new DataSet();
				}

			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return ds;
		}
		/// <summary>
		/// ͨӴ̶б,н԰IDNameValueŵȶͨöȡACIDӦ      
		/// </summary>
		/// <param name="condition">ʵĲ</param>
		/// <param name="mode">ø÷ʽ</param>
		/// <param name="spName">ӴĴ洢̵</param>
		/// <returns>DataSet</returns>
		public DataSet GetListViewBySPCondition(string condition, string mode, string spName)
		{
			DataSet ds;
			try 
			{
				using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
				{
					ds = dbSyncs.LoadListViewBySPCondition(condition, mode, spName);
				}
				if (null == ds) 
				{
					ds = new DataSet();
				}

			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return ds;
		}

		/// <summary>
		/// ִһsql
		/// </summary>
		/// <param name="sqlCmd">Ҫִе̶Ͳsql</param>
		/// <returns>ִӰ</returns>
		public int ExecSqlCommand(string sqlCmd) 
		{
			// -1 is only the starting value. Because errors are rethrown, the returned count comes
			// from the data layer.
			int recCount = -1;
			try 
			{
				using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
				{
					recCount = dbSyncs.ExecSqlCommand(sqlCmd);
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return recCount;
		}
		

		/// <summary>
		///  ִȺ洢̣ǰͨô桰¼ĸ
		/// </summary>
		/// <param name="ProcName">洢̵</param>
		/// <returns>Ӱ</returns>
		public int ExecSqlProcCommand(string ProcName) 
		{
			int recCount = -1;
			try 
			{
				using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
				{
					recCount = dbSyncs.ExecSqlProcCommand(ProcName);
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return recCount;
		}

        /// <summary>
        /// ִSQLcmdִٷŽδٶ
        /// </summary>
        public DataSet ExecuteWithResults(string sqlCmd, out string retLog) 
        {
            // This empty DataSet is overwritten by the data layer's result, which is returned as
            // it is, null included. There is no empty-set substitute here.
            DataSet ds = new DataSet();
            try 
            {
                using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
                {
                    // retLog is filled through the inner call's out argument. The catch rethrows,
                    // so the method never returns normally without it being set.
                    ds = dbSyncs.ExecuteWithResults(sqlCmd, out retLog);
                }
            }
            catch (System.Exception e) 
            {
                throw e;
            }
            return ds;
        }

        /// <summary>
        /// ִDDL
        /// </summary>
        /// <param name="sqlCmd">ִDDL</param>
        /// <param name="currentDB">ǰռݿ</param>
        /// <param name="retLog">ִн־</param>
        /// <returns>Ӱ</returns>
        public int ExecuteNonQuery(string sqlCmd, out string currentDB, out string retLog) 
        {
            int recCount = -1;
            try 
            {
                using (RENRILIA.Base.DataAccess.DBSyncs dbSyncs = new RENRILIA.Base.DataAccess.DBSyncs()) 
                {
                    // currentDB and retLog are both set by the data layer's out arguments before
                    // any normal return.
                    recCount = dbSyncs.ExecuteNonQuery(sqlCmd, out currentDB, out retLog);
                }
            }
            catch (System.Exception e) 
            {
                throw e;
            }
            return recCount;
        }

        /// <summary>
        /// Ӹΰַ
        /// ַֽתɴд
        /// ,
        /// ĬϽתĸ(ĸ)
        /// </summary>
        public string GB2BIG(string s, int flag) 
        {            
            // Escapes quotes in s and inlines flag as a number: s = "O'K" with flag = 1 gives
            // "select renrilia..f_GB2BIG('O''K',1)". A null s becomes ''.
            DataSet ds = this.GetDataSetBySQLCmd("select renrilia..f_GB2BIG('" + (s == null ? null : s.Replace("'", "''")) + "'," + flag + ")");
            // The first column of the first row holds the converted text. When there is no table
            // or no row, the original s is returned.
            if(ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return RENRILIA.Base.Common.GHelper.GetDBString(ds.Tables[0].Rows[0][0]);
            return s;
        }
    }
}
