/*
 * Loads UploadFile rows into a new UploadFileData and saves changed ones through TableAccess, each
 * call on its own connection.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the UploadFile table.
    /// </summary>
    public class UploadFiles : IDisposable
    {
        public UploadFileData LoadUploadFileByUploadFileID(string id)
        {
            return TableAccess.LoadByID<UploadFileData>("UploadFile", id);
        }

        public UploadFileData LoadUploadFileByCondition(string condition)
        {
            return TableAccess.LoadByCondition<UploadFileData>("UploadFile", condition);
        }

        public bool UpdateUploadFile(DataSet data)
        {
            // Added, modified and deleted rows are written in one transaction, and their changes
            // are accepted only after all of them succeed.
            return TableAccess.Update(data, "UploadFile");
        }

        public void Dispose()
        {
        }
    }
}
