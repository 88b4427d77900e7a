/*
 * Business-layer access to code table detail records. Single-record and condition lookups each
 * open a CodeTableMngDetails data-access object in a using block, which disposes it after the
 * call. The fuzzy search builds a WHERE clause and passes it to the condition lookup. Before
 * saving, Update stamps every newly added row with an ID drawn from the Seq counter named
 * CodeTableMngDetailID, overwriting any value the caller put there.
 */
using System;
using System.Data;

using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// CodeTableMngDetail 的摘要说明。
	/// </summary>
	public class CodeTableMngDetail
	{
		public CodeTableMngDetail()
		{
		}


		/// <summary>
		/// 生成CodeTableMngDetailID
		/// </summary>
		/// <returns></returns>
		public string NextCodeTableMngDetailID()
		{
			Seq seq=new Seq();
			int num=seq.GetNextValue("CodeTableMngDetailID");
			// The counter value is zero-padded to six digits, e.g. 42 becomes "000042". Values
			// above 999999 print all their digits, so IDs then grow longer than six characters.
			return num.ToString("000000");
		}

		public CodeTableMngDetailData GetCodeTableMngDetailByCodeTableMngDetailID(string id)
		{
			CodeTableMngDetailData codeTableMngDetailData;
			try
			{
				using(CodeTableMngDetails codeTableMngDetails=new CodeTableMngDetails())
				{
					codeTableMngDetailData=codeTableMngDetails.LoadCodeTableMngDetailByCodeTableMngDetailID(id);
				}
				// A null result from the loader is replaced with an empty dataset, so callers can
				// read its tables without a null check.
				if(null==codeTableMngDetailData)
				{
					codeTableMngDetailData=new CodeTableMngDetailData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return codeTableMngDetailData;
		}

		/// <summary>
		/// 通过条件查询
		/// 2007/12/19新增
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public CodeTableMngDetailData GetCodeTableMngDetailByCondition(string condition)
		{
			CodeTableMngDetailData codeTableMngDetailData;
			try
			{
				using(CodeTableMngDetails codeTableMngDetails=new CodeTableMngDetails())
				{
					// condition is passed through unchanged, so it must already be complete SQL
					// text, as QueryCodeTableMngDetail builds it starting with "WHERE".
					codeTableMngDetailData=codeTableMngDetails.LoadCodeTableMngDetailByCondition(condition);
				}
				if(null==codeTableMngDetailData)
				{
					codeTableMngDetailData=new CodeTableMngDetailData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return codeTableMngDetailData;	
		}

		/// <summary>
		/// 模糊查询代码表明细
		/// </summary>
		/// <param name="queryFactor"></param>
		/// <param name="secuString"></param>
		/// <returns></returns>
		public CodeTableMngDetailData QueryCodeTableMngDetail(string queryFactor, string secuString)
		{
			// SqlValue.Escape doubles single quotes, so "O'B" becomes LIKE '%O''B%'. Percent signs
			// and underscores in queryFactor still act as LIKE wildcards. A null queryFactor
			// concatenates as empty and gives LIKE '%%'.
			string likeString=" LIKE '%"+SqlValue.Escape(queryFactor)+"%'";
			string whereClause="CodeTableMngDetailID"+likeString;
			whereClause+=" OR Memo"+likeString;
			// The OR pair is wrapped in parentheses so an appended security filter restricts both
			// alternatives, instead of binding only to the Memo test.
			whereClause="WHERE ("+whereClause+")";
			// secuString is appended verbatim as SQL after AND. A null or empty value skips the
			// filter entirely.
			if(null!=secuString && ""!=secuString)
				whereClause=whereClause+" AND "+secuString;
			CodeTableMngDetailData codetablemngdetailData=new CodeTableMngDetail().GetCodeTableMngDetailByCondition(whereClause);
			return codetablemngdetailData;
		}


		/// <summary>
		/// 更新CodeTableMngDetail
		/// </summary>
		/// <param name="codetablemngdetailData">数据集</param>
		/// <returns>true-成功;false-失败</returns>
		public bool Update(DataSet codetablemngdetailData)
		{
			ApplicationAssert.CheckCondition(null!=codetablemngdetailData ,
				"codetablemngdetailData can't be null", ApplicationAssert.LineNumber);
			//在提交之前为增加行设置主键
			foreach(DataRow dataRow in codetablemngdetailData.Tables["CodeTableMngDetail"].Rows)
			{
				// Only Added rows get a fresh ID; modified and deleted rows keep the IDs they
				// already have.
				if(DataRowState.Added==dataRow.RowState)
				{
					dataRow["CodeTableMngDetailID"]=NextCodeTableMngDetailID();
				}
			}
			try
			{
				using(CodeTableMngDetails codetablemngdetails=new CodeTableMngDetails())
				{
					return codetablemngdetails.UpdateCodeTableMngDetail(codetablemngdetailData);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}//end method
	}
}
