/*
 * Defines a DataSet subclass with one PreLoadTable table of six columns built in code: four
 * strings and the two Booleans IsSTDCodeTable and IsUsed. Column names are public constants for
 * callers that fill or read rows.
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
  	
  public class PreLoadTableData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Deserialization constructor. The saved tables return through the base class rather than
    /// through BuildDataTables.
    /// </summary>
    public PreLoadTableData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty PreLoadTable table.
    /// </summary>
    public PreLoadTableData()
    {
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string PRELOADTABLE_TABLE= "PreLoadTable";
    public const string PRELOADTABLEID_FIELD= "PreLoadTableID";
    public const string PRELOADTABLENAME_FIELD= "PreLoadTableName";
    public const string ISSTDCODETABLE_FIELD= "IsSTDCodeTable";
    public const string SQLSTRING_FIELD= "SqlString";
    public const string ISUSED_FIELD= "IsUsed";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tablePreLoadTable= new DataTable(PRELOADTABLE_TABLE);
      DataColumnCollection columnsPreLoadTable= tablePreLoadTable.Columns;
      columnsPreLoadTable.Add(PRELOADTABLEID_FIELD, typeof(System.String));
      columnsPreLoadTable.Add(PRELOADTABLENAME_FIELD, typeof(System.String));
      // Boolean columns accept true, false or DBNull. A value that cannot be converted to Boolean
      // is refused with an exception.
      columnsPreLoadTable.Add(ISSTDCODETABLE_FIELD, typeof(System.Boolean));
      // The SQL text is only stored as a string here. This class does not run or check it.
      columnsPreLoadTable.Add(SQLSTRING_FIELD, typeof(System.String));
      columnsPreLoadTable.Add(ISUSED_FIELD, typeof(System.Boolean));
      columnsPreLoadTable.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tablePreLoadTable);
    }
    #endregion

  }
}
