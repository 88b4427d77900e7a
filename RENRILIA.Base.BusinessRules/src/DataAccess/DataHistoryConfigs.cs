/*
 * Sends every call for the DataHistoryConfig table to TableAccess with that table name. Loads by
 * ID and by condition return DataHistoryConfigData, and the update returns the success flag from
 * TableAccess. Instances hold nothing, and Dispose is empty.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the DataHistoryConfig table.
    /// </summary>
    public class DataHistoryConfigs : IDisposable
    {
        public DataHistoryConfigData LoadDataHistoryConfigByDataHistoryConfigID(string id)
        {
            return TableAccess.LoadByID<DataHistoryConfigData>("DataHistoryConfig", id);
        }

        public DataHistoryConfigData LoadDataHistoryConfigByCondition(string condition)
        {
            return TableAccess.LoadByCondition<DataHistoryConfigData>("DataHistoryConfig", condition);
        }

        public bool UpdateDataHistoryConfig(DataSet data)
        {
            return TableAccess.Update(data, "DataHistoryConfig");
        }

        public void Dispose()
        {
        }
    }
}
