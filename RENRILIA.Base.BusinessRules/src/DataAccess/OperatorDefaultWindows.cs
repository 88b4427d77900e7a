/*
 * Loads OperatorDefaultWindow rows by ID or by condition text into OperatorDefaultWindowData and
 * saves a DataSet to that table through TableAccess. The save comes in two forms: one that runs on
 * its own, and one that runs on a transaction and connection owned by the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the OperatorDefaultWindow table.
    /// </summary>
    public class OperatorDefaultWindows : IDisposable
    {
        public OperatorDefaultWindowData LoadOperatorDefaultWindowByOperatorDefaultWindowID(string id)
        {
            return TableAccess.LoadByID<OperatorDefaultWindowData>("OperatorDefaultWindow", id);
        }

        public OperatorDefaultWindowData LoadOperatorDefaultWindowByCondition(string condition)
        {
            return TableAccess.LoadByCondition<OperatorDefaultWindowData>("OperatorDefaultWindow", condition);
        }

        public bool UpdateOperatorDefaultWindow(DataSet data)
        {
            return TableAccess.Update(data, "OperatorDefaultWindow");
        }

        /// <summary>
        /// Lets this save join a larger transaction, as DBSyncs.UpdateDs2DB does by calling
        /// TableAccess.Update inside TableAccess.InTransaction.
        /// </summary>
        public bool UpdateOperatorDefaultWindow(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return TableAccess.Update(data, "OperatorDefaultWindow", tx, conn);
        }

        public void Dispose()
        {
        }
    }
}
