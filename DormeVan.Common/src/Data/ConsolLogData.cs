/*
 * Describes a DataSet holding one ConsolLog table of 8 columns, including a Boolean IsPublic flag
 * and a DateTime OperateTime. The parameterless constructor builds it through BuildDataTables; the
 * serialization constructor leaves the base DataSet to restore the schema from the stream.
 */
using System.Data;
using System;
using System.Runtime.Serialization;

namespace DormeVan.Common.Data
{
  /// <summary>
  ///	Represents strongly named DataSet class.
  ///</summary>
  [Serializable()]
  [System.ComponentModel.DesignerCategoryAttribute("Code")]
  	
  public class ConsolLogData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// No BuildDataTables call here, because the deserialized state already contains the ConsolLog
    /// table.
    /// </summary>
    public ConsolLogData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    public ConsolLogData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string CONSOLLOG_TABLE= "ConsolLog";
    public const string CONSOLLOGID_FIELD= "ConsolLogID";
    public const string JOBLOGTYPEID_FIELD= "JobLogTypeID";
    public const string CONSOLID_FIELD= "ConsolID";
    public const string OPERATECONTENT_FIELD= "OperateContent";
    public const string ISPUBLIC_FIELD= "IsPublic";
    public const string OPERATEID_FIELD= "OperateID";
    public const string OPERATETIME_FIELD= "OperateTime";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableConsolLog= new DataTable(CONSOLLOG_TABLE);
      DataColumnCollection columnsConsolLog= tableConsolLog.Columns;
      columnsConsolLog.Add(CONSOLLOGID_FIELD, typeof(System.String));
      columnsConsolLog.Add(JOBLOGTYPEID_FIELD, typeof(System.String));
      columnsConsolLog.Add(CONSOLID_FIELD, typeof(System.String));
      columnsConsolLog.Add(OPERATECONTENT_FIELD, typeof(System.String));
      // IsPublic is Boolean and starts as DBNull on a new row, so readers must treat a missing
      // value as distinct from false.
      columnsConsolLog.Add(ISPUBLIC_FIELD, typeof(System.Boolean));
      columnsConsolLog.Add(OPERATEID_FIELD, typeof(System.String));
      // DateTime column, so filters and sorts on OperateTime compare real dates rather than text.
      columnsConsolLog.Add(OPERATETIME_FIELD, typeof(System.DateTime));
      columnsConsolLog.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableConsolLog);
    }
    #endregion

  }
}
