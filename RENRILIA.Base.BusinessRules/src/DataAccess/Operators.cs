/*
 * Loads the Operator table by ID or by condition text into OperatorData and saves a DataSet to it,
 * each with a single TableAccess call. One save overload takes the caller's SqlTransaction and
 * SqlConnection so it can join other work.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the Operator table.
    /// </summary>
    public class Operators : IDisposable
    {
        public OperatorData LoadOperatorByOperatorID(string id)
        {
            return TableAccess.LoadByID<OperatorData>("Operator", id);
        }

        public OperatorData LoadOperatorByCondition(string condition)
        {
            return TableAccess.LoadByCondition<OperatorData>("Operator", condition);
        }

        public bool UpdateOperator(DataSet data)
        {
            return TableAccess.Update(data, "Operator");
        }

        /// <summary>
        /// Pass the same connection the transaction was begun on.
        /// </summary>
        public bool UpdateOperator(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return TableAccess.Update(data, "Operator", tx, conn);
        }

        public void Dispose()
        {
        }
    }
}
