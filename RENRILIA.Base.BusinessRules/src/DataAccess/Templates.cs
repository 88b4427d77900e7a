/*
 * Loads Template rows into a new TemplateData, by TemplateID or by a caller's SQL condition, and
 * saves changes back.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the Template table.
    /// </summary>
    public class Templates : IDisposable
    {
        public TemplateData LoadTemplateByTemplateID(string id)
        {
            return TableAccess.LoadByID<TemplateData>("Template", id);
        }

        public TemplateData LoadTemplateByCondition(string condition)
        {
            return TableAccess.LoadByCondition<TemplateData>("Template", condition);
        }

        public bool UpdateTemplate(DataSet data)
        {
            // Rolls back and returns false when any row's command affects other than one row, and
            // then leaves the changes unaccepted.
            return TableAccess.Update(data, "Template");
        }

        public void Dispose()
        {
        }
    }
}
