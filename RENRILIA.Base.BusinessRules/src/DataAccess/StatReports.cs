/*
 * Runs the stored procedure the caller names with four NVarChar parameters, @Condition1,
 * @Condition2, @ColumnCondition and @Mode, sending a null value as DBNull, and returns every
 * result set in a new DataSet.
 */
using System;
using System.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Runs the statistics reports' stored procedures.
    /// </summary>
    public class StatReports : IDisposable
    {
        public DataSet LoadStatReport(string spName, string condition1, string condition2, string columnCondition, string mode)
        {
            return TableAccess.FillByProcedure(spName, "@Condition1", condition1, "@Condition2", condition2,
                "@ColumnCondition", columnCondition, "@Mode", mode);
        }

        public void Dispose()
        {
        }
    }
}
