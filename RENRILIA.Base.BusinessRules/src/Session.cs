/*
 * Reads and saves login session rows through the Sessions data-access object and reports which
 * sessions count as online. A session is online when LogoutTime is null and LastAccessTime is
 * recent, judged on the database clock with SQL Server's DATEADD and getdate. These methods have
 * no try block, so exceptions pass straight through.
 */
using System.Data;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class Session
    {
        /// <summary>
        /// Returns "S" followed by at least six digits, so 42 becomes "S000042". Update does not
        /// call this, so callers assign session IDs themselves.
        /// </summary>
        public string NextSessionID()
        {
            int seq = new Seq().GetNextValue("SessionID");
            return "S" + seq.ToString("000000");
        }

        public SessionData GetSessionBySessionID(string id)
        {
            SessionData data;

            using(Sessions sessions = new Sessions())
            {
                data = sessions.LoadSessionBySessionID(id);
            }
            if ( null == data )
                data = new SessionData();
            return data;
        }

        public SessionData GetSessionByCondition(string condition)
        {
            SessionData data;
            using (Sessions sessions = new Sessions())
            {
                data = sessions.LoadSessionByCondition(condition);
            }
            if ( null == data )
                data = new SessionData();
            return data;
        }

        public bool Update(DataSet sessionData)
        {
            ApplicationAssert.CheckCondition( (sessionData != null), "sessionData can't be null", ApplicationAssert.LineNumber);
            bool result;
            using (Sessions sessions = new Sessions())
            {
                result = sessions.UpdateSession(sessionData);
            }
            return result;
        }

        public SessionData GetSessionOnline()
        {
            SessionData data;

            using(Sessions sessions = new Sessions())
            {
                // A session counts here if it was accessed within the last 20 minutes.
                data = sessions.LoadSessionByCondition(" WHERE DATEADD(minute,20,LastAccessTime) >= getdate() AND logoutTime IS NULL");
            }
            if ( null == data )
                data = new SessionData();
            return data;
        }

        public int GetSessionCountOnline()
        {
            SessionData data;
            using(Sessions sessions = new Sessions())
            {
                // This count uses a 10-minute window, so it can be smaller than the number of rows
                // GetSessionOnline returns.
                data = sessions.LoadSessionByCondition(" WHERE DATEADD(minute,10,LastAccessTime) >= getdate() AND logoutTime IS NULL");
            }
            if ( null == data )
                data = new SessionData();

            int count = data.Tables["Session"].Rows.Count;

            return count;
        }
    }
}
