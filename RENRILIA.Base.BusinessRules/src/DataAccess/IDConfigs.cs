/*
 * Passes IDConfig loads, by ID or by condition string, and DataSet saves to TableAccess with the
 * table name fixed; loads come back as IDConfigData. The class keeps no state, and its Dispose is
 * empty.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the IDConfig table.
    /// </summary>
    public class IDConfigs : IDisposable
    {
        public IDConfigData LoadIDConfigByIDConfigID(string id)
        {
            return TableAccess.LoadByID<IDConfigData>("IDConfig", id);
        }

        public IDConfigData LoadIDConfigByCondition(string condition)
        {
            return TableAccess.LoadByCondition<IDConfigData>("IDConfig", condition);
        }

        public bool UpdateIDConfig(DataSet data)
        {
            return TableAccess.Update(data, "IDConfig");
        }

        public void Dispose()
        {
        }
    }
}
