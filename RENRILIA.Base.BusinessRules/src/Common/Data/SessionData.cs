/*
 * Describes a DataSet with a single Session table holding a session ID, an operator ID,
 * last-access and logout times, and a memo. The default constructor creates the empty table, and
 * the serialization constructor restores it from serialized data. Callers use the constants as the
 * names to index the table and its columns.
 */
using System.Data;
using System;
using System.Runtime.Serialization;

namespace RENRILIA.Base.Common.Data
{
  /// <summary>
  ///	Represents strongly named DataSet class.
  ///</summary>
  [Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  	
  public class SessionData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// The base constructor restores the tables and rows from the serialized data, so
    /// BuildDataTables is skipped here; adding the table again would fail because a DataSet cannot
    /// hold two tables with the same name.
    /// </summary>
    public SessionData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty Session table.
    /// </summary>
    public SessionData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string SESSION_TABLE= "Session";
    public const string SESSIONID_FIELD= "SessionID";
    public const string OPERATORID_FIELD= "OperatorID";
    public const string LASTACCESSTIME_FIELD= "LastAccessTime";
    public const string LOGOUTTIME_FIELD= "LogoutTime";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableSession= new DataTable(SESSION_TABLE);
      DataColumnCollection columnsSession= tableSession.Columns;
      columnsSession.Add(SESSIONID_FIELD, typeof(System.String));
      columnsSession.Add(OPERATORID_FIELD, typeof(System.String));
      // DateTime cells hold DBNull until they are set, and GHelper.GetDBDateTime reads that as
      // DateTime.MinValue.
      columnsSession.Add(LASTACCESSTIME_FIELD, typeof(System.DateTime));
      columnsSession.Add(LOGOUTTIME_FIELD, typeof(System.DateTime));
      columnsSession.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableSession);
    }
    #endregion

  }
}
