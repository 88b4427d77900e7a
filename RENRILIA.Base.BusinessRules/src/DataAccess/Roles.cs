/*
 * Loads the Role table by ID or by condition string into RoleData. Its only save takes the
 * caller's SqlTransaction and SqlConnection, so Role updates run on a transaction and connection
 * that the caller supplies.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the Role table.
    /// </summary>
    public class Roles : IDisposable
    {
        public RoleData LoadRoleByRoleID(string id)
        {
            return TableAccess.LoadByID<RoleData>("Role", id);
        }

        public RoleData LoadRoleByCondition(string condition)
        {
            return TableAccess.LoadByCondition<RoleData>("Role", condition);
        }

        public bool UpdateRole(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return TableAccess.Update(data, "Role", tx, conn);
        }

        public void Dispose()
        {
        }
    }
}
