/*
 * Wraps the Templates data-access class for template records: it reads by ID or by WHERE clause,
 * builds a search clause, and saves changes. Reads dispose the Templates instance before returning
 * and replace a null result with an empty TemplateData, so the read methods never return null.
 * Update first gives each newly added row an ID drawn from the "TemplateID" sequence, then passes
 * the whole dataset to Templates to save.
 */
using System;
using System.Data;
using RENRILIA.Base.DataAccess;
namespace RENRILIA.Base.BusinessRules
{
    /// <summary>
    /// Ä£°åÀà
    /// </summary>
    public class Template
    {
        /// <summary>
        /// ÂÔ
        /// </summary>
        /// <returns></returns>
        public string NextTemplateID()
        {
            // Pads the sequence value to five digits: 42 gives "T00042", while values above 99999
            // keep all their digits, so 123456 gives "T123456".
            string id =
                new Seq().GetNextValue("TemplateID").ToString("00000");
            return "T" + id;
        }

        /// <summary>
        /// »ñÈ¡Ä£°å
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public RENRILIA.Base.Common.Data.TemplateData GetTemplateByTemplateID(string id)
        {
            RENRILIA.Base.Common.Data.TemplateData templateData =
                null;
            using (Templates templates = new Templates())
            {
                templateData =
                    templates.LoadTemplateByTemplateID(id);
            }
            if (null == templateData)
            {
                templateData = new RENRILIA.Base.Common.Data.TemplateData();
            }
            return templateData;
        }

        /// <summary>
        /// »ñÈ¡Ä£°å
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public RENRILIA.Base.Common.Data.TemplateData GetTemplateByCondition(string condition)
        {
            RENRILIA.Base.Common.Data.TemplateData templateData =
                null;
            using (Templates templates = new Templates())
            {
                templateData =
                    templates.LoadTemplateByCondition(condition);
            }
            if (null == templateData)
            {
                templateData = new RENRILIA.Base.Common.Data.TemplateData();
            }
            return templateData;
        }

        /// <summary>
        ///   Êý¾Ý¼àÊÓÉèÖÃ
        /// </summary>
        public RENRILIA.Base.Common.Data.TemplateData QueryTemplate(string queryFactor,
            string secuString)
        {
            // Single quotes are doubled so the value stays inside the SQL literal, and a null
            // factor becomes '%%'. For "a'b" the clause is WHERE (TemplateID LIKE '%a''b%' OR
            // TemplateDesc LIKE '%a''b%').
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition = "TemplateID" + likeString;
            condition += " OR TemplateDesc" + likeString;
            // The parentheses keep the two OR branches together, so an appended security condition
            // limits both matches.
            condition = "WHERE (" + condition + ")";
            // A null or empty security condition adds nothing to the clause.
            if (null != secuString && "" != secuString) condition += " AND " + secuString;
            RENRILIA.Base.Common.Data.TemplateData dataset =
                new Template().GetTemplateByCondition(condition);
            return dataset;
        }

        /// <summary>
        /// ´æ´¢¹æÔòÐ£Ñé
        /// </summary>
        /// <param name="templateData">Ä£°å</param>
        /// <returns></returns>
        public bool Update(ref RENRILIA.Base.Common.Data.TemplateData templateData)
        {
            // Stops through ApplicationAssert when templateData is null, before any sequence value
            // is taken.
            RENRILIA.Base.SystemFrameworks.ApplicationAssert.CheckCondition(null != templateData,
                "templateData can't be null",
                RENRILIA.Base.SystemFrameworks.ApplicationAssert.LineNumber);

            // Needs a table named "Template". Each Added row gets a new ID, with one sequence call
            // per row, while modified and deleted rows keep theirs.
            foreach (DataRow dr in templateData.Tables["Template"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["TemplateID"] = NextTemplateID();
                }
            }
            bool result = false;
            using (Templates templates = new Templates())
            {
                // The result is whatever UpdateTemplate reports, and the Templates instance is
                // disposed right after.
                result = templates.UpdateTemplate(templateData);
            }
            return result;
        }
    }
}
