/*
 * Loads TextTemplate rows into a new TextTemplateData, by TextTemplateID or by an appended
 * condition, and saves a DataSet's changed TextTemplate rows.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the TextTemplate table.
    /// </summary>
    public class TextTemplates : IDisposable
    {
        public TextTemplateData LoadTextTemplateByTextTemplateID(string id)
        {
            // A null id is sent as DBNull in the @TextTemplateID parameter.
            return TableAccess.LoadByID<TextTemplateData>("TextTemplate", id);
        }

        public TextTemplateData LoadTextTemplateByCondition(string condition)
        {
            return TableAccess.LoadByCondition<TextTemplateData>("TextTemplate", condition);
        }

        public bool UpdateTextTemplate(DataSet data)
        {
            return TableAccess.Update(data, "TextTemplate");
        }

        public void Dispose()
        {
        }
    }
}
