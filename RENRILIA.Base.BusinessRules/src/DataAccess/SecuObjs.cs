/*
 * Passes SecuObj loads, by ID or by condition text, and DataSet saves to TableAccess with the
 * table name fixed; loads return SecuObjData. No state is held, and Dispose is empty.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the SecuObj table.
    /// </summary>
    public class SecuObjs : IDisposable
    {
        public SecuObjData LoadSecuObjBySecuObjID(string id)
        {
            return TableAccess.LoadByID<SecuObjData>("SecuObj", id);
        }

        public SecuObjData LoadSecuObjByCondition(string condition)
        {
            return TableAccess.LoadByCondition<SecuObjData>("SecuObj", condition);
        }

        public bool UpdateSecuObj(DataSet data)
        {
            return TableAccess.Update(data, "SecuObj");
        }

        public void Dispose()
        {
        }
    }
}
