using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads, saves and advances the sequences of the Seq table.
    /// </summary>
    public class Seqs : IDisposable
    {
        // DBNull parameters match NULL
        private const string SEQ_WHERE = " WHERE ObjectID=@ObjectID"
            + " AND (ObjectParm1=@ObjectParm1 OR (ObjectParm1 IS NULL AND @ObjectParm1 IS NULL))"
            + " AND (ObjectParm2=@ObjectParm2 OR (ObjectParm2 IS NULL AND @ObjectParm2 IS NULL))"
            + " AND (ObjectParm3=@ObjectParm3 OR (ObjectParm3 IS NULL AND @ObjectParm3 IS NULL))";

        public SeqData LoadSeqByCondition(string condition)
        {
            return TableAccess.LoadByCondition<SeqData>("Seq", condition);
        }

        public bool UpdateSeq(DataSet data)
        {
            return TableAccess.Update(data, "Seq");
        }

        public bool UpdateSeq(DataSet data, SqlTransaction tx, SqlConnection conn)
        {
            return TableAccess.Update(data, "Seq", tx, conn);
        }

        /// <summary>
        /// Adds one to the sequence of objectID and the three parameters (a string or DBNull), creating it
        /// when there is none, in one transaction on an own connection; returns the new value.
        /// </summary>
        public int GetSeqNext(string objectID, object objectParm1, object objectParm2, object objectParm3)
        {
            int value = 0;
            TableAccess.InTransaction((tx, conn) =>
            {
                value = GetSeqNext(objectID, objectParm1, objectParm2, objectParm3, tx, conn);
                return true;
            });
            return value;
        }

        /// <summary>
        /// GetSeqNext on the caller's connection and transaction.
        /// </summary>
        public int GetSeqNext(string objectID, object objectParm1, object objectParm2, object objectParm3, SqlTransaction tx, SqlConnection conn)
        {
            using (SqlCommand cmd = new SqlCommand("UPDATE Seq SET CurrentValue=CurrentValue+1" + SEQ_WHERE, conn, tx))
            {
                cmd.Parameters.Add("@ObjectID", SqlDbType.NVarChar).Value = objectID;
                cmd.Parameters.Add("@ObjectParm1", SqlDbType.NVarChar).Value = objectParm1;
                cmd.Parameters.Add("@ObjectParm2", SqlDbType.NVarChar).Value = objectParm2;
                cmd.Parameters.Add("@ObjectParm3", SqlDbType.NVarChar).Value = objectParm3;
                if (cmd.ExecuteNonQuery() == 0)
                {
                    cmd.CommandText = "INSERT INTO Seq (ObjectID, ObjectParm1, ObjectParm2, ObjectParm3, CurrentValue)"
                        + " VALUES (@ObjectID, @ObjectParm1, @ObjectParm2, @ObjectParm3, 1)";
                    cmd.ExecuteNonQuery();
                }
                cmd.CommandText = "SELECT CurrentValue FROM Seq" + SEQ_WHERE;
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        public void Dispose()
        {
        }
    }
}
