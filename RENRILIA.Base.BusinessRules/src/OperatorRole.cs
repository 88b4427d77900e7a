/*
 * Loads, searches and saves operator role records through the OperatorRoles data-access object,
 * which each method creates and disposes in its own using block. Load results are never null,
 * because an empty OperatorRoleData is returned when the loader finds nothing. Exceptions reach
 * the caller.
 */
using System;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class OperatorRole
    {
        public OperatorRoleData GetOperatorRoleByOperatorRoleID(string id)
        {
            OperatorRoleData operatorroleData;
            try
            {
                using (OperatorRoles operatorRoles = new OperatorRoles())
                {
                    operatorroleData = operatorRoles.LoadOperatorRoleByOperatorRoleID(id);
                }
                if (null == operatorroleData)
                    operatorroleData = new OperatorRoleData();
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return operatorroleData;
        }
        /// <summary>
        /// The condition is passed to the loader unchanged, so it must be a complete clause.
        /// </summary>
        public OperatorRoleData GetOperatorRoleByCondition(string condition)
        {
            OperatorRoleData operatorroleData;
            try
            {
                using (OperatorRoles operatorRoles = new OperatorRoles())
                {
                    operatorroleData = operatorRoles.LoadOperatorRoleByCondition(condition);
                }
                if (null == operatorroleData)
                    operatorroleData = new OperatorRoleData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return operatorroleData;
        }

        /// <summary>
        /// Searches OperatorRoleID and Memo for the text as a substring, with quotes doubled. A
        /// non-empty secuString is joined with AND to the parenthesized group, unchanged. A null
        /// queryFactor searches for '%%'.
        /// </summary>
        public OperatorRoleData QueryOperatorRole(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "OperatorRoleID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            OperatorRoleData data = new OperatorRole().GetOperatorRoleByCondition(condition);
            return data;
        }



        /// <summary>
        /// No IDs are generated here, so added rows are saved with whatever OperatorRoleID the
        /// caller has set.
        /// </summary>
        public bool Update(OperatorRoleData operatorroleData)
        {
            ApplicationAssert.CheckCondition((operatorroleData != null), "operatorroleData can't be null", ApplicationAssert.LineNumber);
            bool result;
            try
            {
                using (OperatorRoles operatorRoles = new OperatorRoles())
                {
                    result = operatorRoles.UpdateOperatorRole(operatorroleData);
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
