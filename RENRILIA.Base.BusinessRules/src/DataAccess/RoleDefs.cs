/*
 * Loads RoleDef rows by condition text into RoleDefData and saves a DataSet through TableAccess.
 * Unlike most of its siblings, it offers no load by ID and no save outside a transaction supplied
 * by the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the RoleDef table.
    /// </summary>
    public class RoleDefs : IDisposable
    {
        public RoleDefData LoadRoleDefByCondition(string condition)
        {
            return TableAccess.LoadByCondition<RoleDefData>("RoleDef", condition);
        }

        public bool UpdateRoleDef(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return TableAccess.Update(data, "RoleDef", tx, conn);
        }

        public void Dispose()
        {
        }
    }
}
