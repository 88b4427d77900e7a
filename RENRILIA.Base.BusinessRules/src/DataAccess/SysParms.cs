/*
 * Loads SysParm rows into a new SysParmData, by SysParmID or by an appended SQL condition, saves
 * changed rows in one transaction, and reads the database server's clock.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the SysParm table.
    /// </summary>
    public class SysParms : IDisposable
    {
        public SysParmData LoadSysParmBySysParmID(string id)
        {
            return TableAccess.LoadByID<SysParmData>("SysParm", id);
        }

        public SysParmData LoadSysParmByCondition(string condition)
        {
            return TableAccess.LoadByCondition<SysParmData>("SysParm", condition);
        }

        public bool UpdateSysParm(DataSet data)
        {
            return TableAccess.Update(data, "SysParm");
        }

        /// <summary>
        /// The database's clock (getdate()), or DBNull.
        /// </summary>
        public object GetSysDateTime()
        {
            DataSet data = TableAccess.Fill(new DataSet(), null, "SELECT getdate()", CommandType.Text);
            // The first column of the first row of getdate()'s result set; DBNull.Value comes back
            // only when that set is empty.
            return data.Tables[0].Rows.Count > 0 ? data.Tables[0].Rows[0][0] : DBNull.Value;
        }

        public void Dispose()
        {
        }
    }
}
