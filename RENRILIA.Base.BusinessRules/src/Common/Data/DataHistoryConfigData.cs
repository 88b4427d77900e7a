/*
 * Defines a DataSet subclass whose one DataHistoryConfig table has nine columns built in code, all
 * strings except the Boolean IsCode. The column names are public constants, so callers can read
 * and write rows without literal strings. A serialization constructor lets the object pass through
 * .NET serialization as this type.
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
  	
  public class DataHistoryConfigData: DataSet
  {
    #region "Constructors"
    /// <summary>
    /// Restores tables and rows from the serialized data through the base class. The schema is not
    /// rebuilt.
    /// </summary>
    public DataHistoryConfigData(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
    
    /// <summary>
    /// Builds one empty DataHistoryConfig table.
    /// </summary>
    public DataHistoryConfigData()
    {
      // Only this parameterless constructor creates the schema, so a fresh instance made this way
      // has one empty table.
      BuildDataTables();
    }
    #endregion

    #region "Type-specific Schema"

    public const string DATAHISTORYCONFIG_TABLE= "DataHistoryConfig";
    public const string DATAHISTORYCONFIGID_FIELD= "DataHistoryConfigID";
    public const string KEY1_FIELD= "Key1";
    public const string ITEMNAME_FIELD= "ItemName";
    public const string ITEMDISPLAYNAME_FIELD= "ItemDisplayName";
    public const string ISCODE_FIELD= "IsCode";
    public const string CODETABLENAME_FIELD= "CodeTableName";
    public const string IDCOLUMNNAME_FIELD= "IDColumnName";
    public const string VALUECOLUMNNAME_FIELD= "ValueColumnName";
    public const string MEMO_FIELD= "Memo";
    #endregion

    #region Build DataTable
    private void BuildDataTables()
      {
      // Create new DataTable instance.
      DataTable tableDataHistoryConfig= new DataTable(DATAHISTORYCONFIG_TABLE);
      DataColumnCollection columnsDataHistoryConfig= tableDataHistoryConfig.Columns;
      columnsDataHistoryConfig.Add(DATAHISTORYCONFIGID_FIELD, typeof(System.String));
      columnsDataHistoryConfig.Add(KEY1_FIELD, typeof(System.String));
      columnsDataHistoryConfig.Add(ITEMNAME_FIELD, typeof(System.String));
      columnsDataHistoryConfig.Add(ITEMDISPLAYNAME_FIELD, typeof(System.String));
      // Boolean column. A row holds true, false or DBNull, since columns allow nulls by default.
      columnsDataHistoryConfig.Add(ISCODE_FIELD, typeof(System.Boolean));
      // CodeTableName, IDColumnName and ValueColumnName are plain text here. Nothing in this class
      // checks that they name real tables or columns.
      columnsDataHistoryConfig.Add(CODETABLENAME_FIELD, typeof(System.String));
      columnsDataHistoryConfig.Add(IDCOLUMNNAME_FIELD, typeof(System.String));
      columnsDataHistoryConfig.Add(VALUECOLUMNNAME_FIELD, typeof(System.String));
      columnsDataHistoryConfig.Add(MEMO_FIELD, typeof(System.String));
      Tables.Add(tableDataHistoryConfig);
    }
    #endregion

  }
}
