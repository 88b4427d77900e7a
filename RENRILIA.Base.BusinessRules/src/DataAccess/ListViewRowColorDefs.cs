/*
 * Loads ListViewRowColorDef rows by ID or by condition text into ListViewRowColorDefData and saves
 * a DataSet back, each through one TableAccess call with that table name. The class holds no
 * connection or other state, so its empty Dispose has nothing to release.
 */
using System;
using System.Data;

using RENRILIA.Base.Common.Data;

namespace RENRILIA.Base.DataAccess
{
    /// <summary>
    /// Loads and saves the ListViewRowColorDef table.
    /// </summary>
    public class ListViewRowColorDefs : IDisposable
    {
        public ListViewRowColorDefData LoadListViewRowColorDefByListViewRowColorDefID(string id)
        {
            return TableAccess.LoadByID<ListViewRowColorDefData>("ListViewRowColorDef", id);
        }

        public ListViewRowColorDefData LoadListViewRowColorDefByCondition(string condition)
        {
            return TableAccess.LoadByCondition<ListViewRowColorDefData>("ListViewRowColorDef", condition);
        }

        public bool UpdateListViewRowColorDef(DataSet data)
        {
            return TableAccess.Update(data, "ListViewRowColorDef");
        }

        public void Dispose()
        {
        }
    }
}
