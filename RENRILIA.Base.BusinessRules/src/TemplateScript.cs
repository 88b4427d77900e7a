/*
 * Business layer for TemplateScript records, using the same pattern as the other entity classes.
 * Loads by ID or by condition open a TemplateScripts object per call and swap null for an empty
 * TemplateScriptData. A keyword search over TemplateScriptID and Memo feeds the condition loader.
 * Update gives each newly added row an ID from the "TemplateScriptID" sequence before handing the
 * DataSet to the data layer.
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
	/// TemplateScript ҵ ݴڲTemplateScript,TemplateScript,TemplateScriptۺϹܶݿݵĲ,TemplateScriptԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class TemplateScript
	{
        #region get next id
        public string NextTemplateScriptID()
        {
            Seq seq = new Seq();
            // Zero-padded to at least six digits: sequence value 1203 gives "001203".
            return seq.GetNextValue("TemplateScriptID").ToString("000000"); 
        }
        #endregion

        #region gets
        /// <summary>
		/// ͨ鷽ʽ ȡTemplateScriptµλδεþҵ
		/// ȡTemplateScriptect
		/// </summary>
		/// <param name="id">TemplateScript ID</param>
		/// <returns>TemplateScriptData</returns>
		public TemplateScriptData GetTemplateScriptByTemplateScriptID(string id)
		{
			TemplateScriptData data; 
			try 
			{
				using (RENRILIA.Base.DataAccess.TemplateScripts o = new RENRILIA.Base.DataAccess.TemplateScripts()) 
				{
					data = o.LoadTemplateScriptByTemplateScriptID(id);
				}
				// An empty TemplateScriptData stands in for a null load, so callers do not check
				// for null.
				if (null == data) 
				{
					data = new TemplateScriptData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ TemplateScript
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public TemplateScriptData GetTemplateScriptByCondition(string condition)
		{
			TemplateScriptData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.TemplateScripts o = new RENRILIA.Base.DataAccess.TemplateScripts()) 
				{
					data = o.LoadTemplateScriptByCondition(condition);
				}
				if (null == data) 
				{
					data = new TemplateScriptData();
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
		/// ͨķʽȡ TemplateScript 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public TemplateScriptData QueryTemplateScript(string queryFactor,string secuString)
		{
			// Single quotes are doubled, so "x'y" gives LIKE '%x''y%'. A null keyword gives LIKE
			// '%%' and matches every non-null ID or Memo.
			string queryString=" LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
		
			string customizeSecuryString="TemplateScriptID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			// Grouping the OR pair lets the secuString below, appended as written after AND, apply
			// to both columns.
			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			TemplateScriptData data=new RENRILIA.Base.BusinessRules.TemplateScript().GetTemplateScriptByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="templatescriptData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataSet templatescriptData) 
		{
			ApplicationAssert.CheckCondition(templatescriptData != null, "templatescriptData can't be null", ApplicationAssert.LineNumber);

            // The DataSet needs a "TemplateScript" table, or this loop throws. IDs are set before
            // the save, so the data layer receives rows that already carry them.
            foreach (DataRow dr in templatescriptData.Tables["TemplateScript"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    // One sequence value is used per Added row, and it is not returned if the save
                    // fails.
                    dr["TemplateScriptID"] = this.NextTemplateScriptID();
                }
            }

			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.TemplateScripts o = new RENRILIA.Base.DataAccess.TemplateScripts()) 
				{					
					rtValue = o.UpdateTemplateScript(templatescriptData);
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
