using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// The load and save code that the data access classes share. Calls without a transaction open
    /// their own connection on GConfiguration.ConnectionString.
    /// </summary>
    internal static class TableAccess
    {
        private static readonly Dictionary<Type, SqlDbType> DbTypes = new Dictionary<Type, SqlDbType>
        {
            { typeof(string), SqlDbType.NVarChar }, { typeof(int), SqlDbType.Int }, { typeof(long), SqlDbType.BigInt },
            { typeof(bool), SqlDbType.Bit }, { typeof(DateTime), SqlDbType.DateTime }, { typeof(decimal), SqlDbType.Decimal },
            { typeof(double), SqlDbType.Float }, { typeof(byte[]), SqlDbType.VarBinary }
        };

        /// <summary>
        /// SELECT * FROM table WHERE tableID=@tableID, into a new typed DataSet.
        /// </summary>
        internal static T LoadByID<T>(string table, string id) where T : DataSet, new()
        {
            SqlParameter parameter = new SqlParameter("@" + table + "ID", SqlDbType.NVarChar);
            parameter.Value = (object)id ?? DBNull.Value;
            return Fill(new T(), table, "SELECT * FROM " + table + " WHERE " + table + "ID=@" + table + "ID", CommandType.Text, parameter);
        }

        /// <summary>
        /// SELECT * FROM table followed by the caller's condition, into a new typed DataSet.
        /// </summary>
        internal static T LoadByCondition<T>(string table, string condition) where T : DataSet, new()
        {
            return Fill(new T(), table, "SELECT * FROM " + table + " " + condition, CommandType.Text);
        }

        /// <summary>
        /// Fills data with the results of the command; into the table of that name where table is not null.
        /// </summary>
        internal static T Fill<T>(T data, string table, string commandText, CommandType commandType, params SqlParameter[] parameters) where T : DataSet
        {
            using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
            using (SqlDataAdapter adapter = new SqlDataAdapter(commandText, conn))
            {
                adapter.SelectCommand.CommandType = commandType;
                adapter.SelectCommand.Parameters.AddRange(parameters);
                if (table == null)
                    adapter.Fill(data);
                else
                    adapter.Fill(data, table);
            }
            return data;
        }

        /// <summary>
        /// A stored procedure's results; each value is passed as the parameter of the same name.
        /// </summary>
        internal static DataSet FillByProcedure(string procedure, params string[] namesAndValues)
        {
            SqlParameter[] parameters = new SqlParameter[namesAndValues.Length / 2];
            for (int i = 0; i < parameters.Length; i++)
            {
                parameters[i] = new SqlParameter(namesAndValues[2 * i], SqlDbType.NVarChar);
                parameters[i].Value = (object)namesAndValues[2 * i + 1] ?? DBNull.Value;
            }
            return Fill(new DataSet(), null, procedure, CommandType.StoredProcedure, parameters);
        }

        /// <summary>
        /// Runs save on an own connection in one transaction, and commits when it returns true.
        /// </summary>
        internal static bool InTransaction(Func<SqlTransaction, SqlConnection, bool> save)
        {
            using (SqlConnection conn = new SqlConnection(GConfiguration.ConnectionString))
            {
                conn.Open();
                using (SqlTransaction tx = conn.BeginTransaction())
                {
                    if (!save(tx, conn))
                    {
                        tx.Rollback();
                        return false;
                    }
                    tx.Commit();
                    return true;
                }
            }
        }

        /// <summary>
        /// Saves the rows of table of data, and accepts their changes when every row was saved.
        /// </summary>
        internal static bool Update(DataSet data, string table)
        {
            bool saved = InTransaction((tx, conn) => Update(data, table, tx, conn));
            if (saved)
                data.Tables[table].AcceptChanges();
            return saved;
        }

        /// <summary>
        /// Saves the rows of table of data on the caller's connection and transaction, keyed on tableID.
        /// </summary>
        internal static bool Update(DataSet data, string table, SqlTransaction tx, SqlConnection conn)
        {
            return Save(data.Tables[table], table, table + "ID", name => name, tx, conn);
        }

        /// <summary>
        /// Saves each changed row by its RowState (INSERT, UPDATE or DELETE keyed on the key column) into
        /// the database table; columnOf gives the database column of a DataColumn. True when every row was saved.
        /// </summary>
        internal static bool Save(DataTable rows, string table, string key, Func<string, string> columnOf, SqlTransaction tx, SqlConnection conn)
        {
            foreach (DataRow row in rows.Rows)
            {
                if (row.RowState != DataRowState.Added && row.RowState != DataRowState.Modified && row.RowState != DataRowState.Deleted)
                    continue;
                using (SqlCommand cmd = new SqlCommand(null, conn, tx))
                {
                    List<string> names = new List<string>();
                    if (row.RowState != DataRowState.Deleted)
                    {
                        foreach (DataColumn column in rows.Columns)
                        {
                            if (row.RowState == DataRowState.Added && row[column] == DBNull.Value)
                                continue;
                            names.Add(columnOf(column.ColumnName));
                            cmd.Parameters.Add(Parameter("@p" + cmd.Parameters.Count, column, row[column]));
                        }
                    }
                    if (row.RowState == DataRowState.Added)
                    {
                        cmd.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", names) + ") VALUES (@p"
                            + string.Join(", @p", Numbers(names.Count)) + ")";
                    }
                    else
                    {
                        cmd.Parameters.Add(Parameter("@key", rows.Columns[key], row[key, DataRowVersion.Original]));
                        string where = " WHERE " + columnOf(key) + "=@key";
                        if (row.RowState == DataRowState.Deleted)
                            cmd.CommandText = "DELETE FROM " + table + where;
                        else
                            cmd.CommandText = "UPDATE " + table + " SET " + string.Join(", ", Assignments(names)) + where;
                    }
                    if (cmd.ExecuteNonQuery() != 1)
                        return false;
                }
            }
            return true;
        }

        private static IEnumerable<string> Numbers(int count)
        {
            for (int i = 0; i < count; i++)
                yield return i.ToString();
        }

        private static IEnumerable<string> Assignments(List<string> names)
        {
            for (int i = 0; i < names.Count; i++)
                yield return names[i] + "=@p" + i;
        }

        /// <summary>
        /// A parameter typed from the DataColumn.
        /// </summary>
        private static SqlParameter Parameter(string name, DataColumn column, object value)
        {
            SqlParameter parameter = new SqlParameter(name, DbTypes[column.DataType]);
            parameter.Value = value;
            return parameter;
        }
    }
}
