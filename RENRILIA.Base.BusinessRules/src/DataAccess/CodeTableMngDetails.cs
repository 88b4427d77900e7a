/*
 * Wraps TableAccess for the CodeTableMngDetail table: it loads by ID or by a condition string into
 * CodeTableMngDetailData, and saves any DataSet. It holds no state, and Dispose is empty.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the CodeTableMngDetail table.
    /// </summary>
    public class CodeTableMngDetails : IDisposable
    {
        public CodeTableMngDetailData LoadCodeTableMngDetailByCodeTableMngDetailID(string id)
        {
            return TableAccess.LoadByID<CodeTableMngDetailData>("CodeTableMngDetail", id);
        }

        public CodeTableMngDetailData LoadCodeTableMngDetailByCondition(string condition)
        {
            return TableAccess.LoadByCondition<CodeTableMngDetailData>("CodeTableMngDetail", condition);
        }

        /// <summary>
        /// Takes a plain DataSet, so a typed CodeTableMngDetailData can be passed back after it is
        /// edited.
        /// </summary>
        public bool UpdateCodeTableMngDetail(DataSet data)
        {
            return TableAccess.Update(data, "CodeTableMngDetail");
        }

        public void Dispose()
        {
        }
    }
}
