/*
 * Loads, searches and saves preload table records through the PreLoadTables data-access object,
 * which each method opens and disposes itself. A missing load result is replaced by an empty
 * PreLoadTableData, and exceptions pass to the caller. Update gives every added row a
 * sequence-based ID before saving.
 */
using System;
using System.Data;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class PreLoadTable
    {
        /// <summary>
        /// The PreLoadTableID sequence value is zero-padded to six digits with no prefix, so 9
        /// becomes "000009".
        /// </summary>
        public string NextPreLoadTableID()
        {
            return new Seq().GetNextValue("PreLoadTableID").ToString("000000");
        }

        public PreLoadTableData GetPreLoadTableByPreLoadTableID(string id)
        {
            PreLoadTableData preloadtableData;
            try
            {
                using (PreLoadTables preLoadTables = new PreLoadTables())
                {
                    preloadtableData = preLoadTables.LoadPreLoadTableByPreLoadTableID(id);
                }
                if (null == preloadtableData)
                    preloadtableData = new PreLoadTableData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return preloadtableData;
        }
        /// <summary>
        /// The condition reaches the loader unchanged, so the caller writes the full clause.
        /// </summary>
        public PreLoadTableData GetPreLoadTableByCondition(string condition)
        {
            PreLoadTableData preloadtableData;
            try
            {
                using (PreLoadTables preLoadTables = new PreLoadTables())
                {
                    preloadtableData = preLoadTables.LoadPreLoadTableByCondition(condition);
                }
                if (null == preloadtableData)
                    preloadtableData = new PreLoadTableData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return preloadtableData;
        }

        /// <summary>
        /// For queryFactor "ab" the clause is WHERE (PreLoadTableID LIKE '%ab%' OR Memo LIKE
        /// '%ab%'), with quotes in the text doubled. A non-empty secuString is added after AND and
        /// applies to the whole group.
        /// </summary>
        public PreLoadTableData QueryPreLoadTable(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "PreLoadTableID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            PreLoadTableData data = new PreLoadTable().GetPreLoadTableByCondition(condition);
            return data;
        }



        /// <summary>
        /// Takes a plain DataSet, which must contain a table named "PreLoadTable". Each Added row
        /// in it gets the next ID, then the whole set is saved and the data layer's result is
        /// returned.
        /// </summary>
        public bool Update(DataSet preloadtableData)
        {
            ApplicationAssert.CheckCondition((preloadtableData != null), "preloadtableData can't be null", ApplicationAssert.LineNumber);

            foreach (DataRow row in preloadtableData.Tables["PreLoadTable"].Rows)
            {
                if (DataRowState.Added == row.RowState)
                {
                    row["PreLoadTableID"] = NextPreLoadTableID();
                }
            }
            bool result;
            try
            {
                using (PreLoadTables preLoadTables = new PreLoadTables())
                {
                    result = preLoadTables.UpdatePreLoadTable(preloadtableData);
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
