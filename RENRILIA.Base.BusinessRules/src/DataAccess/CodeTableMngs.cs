/*
 * Sends loads of the CodeTableMng table, by ID or by condition text, and saves of a DataSet
 * through TableAccess with the table name fixed. No state is kept, and Dispose does nothing.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the CodeTableMng table.
    /// </summary>
    public class CodeTableMngs : IDisposable
    {
        public CodeTableMngData LoadCodeTableMngByCodeTableMngID(string id)
        {
            return TableAccess.LoadByID<CodeTableMngData>("CodeTableMng", id);
        }

        public CodeTableMngData LoadCodeTableMngByCondition(string condition)
        {
            return TableAccess.LoadByCondition<CodeTableMngData>("CodeTableMng", condition);
        }

        public bool UpdateCodeTableMng(DataSet data)
        {
            return TableAccess.Update(data, "CodeTableMng");
        }

        public void Dispose()
        {
        }
    }
}
