/*
 * Loads TemplateScript rows into a new TemplateScriptData and writes a DataSet's changed
 * TemplateScript rows back through TableAccess.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the TemplateScript table.
    /// </summary>
    public class TemplateScripts : IDisposable
    {
        public TemplateScriptData LoadTemplateScriptByTemplateScriptID(string id)
        {
            return TableAccess.LoadByID<TemplateScriptData>("TemplateScript", id);
        }

        public TemplateScriptData LoadTemplateScriptByCondition(string condition)
        {
            // The condition is appended as written after a space, so it must begin with a clause
            // such as WHERE; a null or empty condition loads every row.
            return TableAccess.LoadByCondition<TemplateScriptData>("TemplateScript", condition);
        }

        public bool UpdateTemplateScript(DataSet data)
        {
            return TableAccess.Update(data, "TemplateScript");
        }

        public void Dispose()
        {
        }
    }
}
