/*
 * Loads, searches and saves operator default window records through the OperatorDefaultWindows
 * data-access object, which each method opens and disposes itself. Loads never return null: a
 * missing result becomes an empty OperatorDefaultWindowData, and loader exceptions pass to the
 * caller. Update stamps a sequence-based ID on each added row before saving.
 */
using System;
using System.Data;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class OperatorDefaultWindow
    {
        /// <summary>
        /// The OperatorDefaultWindowID sequence value is zero-padded to six digits with no prefix,
        /// so 15 becomes "000015".
        /// </summary>
        public string NextOperatorDefaultWindowID()
        {
            return new Seq().GetNextValue("OperatorDefaultWindowID").ToString("000000");
        }

        public OperatorDefaultWindowData GetOperatorDefaultWindowByOperatorDefaultWindowID(string id)
        {
            OperatorDefaultWindowData operatordefaultwindowData;
            try
            {
                using (OperatorDefaultWindows operatorDefaultWindows = new OperatorDefaultWindows())
                {
                    operatordefaultwindowData = operatorDefaultWindows.LoadOperatorDefaultWindowByOperatorDefaultWindowID(id);
                }
                if (null == operatordefaultwindowData)
                    operatordefaultwindowData = new OperatorDefaultWindowData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return operatordefaultwindowData;
        }
        /// <summary>
        /// The condition goes to the loader as written, so the caller supplies the full clause, as
        /// QueryOperatorDefaultWindow does with its WHERE text.
        /// </summary>
        public OperatorDefaultWindowData GetOperatorDefaultWindowByCondition(string condition)
        {
            OperatorDefaultWindowData operatordefaultwindowData;
            try
            {
                using (OperatorDefaultWindows operatorDefaultWindows = new OperatorDefaultWindows())
                {
                    operatordefaultwindowData = operatorDefaultWindows.LoadOperatorDefaultWindowByCondition(condition);
                }
                if (null == operatordefaultwindowData)
                    operatordefaultwindowData = new OperatorDefaultWindowData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return operatordefaultwindowData;
        }

        /// <summary>
        /// For queryFactor "ab" the clause is WHERE (OperatorDefaultWindowID LIKE '%ab%' OR Memo
        /// LIKE '%ab%'), followed by AND and secuString when one is given. Any quote in the text is
        /// doubled first.
        /// </summary>
        public OperatorDefaultWindowData QueryOperatorDefaultWindow(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "OperatorDefaultWindowID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            OperatorDefaultWindowData data = new OperatorDefaultWindow().GetOperatorDefaultWindowByCondition(condition);
            return data;
        }



        public bool Update(OperatorDefaultWindowData operatordefaultwindowData)
        {
            ApplicationAssert.CheckCondition((operatordefaultwindowData != null), "operatordefaultwindowData can't be null", ApplicationAssert.LineNumber);

            // Only rows in the Added state get a generated ID, so modified and deleted rows keep
            // their keys. The rows must be in the "OperatorDefaultWindow" table.
            foreach (DataRow row in operatordefaultwindowData.Tables["OperatorDefaultWindow"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["OperatorDefaultWindowID"] = NextOperatorDefaultWindowID();
                }
            }
            bool result;
            try
            {
                using (OperatorDefaultWindows operatorDefaultWindows = new OperatorDefaultWindows())
                {
                    // The data layer's boolean is returned unchanged.
                    result = operatorDefaultWindows.UpdateOperatorDefaultWindow(operatordefaultwindowData);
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
