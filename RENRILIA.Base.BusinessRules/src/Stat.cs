/*
 * Fetches a statistics report DataSet by passing a stored procedure name, two conditions, a column
 * condition and a mode to StatReports.
 */
using System.Data;

using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// Stat ҵ ݴڲStat,Stat,StatۺϹܶݿݵĲ,StatԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class Stat
	{
        #region gets
        /// <summary>
        /// ͨStatReportĴ洢̣
        /// ͨɨ淵ģ岥ֵ
        /// </summary>
        public DataSet GetStatReport(string mode, string spName, string condition1, string condition2, string columnCondition) 
        {
		    DataSet ds = null;
            using (RENRILIA.Base.DataAccess.StatReports o = new RENRILIA.Base.DataAccess.StatReports()) 
            {
                // mode is the first parameter here but the last argument of LoadStatReport. There
                // is no try block, and a null result is returned as it is.
                ds = o.LoadStatReport(spName, condition1, condition2, columnCondition, mode);
            }
            return ds;
        }
		#endregion
	}
}
