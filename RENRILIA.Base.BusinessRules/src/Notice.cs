/*
 * Creates, lists and closes notices for a recipient, stored through the Notices data-access
 * object. NewNotice builds one row and hands it to Update, which gives every added row a
 * sequence-based NoticeID before saving. ProcessNotice moves one notice from status New to
 * Processed, and GetNotices returns only the New notices for a recipient. The class has no fields,
 * so its methods call each other on fresh instances without losing anything.
 */
using System;
using System.Data;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class Notice
    {
        public bool NewNotice(string RecipientID,
            string NoticeTypeID,
            string Title,
            string Content,
            string Attribute1,
            string Attribute2,
            string Attribute3,
            string Attribute4,
            string SenderID)
        {
            NoticeData noticeData = new NoticeData();
            

            DataRow row = noticeData.Tables["Notice"].NewRow();
            // Empty strings are stored as database nulls rather than as empty text.
            row["Attribute1"] = Attribute1 == "" ? (object)DBNull.Value : Attribute1;
            row["Attribute2"] = Attribute2 == "" ? (object)DBNull.Value : Attribute2;
            row["Attribute3"] = Attribute3 == "" ? (object)DBNull.Value : Attribute3;
            row["Attribute4"] = Attribute4 == "" ? (object)DBNull.Value : Attribute4;
            row["Content"] = Content == "" ? (object)DBNull.Value : Content;
            // SendTime comes from SysParm.GetSysTime, not from the local DateTime clock.
            row["SendTime"] = new SysParm().GetSysTime();
            row["SenderID"] = SenderID == "" ? (object)DBNull.Value : SenderID;
            row["NoticeStatusID"] = "New";
            row["NoticeTypeID"] = NoticeTypeID == "" ? (object)DBNull.Value : NoticeTypeID;
            row["RecipientID"] = RecipientID == "" ? (object)DBNull.Value : RecipientID;
            row["Title"] = Title == "" ? (object)DBNull.Value : Title;

            // NoticeID is left unset here; the row's Added state makes Update fill it in.
            noticeData.Tables["Notice"].Rows.Add(row);

            return new Notice().Update(noticeData);
        }

        /// <summary>
        /// Returns false when the ID matches no row or more than one. GetNoticeByNoticeID replaces
        /// a null result with an empty NoticeData, so the row count is the test that catches a
        /// missing notice.
        /// </summary>
        public bool ProcessNotice(string noticeID)
        {
            bool result = true;
            DataSet noticeData = new Notice().GetNoticeByNoticeID(noticeID);
            if (noticeData != null && noticeData.Tables["Notice"].Rows.Count == 1)
            {
                noticeData.Tables["Notice"].Rows[0]["NoticeStatusID"] = "Processed";
                result = new Notice().Update(noticeData);
            }
            else
            {
                result = false;
            }

            return result;
        }

        public NoticeData GetNotices(string recipientID)
        {
            // Quotes in the ID are doubled for the SQL literal. Only status New is returned, so
            // notices closed by ProcessNotice drop out of this list.
            return new Notice().GetNoticeByCondition(" WHERE RecipientID='" + (recipientID ?? "").Replace("'", "''") + "' AND NoticeStatusID='New'");
        }

       
        /// <summary>
        /// The sequence value is zero-padded to six digits with no prefix, so 7 becomes "000007".
        /// </summary>
        public string NextNoticeID()
        {
            return new Seq().GetNextValue("NoticeID").ToString("000000");
        }

        public NoticeData GetNoticeByNoticeID(string id)
        {
            NoticeData noticeData;
            try
            {
                using (Notices notices = new Notices())
                {
                    noticeData = notices.LoadNoticeByNoticeID(id);
                }
                if (null == noticeData)
                    noticeData = new NoticeData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return noticeData;
        }
        public NoticeData GetNoticeByCondition(string condition)
        {
            NoticeData noticeData;
            try
            {
                using (Notices notices = new Notices())
                {
                    noticeData = notices.LoadNoticeByCondition(condition);
                }
                if (null == noticeData)
                    noticeData = new NoticeData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return noticeData;
        }

        /// <summary>
        /// Matches the text as a substring of NoticeID or Memo inside parentheses, then joins the
        /// caller's secuString, unchanged, to the whole group with AND.
        /// </summary>
        public NoticeData QueryNotice(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "NoticeID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            NoticeData data = new Notice().GetNoticeByCondition(condition);
            return data;
        }



        public bool Update(DataSet noticeData)
        {
            ApplicationAssert.CheckCondition((noticeData != null), "noticeData can't be null", ApplicationAssert.LineNumber);

            // Every Added row gets a new ID from NextNoticeID, replacing any existing NoticeID.
            // The rows must be in a table named "Notice".
            foreach (DataRow row in noticeData.Tables["Notice"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["NoticeID"] = NextNoticeID();
                }
            }
            bool result;
            try
            {
                using (Notices notices = new Notices())
                {
                    result = notices.UpdateNotice(noticeData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
