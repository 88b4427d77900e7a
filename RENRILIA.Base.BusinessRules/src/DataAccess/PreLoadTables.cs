/*
 * Hands PreLoadTable loads, by ID or by condition text, and DataSet saves to TableAccess with the
 * table name fixed; loads return PreLoadTableData. The class holds no state, and Dispose is empty.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the PreLoadTable table.
    /// </summary>
    public class PreLoadTables : IDisposable
    {
        public PreLoadTableData LoadPreLoadTableByPreLoadTableID(string id)
        {
            return TableAccess.LoadByID<PreLoadTableData>("PreLoadTable", id);
        }

        public PreLoadTableData LoadPreLoadTableByCondition(string condition)
        {
            return TableAccess.LoadByCondition<PreLoadTableData>("PreLoadTable", condition);
        }

        public bool UpdatePreLoadTable(DataSet data)
        {
            return TableAccess.Update(data, "PreLoadTable");
        }

        public void Dispose()
        {
        }
    }
}
