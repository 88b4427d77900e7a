using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Runs SQL text and stored procedures, and saves whole DataSets.
    /// </summary>
    public class DBSyncs : IDisposable
    {
        public DataSet LoadDataSetBySQLCmd(string sqlCmd)
        {
            return TableAccess.Fill(new DataSet(), null, sqlCmd, CommandType.Text);
        }

        public DataSet LoadDataSetBySPCondition(string condition, string spName)
        {
            return TableAccess.FillByProcedure(spName, "@Condition", condition);
        }

        public DataSet LoadListViewBySPCondition(string condition, string mode, string spName)
        {
            return TableAccess.FillByProcedure(spName, "@Condition", condition, "@Mode", mode);
        }

        /// <summary>
        /// Saves every table of the DataSet into the database table of the same name, keyed on its tableID column.
        /// </summary>
        public bool UpdateDs2DB(DataSet ds)
        {
            bool saved = TableAccess.InTransaction((tx, conn) =>
            {
                foreach (DataTable table in ds.Tables)
                {
                    if (!TableAccess.Update(ds, table.TableName, tx, conn))
                        return false;
                }
                return true;
            });
            if (saved)
                ds.AcceptChanges();
            return saved;
        }

        /// <summary>
        /// Runs the SQL text; returns the rows affected.
        /// </summary>
        public int ExecSqlCommand(string sqlCmd)
        {
            string currentDB, retLog;
            return ExecuteNonQuery(sqlCmd, CommandType.Text, out currentDB, out retLog);
        }

        /// <summary>
        /// Runs the stored procedure without parameters; returns the rows affected.
        /// </summary>
        public int ExecSqlProcCommand(string procName)
        {
            string currentDB, retLog;
            return ExecuteNonQuery(procName, CommandType.StoredProcedure, out currentDB, out retLog);
        }

        /// <summary>
        /// The result sets of the SQL text, and the server's messages joined into retLog.
        /// </summary>
        public DataSet ExecuteWithResults(string sqlCmd, out string retLog)
        {
            List<string> messages = new List<string>();
            DataSet ds = new DataSet();
            using (SqlConnection conn = Connect(messages))
            using (SqlDataAdapter adapter = new SqlDataAdapter(sqlCmd, conn))
            {
                adapter.Fill(ds);
            }
            retLog = string.Join(Environment.NewLine, messages);
            return ds;
        }

        /// <summary>
        /// Runs the SQL text; returns the rows affected, the connection's database after it, and the server's messages.
        /// </summary>
        public int ExecuteNonQuery(string sqlCmd, out string currentDB, out string retLog)
        {
            return ExecuteNonQuery(sqlCmd, CommandType.Text, out currentDB, out retLog);
        }

        private static int ExecuteNonQuery(string commandText, CommandType commandType, out string currentDB, out string retLog)
        {
            List<string> messages = new List<string>();
            using (SqlConnection conn = Connect(messages))
            using (SqlCommand cmd = new SqlCommand(commandText, conn))
            {
                cmd.CommandType = commandType;
                conn.Open();
                int count = cmd.ExecuteNonQuery();
                currentDB = conn.Database;
                retLog = string.Join(Environment.NewLine, messages);
                return count;
            }
        }

        // a connection that collects the server's messages
        private static SqlConnection Connect(List<string> messages)
        {
            SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString);
            conn.InfoMessage += (sender, e) => messages.Add(e.Message);
            return conn;
        }

        public void Dispose()
        {
        }
    }
}
