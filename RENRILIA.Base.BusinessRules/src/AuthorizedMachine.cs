/*
 * Decides whether a client machine, identified by a processor ID string, may use the system, and
 * records each unknown machine in the AuthorizedMachine table as not yet authorized. Every method
 * opens and disposes its own AuthorizedMachines data-access object, so the class holds no state
 * between calls. The three-argument check looks at SysParm entries and a fixed ID list before the
 * table, and refreshes host name and last IP on each table hit. ApplyAuthorize only fills contact
 * details on a row that a check has already created.
 */
using System;
using System.Data;
using RENRILIA.Base.Common;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
    public class AuthorizedMachine
    {
        /// <summary>
        /// Draws the next AuthorizedMachineID sequence value and pads it to at least five digits
        /// after "AM", so 42 becomes "AM00042" and 123456 becomes "AM123456".
        /// </summary>
        public string NextAuthorizedMachineID()
        {
            int seq = new Seq().GetNextValue("AuthorizedMachineID");
            return "AM" + seq.ToString("00000");
        }
        
        /// <summary>
        /// Returns the stored IsAuthorized flag for a known machine. For an unknown one it inserts
        /// a row with IsAuthorized false and returns false, so the first call from a new machine
        /// registers it and the flag later set in the table decides future calls.
        /// </summary>
        public bool CheckAuthorizedMachine(string machineID)
        {
            bool result = false;
            try
            {

                using (AuthorizedMachines authorizedMachines = new AuthorizedMachines())
                {
                    // Single quotes are doubled so they stay inside the SQL literal, which means
                    // an ID of a'b is matched as 'a''b'. A null ID is searched as the empty
                    // string.
                    AuthorizedMachineData data = authorizedMachines.LoadAuthorizedMachineByCondition(" WHERE CPUProcessorId='" + (machineID ?? "").Replace("'", "''") + "'");
                    if (data != null && data.Tables["AuthorizedMachine"].Rows.Count > 0)
                    {
                        // If several rows share the processor ID, only the first row returned
                        // decides the result.
                        result = GHelper.GetDBBool(data.Tables["AuthorizedMachine"].Rows[0]["IsAuthorized"]);
                        
                    }
                    else if (data != null && data.Tables["AuthorizedMachine"].Rows.Count == 0)
                    {
                        DataRow row = data.Tables["AuthorizedMachine"].NewRow();
                        data.Tables["AuthorizedMachine"].Rows.Add(row);
                        row["AuthorizedMachineID"] = NextAuthorizedMachineID();
                        row["CPUProcessorId"] = machineID;
                        row["IsAuthorized"] = false;
                        row["FirstLoginTime"] = new SysParm().GetSysTime();
                        // Only the insert branch saves here; the lookup branch leaves the table
                        // untouched.
                        authorizedMachines.UpdateAuthorizedMachine(data);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Checks run in a fixed order and return at the first grant: a matching SysParm value,
        /// then the hard-coded IDs, then the table. The early returns skip both the insert of a new
        /// row and the host-name and IP refresh.
        /// </summary>
        public bool CheckAuthorizedMachine(string machineID, string hostName, string userip)
        {
            bool result = false;
            try
            {
                //SysParm表中保留的授权机器信息
                DataSet SysParmData = new SysParm().GetSysParmByCondition(" WHERE SysParmID like 'VIPClient%'");
                if ( SysParmData != null ) 
                    foreach( DataRow row in SysParmData.Tables["SysParm"].Rows ) {
                        // The comparison uses ==, so the SysParm value must equal the machine ID
                        // exactly, including case and any spaces.
                        string s = GHelper.GetDBString(row["SysParmValue"]);
                        if ( s == machineID ) {
                            result = true;
                            return result;
                        }
                }

                // 对管理员所在的机器直接授权

                if (machineID == "000000000001" || machineID == "00000000000000000000000000000001" || machineID == "000000000002" || machineID == "000000000003")
                {
                    result = true;
                    return result;
                }

                using (AuthorizedMachines authorizedMachines = new AuthorizedMachines())
                {
                    AuthorizedMachineData data = authorizedMachines.LoadAuthorizedMachineByCondition(" WHERE CPUProcessorId='" + (machineID ?? "").Replace("'", "''") + "'");
                    if (data != null && data.Tables["AuthorizedMachine"].Rows.Count > 0)
                    {
                        result = GHelper.GetDBBool(data.Tables["AuthorizedMachine"].Rows[0]["IsAuthorized"]);
                        // Host name and last IP are overwritten on every lookup, so the row keeps
                        // only the most recent access. They are saved even when IsAuthorized is
                        // false.
                        data.Tables["AuthorizedMachine"].Rows[0]["HostName"] = hostName;
                        data.Tables["AuthorizedMachine"].Rows[0]["LastAccessIP"] = userip;
                        
                    }
                    else if (data != null && data.Tables["AuthorizedMachine"].Rows.Count == 0)
                    {
                        DataRow row = data.Tables["AuthorizedMachine"].NewRow();
                        data.Tables["AuthorizedMachine"].Rows.Add(row);
                        row["AuthorizedMachineID"] = NextAuthorizedMachineID();
                        row["CPUProcessorId"] = machineID;
                        row["IsAuthorized"] = false;
                        row["HostName"] = hostName;
                        row["LastAccessIP"] = userip;
                        row["FirstLoginTime"] = new SysParm().GetSysTime();
                        
                    }
                    // The save sits after both branches, so one call writes either the new row or
                    // the refreshed host and IP values.
                    authorizedMachines.UpdateAuthorizedMachine(data);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Stores contact details on the machine's existing row and returns the data layer's save
        /// result. If no check call has registered the machine yet, nothing is written and false is
        /// returned.
        /// </summary>
        public bool ApplyAuthorize(string machineID,string companyName,string contactName,string tel,string msn)
        {
            // An empty ID fails this assertion, while a null ID passes it and is searched as the
            // empty string below.
            ApplicationAssert.CheckCondition((machineID != ""), "machineID can't be null", ApplicationAssert.LineNumber);
            bool result;
            try
            {
                using (AuthorizedMachines authorizedMachines = new AuthorizedMachines())
                {
                    DataSet data = authorizedMachines.LoadAuthorizedMachineByCondition( string.Format(" WHERE CPUProcessorId='{0}'",(machineID ?? "").Replace("'", "''")));
                    if (data!=null&&data.Tables[0].Rows.Count>0 )
                    {
                        DataRow row=data.Tables[0].Rows[0];
                        row["CompanyName"] = companyName;
                        row["ContactName"] = contactName;  
                        row["Tel"] = tel;
                        row["Msn"] = msn;
                        result = authorizedMachines.UpdateAuthorizedMachine(data);
                    }
                    else
                    {
                        result = false;
                    }
                   
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
 
        /// <summary>
        /// Returns an empty AuthorizedMachineData instead of null when the loader finds nothing, so
        /// callers can index its tables directly. Loader exceptions reach the caller.
        /// </summary>
        public AuthorizedMachineData GetAuthorizedMachineByAuthorizedMachineID(string id)
        {
            AuthorizedMachineData authorizedmachineData;
            try
            {
                using (AuthorizedMachines authorizedMachines = new AuthorizedMachines())
                {
                    authorizedmachineData = authorizedMachines.LoadAuthorizedMachineByAuthorizedMachineID(id);
                }
                if (null == authorizedmachineData)
                    authorizedmachineData = new AuthorizedMachineData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return authorizedmachineData;
        }
        /// <summary>
        /// The condition is passed to the loader as written; the callers in this class pass a
        /// clause that begins with WHERE.
        /// </summary>
        public AuthorizedMachineData GetAuthorizedMachineByCondition(string condition)
        {
            AuthorizedMachineData authorizedmachineData;
            try
            {
                using (AuthorizedMachines authorizedMachines = new AuthorizedMachines())
                {
                    authorizedmachineData = authorizedMachines.LoadAuthorizedMachineByCondition(condition);
                }
                if (null == authorizedmachineData)
                    authorizedmachineData = new AuthorizedMachineData();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return authorizedmachineData;
        }

        /// <summary>
        /// For queryFactor "ab" this builds WHERE (AuthorizedMachineID LIKE '%ab%' OR Memo LIKE
        /// '%ab%'). A non-empty secuString is appended unchanged after AND, and the parentheses
        /// make that filter apply to both LIKE tests.
        /// </summary>
        public AuthorizedMachineData QueryAuthorizedMachine(string queryFactor, string secuString)
        {
            string likeString = " LIKE '%" + (queryFactor ?? "").Replace("'", "''") + "%'";
            string condition;
            condition = "AuthorizedMachineID" + likeString;
            condition += " OR Memo" + likeString;
            condition = "WHERE (" + condition + ")";
            if (secuString != null && secuString != "")
                condition += " AND " + secuString;
            AuthorizedMachineData data = new AuthorizedMachine().GetAuthorizedMachineByCondition(condition);
            return data;
        }



        /// <summary>
        /// No ID is assigned here, unlike in the check methods, so added rows keep whatever
        /// AuthorizedMachineID the caller set.
        /// </summary>
        public bool Update(DataSet authorizedmachineData)
        {
            ApplicationAssert.CheckCondition((authorizedmachineData != null), "authorizedmachineData can't be null", ApplicationAssert.LineNumber);

            bool result;
            try
            {
                using (AuthorizedMachines authorizedMachines = new AuthorizedMachines())
                {
                    result = authorizedMachines.UpdateAuthorizedMachine(authorizedmachineData);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
