/*
 * Manages named counters stored as Seq rows, keyed by ObjectID plus up to three optional
 * parameters. GetCurValue reads a counter without changing it. It creates the counter at 0 when
 * absent, and throws after an event-log entry when the key matches more than one row. GetNextValue
 * hands the increment to Seqs.GetSeqNext, with or without a caller's transaction.
 * GetMultiNextValue increments every counter matching a condition and saves them in a given
 * transaction. Each call opens and disposes its own Seqs object.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// Seq 的摘要说明。
	/// </summary>
	public class Seq
	{
		public Seq()
		{
		}
		//以下为GetCurValue（单个的，无事务）
		public int GetCurValue(string objectID)
		{
			SeqData seqData;
			int returnValue=0;

			using(Seqs seqs=new Seqs())
			{
				// Parameters this overload does not take must be NULL, so a counter with
				// ObjectParm1 set is a separate sequence from the bare one.
				seqData=seqs.LoadSeqByCondition("WHERE ObjectID='"+SqlValue.Escape(objectID)+"' AND ObjectParm1 IS NULL AND ObjectParm2 IS NULL AND ObjectParm3 IS NULL");
				switch(seqData.Tables["Seq"].Rows.Count)
				{
					// A missing counter is created with CurrentValue 0 and saved at once, so a
					// first read returns 0 and later reads find the row.
					case 0:
						DataRow dataRow=seqData.Tables["Seq"].NewRow();
						dataRow["CurrentValue"]=0;
						dataRow["ObjectID"]=objectID;
						seqData.Tables["Seq"].Rows.Add(dataRow);
						seqs.UpdateSeq(seqData);
						returnValue=0;
						break;
					case 1:
						// Convert.ToInt32 throws InvalidCastException if CurrentValue holds
						// DBNull.
						returnValue=System.Convert.ToInt32(seqData.Tables["Seq"].Rows[0]["CurrentValue"]);
						break;
					// Two or more matching rows make the key ambiguous. This is logged as a
					// failure audit and thrown, rather than picking one of the rows.
					default:
						string strError="GetCurValue(" +objectID+") 出错，出现多个Sequence!";
						EventLogHelper.LogFailureAudit(strError);
						throw new Exception(strError);
				}//end switch
			}//end using

			return returnValue;
		}

		public int GetCurValue(string objectID, string objectParm1)
		{
			SeqData seqData;
			int returnValue=0;

			using(Seqs seqs=new Seqs())
			{
				// A null objectParm1 is concatenated as an empty string, so the query compares
				// ObjectParm1 with '' rather than testing IS NULL.
				seqData=seqs.LoadSeqByCondition(" WHERE ObjectParm1='"+SqlValue.Escape(objectParm1)+"' AND ObjectID='"+SqlValue.Escape(objectID)+"' AND ObjectParm2 IS NULL AND ObjectParm3 IS NULL");
				switch(seqData.Tables["Seq"].Rows.Count)
				{
					// The new row carries the same key values the query used, so the next call
					// with these arguments finds exactly this row.
					case 0:
						DataRow dataRow=seqData.Tables["Seq"].NewRow();
						dataRow["CurrentValue"]=0;
						dataRow["ObjectID"]=objectID;
						dataRow["ObjectParm1"]=objectParm1;
						seqData.Tables["Seq"].Rows.Add(dataRow);
						seqs.UpdateSeq(seqData);
						returnValue=0;
						break;
					case 1:
						returnValue=System.Convert.ToInt32(seqData.Tables["Seq"].Rows[0]["CurrentValue"]);
						break;
					default:
						string strError="GetCurValue(" +objectID+","+objectParm1+") 出错，出现多个Sequence!";
						EventLogHelper.LogFailureAudit(strError);
						throw new Exception(strError);
				}//end switch
			}//end using

			return returnValue;
		}

		public int GetCurValue(string objectID, string objectParm1, string objectParm2)
		{
			SeqData seqData;
			int returnValue=0;

			using(Seqs seqs=new Seqs())
			{
				// Equality on ObjectParm1 and ObjectParm2 plus IS NULL on ObjectParm3 scopes this
				// counter to the two given parameters.
				seqData=seqs.LoadSeqByCondition
					(" WHERE ObjectParm1='"+SqlValue.Escape(objectParm1)+"' AND ObjectParm2='"+SqlValue.Escape(objectParm2)+"' AND ObjectID='"+SqlValue.Escape(objectID)+"' AND ObjectParm3 IS NULL");
				switch(seqData.Tables["Seq"].Rows.Count)
				{
					case 0:
						DataRow dataRow=seqData.Tables["Seq"].NewRow();
						dataRow["CurrentValue"]=0;
						dataRow["ObjectID"]=objectID;
						dataRow["ObjectParm1"]=objectParm1;
						dataRow["ObjectParm2"]=objectParm2;
						seqData.Tables["Seq"].Rows.Add(dataRow);
						seqs.UpdateSeq(seqData);
						returnValue=0;
						break;
					case 1:
						returnValue=System.Convert.ToInt32(seqData.Tables["Seq"].Rows[0]["CurrentValue"]);
						break;
					default:
						string strError="GetCurValue(" +objectID+","+objectParm1+","+objectParm2+") 出错，出现多个Sequence!";
						EventLogHelper.LogFailureAudit(strError);
						throw new Exception(strError);
				}//end switch
			}//end using

			return returnValue;
		}

		public int GetCurValue(string objectID, string objectParm1, string objectParm2, string objectParm3)
		{
			SeqData seqData;
			int returnValue=0;

			using(Seqs seqs=new Seqs())
			{
				// All four key columns are matched by equality; no IS NULL test remains.
				seqData=seqs.LoadSeqByCondition(" WHERE ObjectParm1='"+SqlValue.Escape(objectParm1)+"' AND ObjectParm2='"+SqlValue.Escape(objectParm2)+"' AND ObjectParm3='"+SqlValue.Escape(objectParm3)+"' AND ObjectID='"+SqlValue.Escape(objectID)+"'");
				switch(seqData.Tables["Seq"].Rows.Count)
				{
					case 0:
						DataRow dataRow=seqData.Tables["Seq"].NewRow();
						dataRow["CurrentValue"]=0;
						dataRow["ObjectID"]=objectID;
						dataRow["ObjectParm1"]=objectParm1;
						dataRow["ObjectParm2"]=objectParm2;
						dataRow["ObjectParm3"]=objectParm3;
						seqData.Tables["Seq"].Rows.Add(dataRow);
						seqs.UpdateSeq(seqData);
						returnValue=0;
						break;
					case 1:
						returnValue=System.Convert.ToInt32(seqData.Tables["Seq"].Rows[0]["CurrentValue"]);
						break;
					default:
						string strError="GetCurValue("+objectID+","+objectParm1+","+objectParm2+","+objectParm3+") 出错，出现多个Sequence!";
						EventLogHelper.LogFailureAudit(strError);
						throw new Exception(strError);
				}//end switch
			}//end using

			return returnValue;
		}

		//以下为GetNextValue（单个的，无事务）
		public int GetNextValue(string objectID)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				// Parameters not taken by this overload are passed as DBNull.Value. Reading and
				// incrementing the counter are both left to GetSeqNext.
				returnValue=seqs.GetSeqNext(objectID, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value);
			}
			return returnValue;
		}

		public int GetNextValue(string objectID, string objectParm1)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				// Only the first parameter is given; the other two slots are DBNull.Value.
				returnValue=seqs.GetSeqNext(objectID, objectParm1, System.DBNull.Value, System.DBNull.Value);
			}
			return returnValue;
		}

		public int GetNextValue(string objectID, string objectParm1, string objectParm2)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				returnValue=seqs.GetSeqNext(objectID, objectParm1, objectParm2, System.DBNull.Value);
			}
			return returnValue;
		}

		public int GetNextValue(string objectID, string objectParm1, string objectParm2, string objectParm3)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				returnValue=seqs.GetSeqNext(objectID, objectParm1, objectParm2, objectParm3);
			}
			return returnValue;
		}

		//以下为GetNextValue（单个的，有事务）
		public int GetNextValue(string objectID, SqlTransaction tx , SqlConnection conn)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				// The caller's transaction and connection are passed through to GetSeqNext so the
				// increment can run in the caller's unit of work.
				returnValue=seqs.GetSeqNext(objectID, System.DBNull.Value, System.DBNull.Value, System.DBNull.Value,tx,conn);
			}
			return returnValue;
		}

		public int GetNextValue(string objectID, string objectParm1, SqlTransaction tx, SqlConnection conn)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				returnValue=seqs.GetSeqNext(objectID, objectParm1, System.DBNull.Value, System.DBNull.Value,tx,conn);
			}
			return returnValue;
		}

		public int GetNextValue(string objectID, string objectParm1, string objectParm2, SqlTransaction tx, SqlConnection conn)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				returnValue=seqs.GetSeqNext(objectID, objectParm1, objectParm2, System.DBNull.Value,tx,conn);
			}
			return returnValue;
		}

		public int GetNextValue(string objectID, string objectParm1, string objectParm2, string objectParm3, SqlTransaction tx, SqlConnection conn)
		{
			int returnValue=0;
			using(Seqs seqs=new Seqs())
			{
				// All four key values and the caller's transaction are forwarded unchanged.
				returnValue=seqs.GetSeqNext(objectID, objectParm1, objectParm2, objectParm3,tx,conn);
			}
			return returnValue;
		}


		//以下为多个连续的（有事务）
		public SeqData GetMultiNextValue(string condition, SqlTransaction tx , SqlConnection conn)
		{
			SeqData seqData;
			int curSeqValue=0;

			using(Seqs seqs=new Seqs())
			{
				// condition must be complete clause text such as "WHERE ...", as the other
				// LoadSeqByCondition calls pass. The rows are read without tx; only the save below
				// uses it.
				seqData=seqs.LoadSeqByCondition(condition);
				foreach(DataRow dataRow in seqData.Tables["Seq"].Rows) 
				{
					curSeqValue=System.Convert.ToInt32(dataRow["CurrentValue"]);
					// Each matching counter advances by exactly one, e.g. values 4 and 9 become 5
					// and 10. With no matches, nothing changes and an empty dataset is saved and
					// returned.
					curSeqValue++;
					dataRow["CurrentValue"]=curSeqValue;
				}
				//存储Sequence
				seqs.UpdateSeq(seqData,tx,conn);
			}

			// The returned dataset holds the incremented values, one per matching row.
			return seqData;
		}
	}//end class
}//end namespce
