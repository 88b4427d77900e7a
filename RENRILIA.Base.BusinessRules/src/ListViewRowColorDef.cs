/*
 * Business layer for ListViewRowColorDef records. Loads by ID or by condition open a
 * ListViewRowColorDefs object per call and return an empty ListViewRowColorDefData instead of
 * null. A keyword search over the ID and Memo columns is turned into a condition for that loader.
 * Update stamps sequence IDs on added rows before passing the DataSet to the data layer.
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
	/// ListViewRowColorDef ҵ ݴڲListViewRowColorDef,ListViewRowColorDef,ListViewRowColorDefۺϹܶݿݵĲ,ListViewRowColorDefԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class ListViewRowColorDef
	{
        #region get next id
        public string NextListViewRowColorDefID()
        {
            Seq seq = new Seq();
            // The "ListViewRowColorDefID" sequence value is formatted with at least six digits: 5
            // gives "000005", and 1000000 stays "1000000".
            return seq.GetNextValue("ListViewRowColorDefID").ToString("000000"); 
        }
        #endregion

        #region gets
        /// <summary>
		/// ͨ鷽ʽ ȡListViewRowColorDefµλδεþҵ
		/// ȡListViewRowColorDefect
		/// </summary>
		/// <param name="id">ListViewRowColorDef ID</param>
		/// <returns>ListViewRowColorDefData</returns>
		public ListViewRowColorDefData GetListViewRowColorDefByListViewRowColorDefID(string id)
		{
			ListViewRowColorDefData data; 
			try 
			{
				using (RENRILIA.Base.DataAccess.ListViewRowColorDefs o = new RENRILIA.Base.DataAccess.ListViewRowColorDefs()) 
				{
					data = o.LoadListViewRowColorDefByListViewRowColorDefID(id);
				}
				// A null load is replaced so callers never receive null.
				if (null == data) 
				{
					data = new ListViewRowColorDefData();
				}
			}
			catch (System.Exception e) 
			{
				throw e;
			}
			return data;
		}

		/// <summary>
		/// ķʽȡ ListViewRowColorDef
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public ListViewRowColorDefData GetListViewRowColorDefByCondition(string condition)
		{
			ListViewRowColorDefData data;
			try 
			{
				using (RENRILIA.Base.DataAccess.ListViewRowColorDefs o = new RENRILIA.Base.DataAccess.ListViewRowColorDefs()) 
				{
					data = o.LoadListViewRowColorDefByCondition(condition);
				}
				if (null == data) 
				{
					data = new ListViewRowColorDefData();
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
		/// ͨķʽȡ ListViewRowColorDef 
		/// </summary>
		/// <param name="queryFactor">ؼ</param>
		/// <param name="secuString">Ȩַ</param>
		/// <returns>ݼDataSet</returns>
		public ListViewRowColorDefData QueryListViewRowColorDef(string queryFactor,string secuString)
		{
			// The keyword's quotes are doubled before it is wrapped in %: "it's" becomes LIKE
			// '%it''s%'. A null keyword gives LIKE '%%'.
			string queryString=" LIKE '%" + (queryFactor == null ? null : queryFactor.Replace("'", "''")) + "%'";
		
			string customizeSecuryString="ListViewRowColorDefID"+queryString;
		
			customizeSecuryString=customizeSecuryString + " OR Memo"+queryString;

			// The parentheses keep "ListViewRowColorDefID LIKE ... OR Memo LIKE ..." together, so
			// the secuString appended after AND filters both alternatives.
			customizeSecuryString= "WHERE ("+customizeSecuryString + ")";

			if (secuString!=null && secuString!="")
				customizeSecuryString=customizeSecuryString + " AND " + secuString;


			ListViewRowColorDefData data=new RENRILIA.Base.BusinessRules.ListViewRowColorDef().GetListViewRowColorDefByCondition(customizeSecuryString) ;
			return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="listviewrowcolordefData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataSet listviewrowcolordefData) 
		{
			ApplicationAssert.CheckCondition(listviewrowcolordefData != null, "listviewrowcolordefData can't be null", ApplicationAssert.LineNumber);

            // The lookup needs a "ListViewRowColorDef" table. With three Added rows, three
            // sequence values are drawn before the save begins.
            foreach (DataRow dr in listviewrowcolordefData.Tables["ListViewRowColorDef"].Rows)
            {
                if (DataRowState.Added == dr.RowState)
                {
                    // Modified, Unchanged and Deleted rows are skipped and keep their IDs.
                    dr["ListViewRowColorDefID"] = this.NextListViewRowColorDefID();
                }
            }

			bool rtValue;
			try 
			{
				using (RENRILIA.Base.DataAccess.ListViewRowColorDefs o = new RENRILIA.Base.DataAccess.ListViewRowColorDefs()) 
				{					
					rtValue = o.UpdateListViewRowColorDef(listviewrowcolordefData);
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
