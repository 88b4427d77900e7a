/*
 * Forwards work on the Notice table to TableAccess: it loads by ID or by condition string into
 * NoticeData, and saves a DataSet with a success result. Instances are stateless, and Dispose is
 * empty.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the Notice table.
    /// </summary>
    public class Notices : IDisposable
    {
        public NoticeData LoadNoticeByNoticeID(string id)
        {
            return TableAccess.LoadByID<NoticeData>("Notice", id);
        }

        public NoticeData LoadNoticeByCondition(string condition)
        {
            return TableAccess.LoadByCondition<NoticeData>("Notice", condition);
        }

        public bool UpdateNotice(DataSet data)
        {
            return TableAccess.Update(data, "Notice");
        }

        public void Dispose()
        {
        }
    }
}
