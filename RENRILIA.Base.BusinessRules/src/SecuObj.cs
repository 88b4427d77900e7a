/*
 * Business layer for SecuObj records. Loads open a SecuObjs object per call and return an empty
 * SecuObjData for null, and the keyword search builds a LIKE condition for the same loader. Unlike
 * the other entity classes in this document, it draws no sequence IDs: Update hands the DataSet to
 * the data layer as it is.
 */
using System;
using System.Data;

using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// SecuObj ҵ ݴڲSecuObj,SecuObj,SecuObjۺϹܶݿݵĲ,SecuObjԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class SecuObj
	{
		#region gets
		/// <summary>
		/// ͨ鷽ʽ ȡSecuObjµλδεþҵ
		/// ȡSecuObject
		/// </summary>
		/// <param name="id">SecuObj ID</param>
		/// <returns>SecuObjData</returns>
		public SecuObjData GetSecuObjBySecuObjID(string id)
		{
			SecuObjData data; 
			try 
			{
				using (RENRILIA.Base.DataAccess.SecuObjs o = new RENRILIA.Base.DataAccess.SecuObjs()) 
				{
					data = o.LoadSecuObjBySecuObjID(id);
				}
				// Callers get an empty SecuObjData rather than null when nothing loads.
				if (null == data) 
				{
					data = new SecuObjData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ SecuObj
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public SecuObjData GetSecuObjByCondition(string condition)
		{
			SecuObjData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.SecuObjs o = new RENRILIA.Base.DataAccess.SecuObjs()) 
				{
					data = o.LoadSecuObjByCondition(condition);
				}
				if (null == data) 
				{
					data = new SecuObjData();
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
		/// ͨķʽȡ SecuObj 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public SecuObjData QuerySecuObj(string queryFactor,string secuString)
		{
			// A keyword such as "a'b" becomes LIKE '%a''b%', and null becomes LIKE '%%'.
			string queryString=" LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
		
			string customizeSecuryString="SecuObjID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			// The OR terms are grouped in parentheses before the optional secuString is ANDed on
			// as written.
			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			SecuObjData data=new RENRILIA.Base.BusinessRules.SecuObj().GetSecuObjByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="secuobjData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataSet secuobjData) 
		{
			ApplicationAssert.CheckCondition(secuobjData != null, "secuobjData can't be null", ApplicationAssert.LineNumber);

			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.SecuObjs o = new RENRILIA.Base.DataAccess.SecuObjs()) 
				{
					// Added rows are saved with whatever SecuObjID they already hold, since
					// nothing here assigns one.
					rtValue = o.UpdateSecuObj(secuobjData);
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
