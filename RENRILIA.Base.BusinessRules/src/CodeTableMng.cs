/*
 * Business layer for code-table master records. Loads go through a short-lived CodeTableMngs
 * data-access object that is disposed right after the call, and a null result is swapped for an
 * empty CodeTableMngData so callers never receive null. Keyword searches become a WHERE clause
 * that reuses the condition loader. GetCodeTableMngInfo puts all master rows and all detail rows
 * into one DataSet. Update stamps sequence-based IDs on newly added rows before the whole DataSet
 * goes to the data layer, so the IDs exist before the save starts.
 */
using System;
using System.Data;

using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// CodeTableMng ҵ ݴڲCodeTableMng,CodeTableMng,CodeTableMngۺϹܶݿݵĲ,CodeTableMngԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class CodeTableMng
	{
        #region get next id
        /// <summary>
        /// Draws the next value of the "CodeTableMngID" sequence and pads it to at least six
        /// digits: 42 becomes "000042", while 1234567 keeps all seven digits.
        /// </summary>
        public string NextCodeTableMngID()
        {
            Seq seq = new Seq();
            return seq.GetNextValue("CodeTableMngID").ToString("000000"); 
        }
        #endregion

        #region gets
        /// <summary>
		/// ͨ鷽ʽ ȡCodeTableMngµλδεþҵ
		/// ȡCodeTableMngect
		/// </summary>
		/// <param name="id">CodeTableMng ID</param>
		/// <returns>CodeTableMngData</returns>
		public CodeTableMngData GetCodeTableMngByCodeTableMngID(string id)
		{
			CodeTableMngData data; 
			try 
			{
				// The data-access object is disposed as soon as the load returns, and the null
				// check runs after that.
				using (RENRILIA.Base.DataAccess.CodeTableMngs o = new RENRILIA.Base.DataAccess.CodeTableMngs()) 
				{
					data = o.LoadCodeTableMngByCodeTableMngID(id);
				}
				if (null == data) 
				{
					data = new CodeTableMngData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ CodeTableMng
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public CodeTableMngData GetCodeTableMngByCondition(string condition)
		{
			CodeTableMngData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.CodeTableMngs o = new RENRILIA.Base.DataAccess.CodeTableMngs()) 
				{
					data = o.LoadCodeTableMngByCondition(condition);
				}
				if (null == data) 
				{
					data = new CodeTableMngData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

        /// <summary>
        /// ͨ鷽ʽ ȡCodeTableMngµλδεþҵ
        /// ȡCodeTableMngect
        /// </summary>
        /// <returns>CodeTableMngData</returns>
        public CodeTableMngData GetCodeTableMngInfo()
        {
            CodeTableMngData mydata;
            try
            {
				// " WHERE 1=1" holds for every row, so the whole master table is loaded.
				mydata = GetCodeTableMngByCondition(" WHERE 1=1");
                DataSet ds = new CodeTableMngDetail().GetCodeTableMngDetailByCondition(" WHERE 1=1");
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Only the first table of the detail result is taken. It is copied because a
                    // DataTable that already belongs to one DataSet cannot be added to another.
                    mydata.Tables.Add(ds.Tables[0].Copy());
                }
                // Marks every row in the merged set Unchanged, so passing it straight to Update
                // would find no Added rows to stamp with IDs.
                mydata.AcceptChanges();
            }
            catch (System.Exception e)
            {
                throw e;
            }
            return mydata;
        }
		#endregion

		#region query associates
		/// <summary>
		/// ͨķʽȡ CodeTableMng 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public CodeTableMngData QueryCodeTableMng(string queryFactor,string secuString)
		{
			// Doubles single quotes in the keyword and wraps it in % wildcards, so "a'b" gives "
			// LIKE '%a''b%'". A null keyword concatenates as empty text and gives LIKE '%%', which
			// matches any non-null value.
			string queryString=" LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
		
			string customizeSecuryString="CodeTableMngID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			// The parentheses keep the two OR terms together so that an appended AND restricts
			// both: "WHERE (CodeTableMngID LIKE ... OR Memo LIKE ...) AND <secuString>".
			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			// secuString is appended as written, so it must already be a complete SQL predicate.
			// Null or empty adds nothing.
			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			CodeTableMngData data=new RENRILIA.Base.BusinessRules.CodeTableMng().GetCodeTableMngByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="codetablemngData">лӰĵݼ</param>
		/// <returns>true or false</returns>
        public bool Update(DataSet codetablemngData)
		{
			// Checked before the loop, which would otherwise fail on a null DataSet.
			ApplicationAssert.CheckCondition(codetablemngData != null, "codetablemngData can't be null", ApplicationAssert.LineNumber);

            // The DataSet must hold a table named "CodeTableMng". The name lookup returns null
            // otherwise, and the loop throws. Rows in other tables get no IDs.
            foreach (DataRow dr in codetablemngData.Tables["CodeTableMng"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    // Only rows in Added state are stamped, and modified or deleted rows keep
                    // their IDs. Each new row uses one sequence value even if the save below
                    // fails.
                    dr["CodeTableMngID"] = this.NextCodeTableMngID();
                }
            }
           
			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.CodeTableMngs o = new RENRILIA.Base.DataAccess.CodeTableMngs()) 
				{					
					rtValue = o.UpdateCodeTableMng(codetablemngData);
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return rtValue;	
		}
		#endregion
	}
}
