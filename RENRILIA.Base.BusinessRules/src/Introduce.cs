/*
 * Business layer for Introduce records. It loads by ID or by a WHERE condition through an
 * Introduces data-access object opened per call, returning an empty IntroduceData in place of
 * null. A keyword search over IntroduceID and Memo reuses the condition loader. The save first
 * numbers new rows from the "IntroduceID" sequence.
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
	/// Introduce ҵ ݴڲIntroduce,Introduce,IntroduceۺϹܶݿݵĲ,IntroduceԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class Introduce
	{
        #region get next id
        public string NextIntroduceID()
        {
            Seq seq = new Seq();
            // Pads to six digits, so 88 gives "000088".
            return seq.GetNextValue("IntroduceID").ToString("000000"); 
        }
        #endregion

        #region gets
        /// <summary>
		/// ͨ鷽ʽ ȡIntroduceµλδεþҵ
		/// ȡIntroduceect
		/// </summary>
		/// <param name="id">Introduce ID</param>
		/// <returns>IntroduceData</returns>
		public IntroduceData GetIntroduceByIntroduceID(string id)
		{
			IntroduceData data; 
			try 
			{
				using (RENRILIA.Base.DataAccess.Introduces o = new RENRILIA.Base.DataAccess.Introduces()) 
				{
					data = o.LoadIntroduceByIntroduceID(id);
				}
				// Null means nothing was loaded, and the caller gets an empty IntroduceData
				// instead.
				if (null == data) 
				{
					data = new IntroduceData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ Introduce
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public IntroduceData GetIntroduceByCondition(string condition)
		{
			IntroduceData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.Introduces o = new RENRILIA.Base.DataAccess.Introduces()) 
				{
					data = o.LoadIntroduceByCondition(condition);
				}
				if (null == data) 
				{
					data = new IntroduceData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		#endregion

		#region query associates
		/// <summary>
		/// ͨķʽȡ Introduce 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public IntroduceData QueryIntroduce(string queryFactor,string secuString)
		{
			// The escaped keyword sits inside %...%, so "50%" becomes LIKE '%50%%' and any % or _
			// in the keyword still acts as a wildcard.
			string queryString=" LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
		
			string customizeSecuryString="IntroduceID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			// A null or empty secuString adds nothing. Otherwise it is ANDed on as written.
			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			IntroduceData data=new RENRILIA.Base.BusinessRules.Introduce().GetIntroduceByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="introduceData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataSet introduceData) 
		{
			ApplicationAssert.CheckCondition(introduceData != null, "introduceData can't be null", ApplicationAssert.LineNumber);

            // Added rows in the "Introduce" table get fresh IDs before the save. If the table is
            // missing, the name lookup returns null and this loop throws.
            foreach (DataRow dr in introduceData.Tables["Introduce"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    dr["IntroduceID"] = this.NextIntroduceID();
                }
            }

			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.Introduces o = new RENRILIA.Base.DataAccess.Introduces()) 
				{					
					rtValue = o.UpdateIntroduce(introduceData);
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
