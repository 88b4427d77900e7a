/*
 * Reads the OperatorRole table by ID or by condition string into OperatorRoleData and writes a
 * DataSet back, each through TableAccess with the table name fixed. Dispose is empty because
 * nothing is held.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the OperatorRole table.
    /// </summary>
    public class OperatorRoles : IDisposable
    {
        public OperatorRoleData LoadOperatorRoleByOperatorRoleID(string id)
        {
            return TableAccess.LoadByID<OperatorRoleData>("OperatorRole", id);
        }

        public OperatorRoleData LoadOperatorRoleByCondition(string condition)
        {
            return TableAccess.LoadByCondition<OperatorRoleData>("OperatorRole", condition);
        }

        public bool UpdateOperatorRole(DataSet data)
        {
            return TableAccess.Update(data, "OperatorRole");
        }

        /// <summary>
        /// For saves that must share the caller's open connection and transaction with other
        /// updates.
        /// </summary>
        public bool UpdateOperatorRole(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return TableAccess.Update(data, "OperatorRole", tx, conn);
        }

        public void Dispose()
        {
        }
    }
}
