/*
 * Reads and saves system parameters, and reads the database clock, through a SysParms data-access
 * object opened per call. Unlike most other classes in this document, it has no try/catch
 * wrappers, so data-layer exceptions pass straight through. Loads replace null with an empty
 * SysParmData. Update accepts a plain DataSet or a typed set passed by reference, and assigns no
 * IDs in either case.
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
	/// SysParm ҵ ݴڲSysParm,SysParm,SysParmۺϹܶݿݵĲ,SysParmԼ
	/// ۺںݡѯݸ¡Ȳ
	/// </summary>
	public class SysParm
	{
		#region gets
		/// <summary>
		/// ͨ鷽ʽ ȡSysParmµλδεþҵ
		/// ȡSysParmect
		/// </summary>
		/// <param name="id">SysParm ID</param>
		/// <returns>SysParmData</returns>
		public SysParmData GetSysParmBySysParmID(string id)
		{
			SysParmData data; 
			using (RENRILIA.Base.DataAccess.SysParms o = new RENRILIA.Base.DataAccess.SysParms()) 
			{
				data = o.LoadSysParmBySysParmID(id);
			}
            // The null check runs after the data-access object is disposed. The caller always
            // receives a SysParmData.
            if (null == data)
            {
                data = new SysParmData();
            }
            return data;
		}

		/// <summary>
		/// ķʽȡ SysParm
		/// </summary>
		/// <param name="condition">׼ַ</param>
		/// <returns>ݼDataSet</returns>
		public SysParmData GetSysParmByCondition(string condition)
		{
			SysParmData data;
			using (RENRILIA.Base.DataAccess.SysParms o = new RENRILIA.Base.DataAccess.SysParms()) 
			{
				data = o.LoadSysParmByCondition(condition);
			}
            if (null == data)
            {
                data = new SysParmData();
            }
            return data;
		}

		#endregion

		#region add delete edit
		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="sysparmData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(DataSet sysparmData) 
		{
			ApplicationAssert.CheckCondition(sysparmData != null, "sysparmData can't be null", ApplicationAssert.LineNumber);

			bool rtValue;
			using (RENRILIA.Base.DataAccess.SysParms o = new RENRILIA.Base.DataAccess.SysParms()) 
			{
				rtValue = o.UpdateSysParm(sysparmData);
			}
			return rtValue;	
		}

		/// <summary>
		/// ݵӡɾ¸
		/// </summary>
		/// <param name="sysparmData">лӰĵݼ</param>
		/// <returns>true or false</returns>
		public bool Update(ref SysParmData sysparmData) 
		{
			ApplicationAssert.CheckCondition(sysparmData != null, "sysparmData can't be null", ApplicationAssert.LineNumber);

			bool rtValue;
			using (RENRILIA.Base.DataAccess.SysParms o = new RENRILIA.Base.DataAccess.SysParms()) 
			{
				// The ref overload passes the set on and never reassigns it, so the caller's
				// reference still points to the same object afterwards.
				rtValue = o.UpdateSysParm(sysparmData);
			}
			return rtValue;	
		}

		#endregion

		public string GetSysParmValueBySysParmID(string id) 
		{
			string sysParmValue = string.Empty;
			SysParmData sysParmData = null;
			using (RENRILIA.Base.DataAccess.SysParms o = new RENRILIA.Base.DataAccess.SysParms()) 
			{
				sysParmData = o.LoadSysParmBySysParmID(id);
			}
			// A value is read only when exactly one SysParm row comes back. No row, several rows
			// or a null load all yield string.Empty, and a DBNull value turns into "" through
			// ToString.
			if (sysParmData != null && sysParmData.Tables["SysParm"].Rows.Count == 1) 
			{
				sysParmValue = sysParmData.Tables["SysParm"].Rows[0]["SysParmValue"].ToString();
			}
			return sysParmValue;
		}

        /// <summary>
        /// Ӧõǰϵͳʱ䡣
        /// </summary>
        /// <returns>ϵͳʱ</returns>
        public DateTime GetSysTime() 
        {
            DateTime rt;
            
            using (RENRILIA.Base.DataAccess.SysParms o = new RENRILIA.Base.DataAccess.SysParms())
            {
                object obj = o.GetSysDateTime();
                // A DBNull database time falls back to this machine's clock. A null object would
                // become DateTime.MinValue through Convert.ToDateTime.
                if (obj == System.DBNull.Value) rt = System.DateTime.Now;
                else rt = Convert.ToDateTime(obj);
            }

            return rt;
        }
	}
}
