/*
 * Loads, searches and saves text templates through the TextTemplates data-access object, which
 * each method creates and disposes in its own using block. An empty TextTemplateData replaces a
 * null load result, so callers never receive null. Exceptions reach the caller.
 */
using System;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class TextTemplate
    {
        public TextTemplateData GetTextTemplateByTextTemplateID(string id)
        {
            TextTemplateData texttemplateData;
            try
            {
                using (TextTemplates textTemplates = new TextTemplates())
                {
                    texttemplateData = textTemplates.LoadTextTemplateByTextTemplateID(id);
                }
                if (null == texttemplateData)
                    texttemplateData = new TextTemplateData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return texttemplateData;
        }
        /// <summary>
        /// The condition is handed to the loader as written, so it must be a complete clause.
        /// </summary>
        public TextTemplateData GetTextTemplateByCondition(string condition)
        {
            TextTemplateData texttemplateData;
            try
            {
                using (TextTemplates textTemplates = new TextTemplates())
                {
                    texttemplateData = textTemplates.LoadTextTemplateByCondition(condition);
                }
                if (null == texttemplateData)
                    texttemplateData = new TextTemplateData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return texttemplateData;
        }

        /// <summary>
        /// Searches TextTemplateID and Memo for the text as a substring, with quotes doubled. A
        /// non-empty secuString is joined with AND to the parenthesized group, unchanged. A null
        /// queryFactor searches for '%%'.
        /// </summary>
        public TextTemplateData QueryTextTemplate(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "TextTemplateID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            TextTemplateData data = new TextTemplate().GetTextTemplateByCondition(condition);
            return data;
        }



        /// <summary>
        /// No IDs are generated here, so added rows are saved with whatever TextTemplateID the
        /// caller has set.
        /// </summary>
        public bool Update(TextTemplateData texttemplateData)
        {
            ApplicationAssert.CheckCondition((texttemplateData != null), "texttemplateData can't be null", ApplicationAssert.LineNumber);
            bool result;
            try
            {
                using (TextTemplates textTemplates = new TextTemplates())
                {
                    result = textTemplates.UpdateTextTemplate(texttemplateData);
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
