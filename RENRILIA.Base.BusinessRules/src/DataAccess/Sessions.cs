/*
 * Loads Session rows into a new SessionData, either by SessionID or by SQL the caller appends
 * after SELECT * FROM Session. It also saves a DataSet's changed Session rows in one transaction,
 * keyed on SessionID, through TableAccess.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the Session table.
    /// </summary>
    public class Sessions : IDisposable
    {
        public SessionData LoadSessionBySessionID(string id)
        {
            return TableAccess.LoadByID<SessionData>("Session", id);
        }

        public SessionData LoadSessionByCondition(string condition)
        {
            return TableAccess.LoadByCondition<SessionData>("Session", condition);
        }

        public bool UpdateSession(DataSet data)
        {
            return TableAccess.Update(data, "Session");
        }

        public void Dispose()
        {
        }
    }
}
