/*
 * Saves four sessions for one operator with different ages and logout states, then checks which
 * ones the online queries return and that lookups by ID and by condition find the saved rows.
 */
using System;
using System.Data;
using System.Linq;

using RENRILIA.Base.BusinessRules;
using RENRILIA.Base.Common.Data;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class SessionTests
    {
        [Fact]
        public void OnlineSessionsAreRecentAndNotLoggedOut()
        {
            Session sessions = new Session();
            // The ages below are measured from GetSysTime rather than from the local clock.
            DateTime now = new SysParm().GetSysTime();
            SessionData data = new SessionData();
            string[] ids = new string[4];
            // Each pair is minutes since last access and whether the session is logged out: 5, 15
            // and 30 minutes while still logged in, and 1 minute after logout.
            object[][] times = { new object[] { 5, null }, new object[] { 15, null }, new object[] { 30, null }, new object[] { 1, 0 } };
            for (int i = 0; i < ids.Length; i++)
            {
                ids[i] = sessions.NextSessionID();
                TestData.AddRow(data, "Session", "SessionID", ids[i], "OperatorID", "op-alice", "LastAccessTime", now.AddMinutes(-(int)times[i][0]),
                    "LogoutTime", times[i][1] == null ? (object)DBNull.Value : now);
            }
            // Session IDs take the form "S" followed by six digits.
            Assert.Matches(@"^S\d{6}$", ids[0]);
            Assert.True(sessions.Update(data));

            // Only the 5- and 15-minute sessions count as online: the 30-minute one is too old and
            // the 1-minute one has logged out.
            Assert.Equal(new[] { ids[0], ids[1] }, sessions.GetSessionOnline().Tables["Session"].Rows.Cast<DataRow>().Select(row => (string)row["SessionID"]).OrderBy(id => id));
            Assert.Equal(1, sessions.GetSessionCountOnline());
            Assert.Equal("op-alice", sessions.GetSessionBySessionID(ids[2]).Tables["Session"].Rows[0]["OperatorID"]);
            Assert.Equal(4, sessions.GetSessionByCondition("WHERE OperatorID='op-alice'").Tables["Session"].Rows.Count);
        }
    }
}
