/*
 * Loads, searches and saves uploaded-file records through the UploadFiles data-access object,
 * which each method opens and disposes itself. A missing load result becomes an empty
 * UploadFileData, and exceptions pass to the caller. Update, which takes its DataSet by ref, gives
 * each added row a "UF" identifier drawn from a sequence before saving.
 */
using System;
using System.Data;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class UploadFile
    {
        /// <summary>
        /// Returns "UF" followed by at least eight digits, so 42 becomes "UF00000042".
        /// </summary>
        public string NextUploadFileID()
        {
            int seq = new Seq().GetNextValue("UploadFileID");
            return "UF" + seq.ToString("00000000");
        }

        public UploadFileData GetUploadFileByUploadFileID(string id)
        {
            UploadFileData uploadfileData;
            try
            {
                using (UploadFiles uploadFiles = new UploadFiles())
                {
                    uploadfileData = uploadFiles.LoadUploadFileByUploadFileID(id);
                }
                if (null == uploadfileData)
                    uploadfileData = new UploadFileData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return uploadfileData;
        }
        /// <summary>
        /// The condition is passed to the loader unchanged, so the caller writes the full clause.
        /// </summary>
        public UploadFileData GetUploadFileByCondition(string condition)
        {
            UploadFileData uploadfileData;
            try
            {
                using (UploadFiles uploadFiles = new UploadFiles())
                {
                    uploadfileData = uploadFiles.LoadUploadFileByCondition(condition);
                }
                if (null == uploadfileData)
                    uploadfileData = new UploadFileData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return uploadfileData;
        }

        /// <summary>
        /// For queryFactor "ab" the clause is WHERE (UploadFileID LIKE '%ab%' OR Memo LIKE '%ab%'),
        /// with quotes doubled. A non-empty secuString follows after AND and applies to both tests.
        /// </summary>
        public UploadFileData QueryUploadFile(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "UploadFileID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            UploadFileData data = new UploadFile().GetUploadFileByCondition(condition);
            return data;
        }



        /// <summary>
        /// Every Added row in the "UploadFile" table gets a new UF identifier, written into the
        /// caller's own DataSet object before it goes to the data layer. Rows in other states keep
        /// their IDs.
        /// </summary>
        public bool Update(ref UploadFileData uploadfileData)
        {
            ApplicationAssert.CheckCondition((uploadfileData != null), "uploadfileData can't be null", ApplicationAssert.LineNumber);

            foreach (DataRow row in uploadfileData.Tables["UploadFile"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["UploadFileID"] = NextUploadFileID();
                }
            }
            bool result;
            try
            {
                using (UploadFiles uploadFiles = new UploadFiles())
                {
                    result = uploadFiles.UpdateUploadFile(uploadfileData);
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
