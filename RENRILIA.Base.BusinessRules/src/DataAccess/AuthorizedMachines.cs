/*
 * Passes the AuthorizedMachine table name to the shared TableAccess helper to load rows by ID or
 * by condition text, returned as AuthorizedMachineData, and to save a DataSet. The class has no
 * fields and its Dispose is empty, so instances need no cleanup and can be created for each call.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the AuthorizedMachine table.
    /// </summary>
    public class AuthorizedMachines : IDisposable
    {
        public AuthorizedMachineData LoadAuthorizedMachineByAuthorizedMachineID(string id)
        {
            return TableAccess.LoadByID<AuthorizedMachineData>("AuthorizedMachine", id);
        }

        public AuthorizedMachineData LoadAuthorizedMachineByCondition(string condition)
        {
            return TableAccess.LoadByCondition<AuthorizedMachineData>("AuthorizedMachine", condition);
        }

        public bool UpdateAuthorizedMachine(DataSet data)
        {
            return TableAccess.Update(data, "AuthorizedMachine");
        }

        public void Dispose()
        {
        }
    }
}
