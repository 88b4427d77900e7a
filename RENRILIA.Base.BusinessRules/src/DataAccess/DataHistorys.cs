/*
 * Loads DataHistory rows by ID or by condition text into DataHistoryData and saves a DataSet to
 * that table, each with one TableAccess call and the table name fixed. Dispose is empty because no
 * resources are held.
 */
using System;
using System.Data;

using DormeVan.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the DataHistory table.
    /// </summary>
    public class DataHistorys : IDisposable
    {
        public DataHistoryData LoadDataHistoryByDataHistoryID(string id)
        {
            return TableAccess.LoadByID<DataHistoryData>("DataHistory", id);
        }

        public DataHistoryData LoadDataHistoryByCondition(string condition)
        {
            return TableAccess.LoadByCondition<DataHistoryData>("DataHistory", condition);
        }

        public bool UpdateDataHistory(DataSet data)
        {
            return TableAccess.Update(data, "DataHistory");
        }

        public void Dispose()
        {
        }
    }
}
