/*
 * Tests the life of a notice: a new one is listed for its recipient with status New and a send
 * time, until ProcessNotice marks it Processed. Processing an unknown ID returns false.
 */
using System;
using System.Data;
using System.Linq;

using RENRILIA.Base.BusinessRules;
using Xunit;

namespace Enterprise.Tests
{
    [Collection("Database")]
    public class NoticeTests
    {
        [Fact]
        public void ANewNoticeIsListedUntilItIsProcessed()
        {
            Notice notice = new Notice();
            Assert.True(notice.NewNotice("rcp-ann", "Info", "Shipment arrived", "", "", "", "", "", "op-alice"));
            DataRow row = Assert.Single(notice.GetNotices("rcp-ann").Tables["Notice"].Rows.Cast<DataRow>());
            Assert.Equal("New", row["NoticeStatusID"]);
            // Empty content strings are stored as DBNull.
            Assert.Equal(DBNull.Value, row["Content"]);
            Assert.IsType<DateTime>(row["SendTime"]);
            string id = (string)row["NoticeID"];

            Assert.True(notice.ProcessNotice(id));
            // Only New notices are listed, so the processed one drops out while still being found
            // by ID.
            Assert.Empty(notice.GetNotices("rcp-ann").Tables["Notice"].Rows);
            Assert.Equal("Processed", notice.GetNoticeByNoticeID(id).Tables["Notice"].Rows[0]["NoticeStatusID"]);
            Assert.False(notice.ProcessNotice("no-such-notice"));
            Assert.Single(notice.QueryNotice(id, "").Tables["Notice"].Rows);
        }
    }
}
